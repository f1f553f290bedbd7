<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="jsb_show.aspx.cs" Inherits="mivetia.PublicPage.Jsb_show" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>查看记事</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">查看记事</td></tr>
            <tr><td class="newtd2" width="15%">客户：</td><td class="newtd2"><asp:Label ID="KhName" runat="server"></asp:Label> <asp:TextBox ID="KhId" runat="server" style="display:none"></asp:TextBox></td></tr>
            <tr><td class="newtd2" width="15%">时间：</td><td class="newtd2"><asp:Label ID="Shijian" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2" width="15%">内容：</td><td class="newtd2"><asp:Label ID="Neirong" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2" width="15%">录入人：</td><td class="newtd2"><asp:Label ID="Realname" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2" width="15%">录入日：</td><td class="newtd2"><asp:Label ID="NowTimes" runat="server"></asp:Label></td></tr>
            <tr><td colspan="2" class="newtd2" align="center"><asp:Button ID="UpdateData" runat="server" Text="修改" OnClick="UpdateData_Click" /> <asp:Button ID="DelData" runat="server" Text="删除" OnClick="DelData_Click" /> <input type="button" value="关闭" onclick="window.close()" /></td></tr>
        </table>
    </form>
</body>
</html>
