<%@ Page Language="C#" AutoEventWireup="true" Inherits="mivetia.meun.Caiwu" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>合同订单</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
</head>
<body class="menu">
    <form id="form1" runat="server">
        <asp:TreeView ID="TreeView9" runat="server" ShowLines="true" ExpandDepth="1">
            <Nodes>
                <asp:TreeNode Text="合同订单" Value="cccc" SelectAction="Expand">
                    <asp:TreeNode Text="合同订单" Value="cccc1" NavigateUrl="/HTDD/HeTong/HeTong.aspx" Target="rform" />
                    <asp:TreeNode Text="合同明细" Value="cccc2" NavigateUrl="/HTDD/HeTongMX/HeTongMX.aspx" Target="rform" />
                    <asp:TreeNode Text="交付计划" Value="cccc3" NavigateUrl="/HTDD/HeTongJF/HeTongJF.aspx" Target="rform" />
                    <asp:TreeNode Text="回款计划" Value="cccc4" NavigateUrl="/HTDD/HuiKuanJH/HuiKuanJH.aspx" Target="rform" />
                    <asp:TreeNode Text="回款记录" Value="cccc5" NavigateUrl="/HTDD/HuiKuanJL/HuiKuanJL.aspx" Target="rform" />
                    <asp:TreeNode Text="开票记录" Value="cccc6" NavigateUrl="/HTDD/KaiPiao/KaiPiao.aspx" Target="rform" />
                    <asp:TreeNode Text="出库单" Value="cccc7" NavigateUrl="/HTDD/Chuku/Chuku.aspx" Target="rform" />
                    <asp:TreeNode Text="交付计划监控" Value="cccc8" NavigateUrl="/HTDD/Jiankong/HeTongJF.aspx" Target="rform" />
                    <asp:TreeNode Text="回款计划监控" Value="cccc8" NavigateUrl="/HTDD/Jiankong/HuiKuanJH.aspx" Target="rform" />
                    <asp:TreeNode Text="回款记录监控" Value="cccc8" NavigateUrl="/HTDD/Jiankong/HuiKuanJL.aspx" Target="rform" />
                    <asp:TreeNode Text="合同明细监控" Value="cccc9" NavigateUrl="/HTDD/Jiankong/HeTongMX.aspx" Target="rform" />
                </asp:TreeNode>
            </Nodes>
        </asp:TreeView>
    </form>
</body>
</html>
