<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="main.aspx.cs" Inherits="mivetia.main" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>客户关系管理系统</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body class="shell">
    <form id="form1" runat="server">
        <table class="top" width="100%" cellpadding="0" cellspacing="0">
            <tr>
                <td class="newtd1">客户关系管理系统</td>
                <td class="newtd2">欢迎您：<span id="showrealname"><%= showrealname %></span>
                    职位：<span id="showpost"><%= showpost %></span>
                    <span id="showtime"><%= showtime %></span>
                    在线人数：<span id="zaixian"><%= ViewState["zaixian"] %></span>
                    <asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="images/logout.gif" AlternateText="注销" OnClick="ImageButton1_Click" />
                </td>
            </tr>
            <tr><td colspan="2"><asp:Label ID="oaurl" runat="server"></asp:Label></td></tr>
        </table>
        <table width="100%" cellpadding="0" cellspacing="0" class="frames">
            <tr>
                <td width="200" valign="top"><iframe name="lform" id="lform" src="meun/Desk.aspx" width="200" height="600" frameborder="0"></iframe></td>
                <td valign="top"><iframe name="rform" id="rform" src="Desk/MyQx.aspx" width="100%" height="600" frameborder="0"></iframe></td>
            </tr>
        </table>
        <div class="foot"><asp:Label ID="Label1" runat="server"></asp:Label></div>
    </form>
</body>
</html>
