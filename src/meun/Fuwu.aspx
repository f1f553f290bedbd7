<%@ Page Language="C#" AutoEventWireup="true" Inherits="mivetia.meun.Caiwu" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>客户服务</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
</head>
<body class="menu">
    <form id="form1" runat="server">
        <asp:TreeView ID="TreeView9" runat="server" ShowLines="true" ExpandDepth="1">
            <Nodes>
                <asp:TreeNode Text="客户服务" Value="dddd" SelectAction="Expand">
                    <asp:TreeNode Text="客服控制台" Value="dddd1" NavigateUrl="/KHFW/Default.aspx" Target="rform" />
                    <asp:TreeNode Text="常见问题" Value="dddd2" NavigateUrl="/KHFW/QA/qa.aspx" Target="rform" />
                    <asp:TreeNode Text="客户投诉" Value="dddd3" NavigateUrl="/KHFW/TouSu/TouSu.aspx" Target="rform" />
                    <asp:TreeNode Text="客户服务" Value="dddd4" NavigateUrl="/KHFW/KeFu/KeFu.aspx" Target="rform" />
                    <asp:TreeNode Text="服务显示方案" Value="dddd5" NavigateUrl="/KHFW/Fangan.aspx" Target="rform" />
                </asp:TreeNode>
            </Nodes>
        </asp:TreeView>
    </form>
</body>
</html>
