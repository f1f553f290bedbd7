<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Caigou.aspx.cs" Inherits="mivetia.meun.Caigou" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>采购管理</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
</head>
<body class="menu">
    <form id="form1" runat="server">
        <asp:TreeView ID="TreeView9" runat="server" ShowLines="true" ExpandDepth="1">
            <Nodes>
                <asp:TreeNode Text="采购管理" Value="eeee" SelectAction="Expand">
                    <asp:TreeNode Text="采购单" Value="eeee1" NavigateUrl="/CGGL/CaiGou/CaiGou.aspx" Target="rform" />
                    <asp:TreeNode Text="采购明细" Value="eeee2" NavigateUrl="/CGGL/CaiGouMx/CaiGouMx.aspx" Target="rform" />
                    <asp:TreeNode Text="采购交付" Value="eeee3" NavigateUrl="/CGGL/CaiGouJF/CaiGouJF.aspx" Target="rform" />
                    <asp:TreeNode Text="付款计划" Value="eeee4" NavigateUrl="/CGGL/FuKuanJH/FuKuanJH.aspx" Target="rform" />
                    <asp:TreeNode Text="付款记录" Value="eeee5" NavigateUrl="/CGGL/FuKuanJL/FuKuanJL.aspx" Target="rform" />
                    <asp:TreeNode Text="收票记录" Value="eeee6" NavigateUrl="/CGGL/Fapiao/Fapiao.aspx" Target="rform" />
                    <asp:TreeNode Text="采购入库" Value="eeee7" NavigateUrl="/CGGL/RuKu/RuKu.aspx" Target="rform" />
                </asp:TreeNode>
            </Nodes>
        </asp:TreeView>
    </form>
</body>
</html>
