<%@ Page Language="C#" AutoEventWireup="true" Inherits="mivetia.meun.Caiwu" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>客户管理</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
</head>
<body class="menu">
    <form id="form1" runat="server">
        <asp:TreeView ID="TreeView9" runat="server" ShowLines="true" ExpandDepth="1">
            <Nodes>
                <asp:TreeNode Text="客户管理" Value="aaaa" SelectAction="Expand">
                    <asp:TreeNode Text="客户查重" Value="aaaa1" NavigateUrl="/Customer/CustomerJc.aspx" Target="rform" />
                    <asp:TreeNode Text="客户资料" Value="aaaa2" NavigateUrl="/Customer/Customer.aspx" Target="rform" />
                    <asp:TreeNode Text="客户关系" Value="aaaa3" NavigateUrl="/Customer/CustomerGX.aspx" Target="rform" />
                    <asp:TreeNode Text="客户联系人" Value="aaaa4" NavigateUrl="/Customer/CustomerLxr.aspx" Target="rform" />
                    <asp:TreeNode Text="客户关怀" Value="aaaa5" NavigateUrl="/Customer/GuanHuai.aspx" Target="rform" />
                    <asp:TreeNode Text="客户报告" Value="aaaa6" NavigateUrl="/Customer/BaoGao.aspx" Target="rform" />
                    <asp:TreeNode Text="报告监控" Value="aaaa6" NavigateUrl="/Customer/Jiankong/BaoGao.aspx" Target="rform" />
                    <asp:TreeNode Text="客户回收站" Value="aaaa7" NavigateUrl="/Customer/HsCustomer.aspx" Target="rform" />
                    <asp:TreeNode Text="客户监控" Value="aaaa8" NavigateUrl="/Customer/Jiankong/Customer.aspx" Target="rform" />
                </asp:TreeNode>
            </Nodes>
        </asp:TreeView>
    </form>
</body>
</html>
