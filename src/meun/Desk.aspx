<%@ Page Language="C#" AutoEventWireup="true" Inherits="mivetia.meun.Caiwu" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>我的桌面</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
</head>
<body class="menu">
    <form id="form1" runat="server">
        <asp:TreeView ID="TreeView9" runat="server" ShowLines="true" ExpandDepth="1">
            <Nodes>
                <asp:TreeNode Text="我的桌面" Value="kkkk" SelectAction="Expand">
                    <asp:TreeNode Text="我的权限" Value="kkkk1" NavigateUrl="/Desk/MyQx.aspx" Target="rform" />
                    <asp:TreeNode Text="修改密码" Value="kkkk2" NavigateUrl="/Desk/mima.aspx" Target="rform" />
                </asp:TreeNode>
            </Nodes>
        </asp:TreeView>
    </form>
</body>
</html>
