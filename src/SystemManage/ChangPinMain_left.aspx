<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ChangPinMain_left.aspx.cs" Inherits="mivetia.SystemManage.ChangPinMain_left" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>产品分类</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        // The tree lives in the frame "nexthead" of ChangPinMain.htm, beside the list frame "nextrform".
        if (window.name != "nexthead") window.location.replace("ChangPinMain.htm");
    </script>
</head>
<body class="menu">
    <form id="form1" runat="server">
        <div class="newtd1"><a href="ChangPinMain_list.aspx?typeid=0" target="nextrform">产品分类</a></div>
        <%= showtitle %>
        <asp:TreeView ID="ListTreeView" runat="server" ShowLines="true"></asp:TreeView>
    </form>
</body>
</html>
