<%@ Page Language="C#" AutoEventWireup="true" Inherits="mivetia.meun.Caiwu" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>库存管理</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
</head>
<body class="menu">
    <form id="form1" runat="server">
        <asp:TreeView ID="TreeView9" runat="server" ShowLines="true" ExpandDepth="1">
            <Nodes>
                <asp:TreeNode Text="库存管理" Value="ffff" SelectAction="Expand">
                    <asp:TreeNode Text="库存查询" Value="ffff1" NavigateUrl="/KCGL/Kucun/Kucun.aspx" Target="rform" />
                    <asp:TreeNode Text="入库单" Value="ffff2" NavigateUrl="/KCGL/RuKu/RuKu.aspx?Zhuangtai=" Target="rform" />
                    <asp:TreeNode Text="出库单" Value="ffff3" NavigateUrl="/KCGL/ChuKu/ChuKu.aspx" Target="rform" />
                    <asp:TreeNode Text="库存盘点" Value="ffff4" NavigateUrl="/KCGL/Pandian/Pandian.aspx" Target="rform" />
                    <asp:TreeNode Text="库存调拨" Value="ffff5" NavigateUrl="/KCGL/DiaoBo/DiaoBo.aspx" Target="rform" />
                    <asp:TreeNode Text="库存报损" Value="ffff6" NavigateUrl="/KCGL/BaoShun/BaoShun.aspx" Target="rform" />
                    <asp:TreeNode Text="库存报溢" Value="ffff7" NavigateUrl="/KCGL/BaoYi/BaoYi.aspx" Target="rform" />
                    <asp:TreeNode Text="库房管理" Value="ffff8" NavigateUrl="/KCGL/KuFang/KuFang.aspx" Target="rform" />
                    <asp:TreeNode Text="期初库存" Value="ffff9" NavigateUrl="/KCGL/Chishihua/Default.aspx" Target="rform" />
                    <asp:TreeNode Text="直接入库" Value="ffffa" NavigateUrl="/KCGL/RuKuZhiJie/RuKuZhiJie.aspx" Target="rform" />
                    <asp:TreeNode Text="直接出库" Value="ffffb" NavigateUrl="/KCGL/ChuKuZhiJie/ChuKuZhiJie.aspx" Target="rform" />
                </asp:TreeNode>
            </Nodes>
        </asp:TreeView>
    </form>
</body>
</html>
