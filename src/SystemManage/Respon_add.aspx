<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Respon_add.aspx.cs" Inherits="mivetia.SystemManage.Respon_add" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>新增角色</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">新增角色</td></tr>
            <tr>
                <td class="newtd2" width="15%">角色名称：</td>
                <td class="newtd2"><asp:TextBox ID="Name" runat="server" CssClass="required" ToolTip="角色名称"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2">备注：</td>
                <td class="newtd2"><asp:TextBox ID="remark" runat="server" TextMode="MultiLine" Rows="4" Columns="50"></asp:TextBox></td>
            </tr>
            <tr>
                <td colspan="2" class="newtd2" align="center">
                    <asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click" />
                    <asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" />
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
