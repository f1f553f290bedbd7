<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="OpenChangPinLeft.aspx.cs" Inherits="mivetia.OpenWindows.OpenChangPinLeft" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>产品分类</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <div class="newtd2"><%= showtitle %></div>
        <asp:TreeView ID="ListTreeView" runat="server" ShowLines="true"></asp:TreeView>
    </form>
</body>
</html>
