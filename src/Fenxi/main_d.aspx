<%@ Page Language="C#" AutoEventWireup="true" Inherits="mivetia.Default" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>客户关系管理系统</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        function chknull() {
            if (document.getElementById("Username").value == "" || document.getElementById("Password").value == "") {
                alert("用户名和密码不能为空！");
                return false;
            }
            return true;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table class="login" align="center">
            <tr><td colspan="2" class="newtd1">客户关系管理系统</td></tr>
            <tr><td class="newtd2">用户名：</td><td class="newtd2"><asp:TextBox ID="Username" runat="server"></asp:TextBox></td></tr>
            <tr><td class="newtd2">密　码：</td><td class="newtd2"><asp:TextBox ID="Password" runat="server" TextMode="Password"></asp:TextBox></td></tr>
            <tr><td colspan="2" class="newtd2" align="center"><asp:Button ID="Button1" runat="server" Text="登 陆" OnClick="Button1_Click" /></td></tr>
        </table>
    </form>
</body>
</html>
