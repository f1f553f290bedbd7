<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DataFile_update2.aspx.cs" Inherits="mivetia.SystemManage.DataFile_update2" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>修改数据字典</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">修改<%= ViewState["FileName"] %></td></tr>
            <tr>
                <td class="newtd2" width="15%">所属地区：</td>
                <td class="newtd2"><asp:DropDownList ID="DropQuyu" runat="server"></asp:DropDownList> *</td>
            </tr>
            <tr>
                <td class="newtd2">名称：</td>
                <td class="newtd2"><asp:TextBox ID="Name" runat="server" CssClass="required" ToolTip="名称"></asp:TextBox> *</td>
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
