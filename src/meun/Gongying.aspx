<%@ Page Language="C#" AutoEventWireup="true" Inherits="mivetia.meun.Caiwu" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>供应商</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
</head>
<body class="menu">
    <form id="form1" runat="server">
        <asp:TreeView ID="TreeView9" runat="server" ShowLines="true" ExpandDepth="1">
            <Nodes>
                <asp:TreeNode Text="供应商" Value="hhhh" SelectAction="Expand">
                    <asp:TreeNode Text="供应商资料" Value="hhhh1" NavigateUrl="/GongyinShang/GongyinShang.aspx" Target="rform" />
                    <asp:TreeNode Text="供应商联系人" Value="hhhh2" NavigateUrl="/GongyinShang/GongyinShangLxr.aspx" Target="rform" />
                </asp:TreeNode>
            </Nodes>
        </asp:TreeView>
    </form>
</body>
</html>
