<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Fangan.aspx.cs" Inherits="mivetia.KHFW.Fangan" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>服务显示方案</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td class="newtd1">服务显示方案：客服控制台显示的客户数据</td></tr>
            <tr>
                <td class="newtd2">
                    <asp:CheckBoxList ID="Content" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
                        <asp:ListItem Value="1">客户资料</asp:ListItem>
                        <asp:ListItem Value="2">联系人</asp:ListItem>
                        <asp:ListItem Value="3">客服记录</asp:ListItem>
                        <asp:ListItem Value="4">投诉记录</asp:ListItem>
                        <asp:ListItem Value="5">待办事宜</asp:ListItem>
                        <asp:ListItem Value="6">常见问题</asp:ListItem>
                    </asp:CheckBoxList>
                </td>
            </tr>
            <tr>
                <td class="newtd2" align="center">
                    <asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
