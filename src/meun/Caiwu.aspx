<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Caiwu.aspx.cs" Inherits="mivetia.meun.Caiwu" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>财务管理</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
</head>
<body class="menu">
    <form id="form1" runat="server">
        <asp:TreeView ID="TreeView9" runat="server" ShowLines="true" ExpandDepth="1">
            <Nodes>
                <asp:TreeNode Text="财务管理" Value="iiii" SelectAction="Expand">
                    <asp:TreeNode Text="报销单" Value="iiii1" NavigateUrl="/Caiwu/BaoXiao/BaoXiao.aspx" Target="rform" />
                    <asp:TreeNode Text="应收款" Value="iiii2" NavigateUrl="/Caiwu/YiShou/YiShou.aspx" Target="rform" />
                    <asp:TreeNode Text="收款发票" Value="iiii5" NavigateUrl="/Caiwu/SkFapiao/SkFapiao.aspx" Target="rform" />
                    <asp:TreeNode Text="付款发票" Value="iiii6" NavigateUrl="/Caiwu/FkFapiao/FkFapiao.aspx" Target="rform" />
                </asp:TreeNode>
            </Nodes>
        </asp:TreeView>
    </form>
</body>
</html>
