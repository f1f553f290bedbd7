<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WebFormupdate.aspx.cs" Inherits="mivetia.SystemManage.Didianyi.WebFormupdate" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>修改地区</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">修改地区</td></tr>
            <tr>
                <td class="newtd2" width="15%">地区名称：</td>
                <td class="newtd2"><asp:TextBox ID="TextBox1" runat="server"></asp:TextBox> *</td>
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
