<%@ Page Language="C#" AutoEventWireup="true" Inherits="mivetia.meun.Caiwu" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>客户跟踪</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
</head>
<body class="menu">
    <form id="form1" runat="server">
        <asp:TreeView ID="TreeView9" runat="server" ShowLines="true" ExpandDepth="1">
            <Nodes>
                <asp:TreeNode Text="客户跟踪" Value="bbbb" SelectAction="Expand">
                    <asp:TreeNode Text="待办事宜" Value="bbbb1" NavigateUrl="/KHGZ/RenWu/RenWu.aspx" Target="rform" />
                    <asp:TreeNode Text="交往记录" Value="bbbb2" NavigateUrl="/KHGZ/JiaoWang/JiaoWang.aspx" Target="rform" />
                    <asp:TreeNode Text="销售机会" Value="bbbb3" NavigateUrl="/KHGZ/JiHui/JiHui.aspx" Target="rform" />
                    <asp:TreeNode Text="报价记录" Value="bbbb4" NavigateUrl="/KHGZ/BaoJia/BaoJia.aspx" Target="rform" />
                    <asp:TreeNode Text="竞争对手" Value="bbbb5" NavigateUrl="/KHGZ/DuiShou/duishou.aspx" Target="rform" />
                    <asp:TreeNode Text="销售费用" Value="bbbb6" NavigateUrl="/KHGZ/FeiYong/FeiYong.aspx" Target="rform" />
                    <asp:TreeNode Text="待办事宜监控" Value="bbbb7" NavigateUrl="/KHGZ/Jiankong/WebDaibanshiyi.aspx" Target="rform" />
                    <asp:TreeNode Text="交往记录监控" Value="bbbb8" NavigateUrl="/KHGZ/Jiankong/WebHuifangjilu.aspx" Target="rform" />
                    <asp:TreeNode Text="报价监控" Value="bbbb9" NavigateUrl="/KHGZ/Jiankong/BaoJia_list.aspx" Target="rform" />
                </asp:TreeNode>
            </Nodes>
        </asp:TreeView>
    </form>
</body>
</html>
