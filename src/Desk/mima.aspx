<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="mima.aspx.cs" Inherits="mivetia.Desk.mima" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>修改密码</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // 三个密码都要填写，两次输入的新密码要相同
        function chknull() {
            if (document.getElementById("Password").value == "" || document.getElementById("NewPassword").value == "") {
                alert("原密码和新密码不能为空！");
                return false;
            }
            if (document.getElementById("NewPassword").value != document.getElementById("NewPassword_c").value) {
                alert("两次输入的新密码不一致！");
                return false;
            }
            return showwait();
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">修改密码</td></tr>
            <tr>
                <td class="newtd2" width="15%">用户名：</td>
                <td class="newtd2"><asp:TextBox ID="Username" runat="server"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">原密码：</td>
                <td class="newtd2"><asp:TextBox ID="Password" runat="server" TextMode="Password"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2">新密码：</td>
                <td class="newtd2"><asp:TextBox ID="NewPassword" runat="server" TextMode="Password"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2">确认新密码：</td>
                <td class="newtd2"><asp:TextBox ID="NewPassword_c" runat="server" TextMode="Password"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td colspan="2" class="newtd2" align="center">
                    <asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click" />
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
