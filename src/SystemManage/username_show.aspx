<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="username_show.aspx.cs" Inherits="mivetia.SystemManage.username_show" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>查看用户</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">查看用户</td></tr>
            <tr>
                <td class="newtd2" width="15%">用户名：</td>
                <td class="newtd2"><asp:Label ID="Username" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">姓名：</td>
                <td class="newtd2"><asp:Label ID="Realname" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">部门：</td>
                <td class="newtd2"><asp:Label ID="BuMenId" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">角色：</td>
                <td class="newtd2"><asp:Label ID="JueseId" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">职位：</td>
                <td class="newtd2"><asp:Label ID="Zhiweiid" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">性别：</td>
                <td class="newtd2"><asp:Label ID="Sex" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">是否允许登陆：</td>
                <td class="newtd2"><asp:Label ID="Iflogin" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">电子邮件：</td>
                <td class="newtd2"><asp:Label ID="Email" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">手机：</td>
                <td class="newtd2"><asp:Label ID="ShouJi" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">备注：</td>
                <td class="newtd2"><asp:Label ID="Remark" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td colspan="2" class="newtd2" align="center">
                    <asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" />
                    <asp:TextBox ID="Number" runat="server" Visible="false"></asp:TextBox>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
