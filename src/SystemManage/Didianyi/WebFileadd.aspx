<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WebFileadd.aspx.cs" Inherits="mivetia.SystemManage.Didianyi.WebFileadd" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>新增地区</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">新增地区</td></tr>
            <tr>
                <td class="newtd2" width="15%">地区名称：</td>
                <td class="newtd2"><asp:TextBox ID="TextBox1" runat="server"></asp:TextBox> *
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox1" ErrorMessage="地区名称不能为空！"></asp:RequiredFieldValidator></td>
            </tr>
            <tr>
                <td colspan="2" class="newtd2" align="center">
                    <asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click" />
                    <input type="button" value="返回" onclick="window.location.href='WebFile.aspx';" />
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
