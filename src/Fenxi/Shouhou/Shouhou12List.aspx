<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Shouhou12List.aspx.cs" Inherits="mivetia.Fenxi.Shouhou.Shouhou12List" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>客服状态/月度统计</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td class="newtd1">客服状态/月度统计</td></tr>
        </table>
        <asp:Label ID="mx" runat="server"></asp:Label>
        <div align="center" class="newtd2"><asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" /></div>
    </form>
</body>
</html>