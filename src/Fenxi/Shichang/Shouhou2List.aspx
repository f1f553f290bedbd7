<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Shouhou2List.cs" Inherits="mivetia.Fenxi.Shichang.Shouhou2List" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>市场活动类型/月度分析</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td class="newtd1">市场活动类型/月度分析</td></tr>
        </table>
        <asp:Label ID="mx" runat="server"></asp:Label>
        <div align="center" class="newtd2"><asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" /></div>
    </form>
</body>
</html>
