<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="username_Add.aspx.cs" Inherits="mivetia.SystemManage.username_add" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>新增用户</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">新增用户</td></tr>
            <tr>
                <td class="newtd2" width="15%">用户名：</td>
                <td class="newtd2"><asp:TextBox ID="Username" runat="server" CssClass="required" ToolTip="用户名"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">密码：</td>
                <td class="newtd2"><asp:TextBox ID="Password" runat="server" TextMode="Password" CssClass="required" ToolTip="密码"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">姓名：</td>
                <td class="newtd2"><asp:TextBox ID="Realname" runat="server" CssClass="required" ToolTip="姓名"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">部门：</td>
                <td class="newtd2"><asp:DropDownList ID="BuMenId" runat="server" CssClass="required" ToolTip="部门"></asp:DropDownList> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">角色：</td>
                <td class="newtd2"><asp:DropDownList ID="JueseId" runat="server" CssClass="required" ToolTip="角色"></asp:DropDownList> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">职位：</td>
                <td class="newtd2"><asp:DropDownList ID="Zhiweiid" runat="server" CssClass="required" ToolTip="职位"></asp:DropDownList> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">省份：</td>
                <td class="newtd2"><asp:DropDownList ID="Shengfen" runat="server"></asp:DropDownList></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">性别：</td>
                <td class="newtd2"><asp:RadioButtonList ID="Sex" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="男" Selected="True">男</asp:ListItem><asp:ListItem Value="女">女</asp:ListItem></asp:RadioButtonList></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">是否允许登陆：</td>
                <td class="newtd2"><asp:RadioButtonList ID="Iflogin" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1" Selected="True">允许登陆</asp:ListItem><asp:ListItem Value="0">不允许登陆</asp:ListItem></asp:RadioButtonList></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">电子邮件：</td>
                <td class="newtd2"><asp:TextBox ID="Email" runat="server"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">手机：</td>
                <td class="newtd2"><asp:TextBox ID="ShouJi" runat="server"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">备注：</td>
                <td class="newtd2"><asp:TextBox ID="Remark" runat="server" TextMode="MultiLine" Rows="4" Columns="50"></asp:TextBox></td>
            </tr>
            <tr>
                <td colspan="2" class="newtd2" align="center">
                    <asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click" />
                    <asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" />
                    <asp:TextBox ID="Number" runat="server" Visible="false"></asp:TextBox>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
