<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Bumen_add.aspx.cs" Inherits="mivetia.SystemManage.Bumen_add" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>部门管理</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // The form lives in the frame "nextrform" of Bumen.htm, beside the department tree in the frame "nexthead".
        if (window.name != "nextrform") window.location.replace("Bumen.htm");
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">新增部门</td></tr>
            <tr>
                <td class="newtd2" width="15%">部门名称：</td>
                <td class="newtd2"><asp:TextBox ID="Name" runat="server" CssClass="required" ToolTip="部门名称"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2">上级部门：</td>
                <td class="newtd2"><asp:DropDownList ID="ParentNodesID" runat="server"></asp:DropDownList></td>
            </tr>
            <tr>
                <td class="newtd2">备注：</td>
                <td class="newtd2"><asp:TextBox ID="remark" runat="server" TextMode="MultiLine" Rows="4" Columns="50"></asp:TextBox></td>
            </tr>
            <tr>
                <td colspan="2" class="newtd2" align="center">
                    <asp:CheckBox ID="CheckBox1" runat="server" Text="继续添加" />
                    <asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click" />
                    <asp:TextBox ID="Number" runat="server" Visible="false"></asp:TextBox>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
