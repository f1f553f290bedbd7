<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GuanHuai_show1.aspx.cs" Inherits="mivetia.PublicPage.GuanHuai_show1" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>查看客户关怀</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">查看客户关怀</td></tr>
            <tr><td class="newtd2" width="15%">客户：</td><td class="newtd2"><asp:Label ID="KhName" runat="server"></asp:Label> <asp:TextBox ID="KhId" runat="server" style="display:none"></asp:TextBox></td></tr>
            <tr><td class="newtd2" width="15%">主题：</td><td class="newtd2"><asp:Label ID="Zhuti" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2" width="15%">关怀类型：</td><td class="newtd2"><asp:Label ID="Leixing" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2" width="15%">时间：</td><td class="newtd2"><asp:Label ID="Shijian" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2" width="15%">联系人：</td><td class="newtd2"><asp:Label ID="Lxr" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2" width="15%">执行人：</td><td class="newtd2"><asp:Label ID="Zhixingren" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2" width="15%">关怀内容：</td><td class="newtd2"><asp:Label ID="Neirong" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2" width="15%">客户反馈：</td><td class="newtd2"><asp:Label ID="Fankui" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2" width="15%">备注：</td><td class="newtd2"><asp:Label ID="Beizhu" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2" width="15%">录入人：</td><td class="newtd2"><asp:Label ID="Realname" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2" width="15%">录入日：</td><td class="newtd2"><asp:Label ID="SetTimes" runat="server"></asp:Label></td></tr>
            <tr><td colspan="2" class="newtd2" align="center"><input type="button" value="关闭" onclick="window.close()" /></td></tr>
        </table>
    </form>
</body>
</html>
