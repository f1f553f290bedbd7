<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Shichang.aspx.cs" Inherits="mivetia.meun.Shichang" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>市场管理</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
</head>
<body class="menu">
    <form id="form1" runat="server">
        <asp:TreeView ID="TreeView9" runat="server" ShowLines="true" ExpandDepth="1">
            <Nodes>
                <asp:TreeNode Text="市场管理" Value="jjjj" SelectAction="Expand">
                    <asp:TreeNode Text="广告管理" Value="jjjj1" NavigateUrl="/ShiChang/GuangGao/GuangGao.aspx" Target="rform" />
                    <asp:TreeNode Text="市场活动" Value="jjjj2" NavigateUrl="/ShiChang/ScHuodong/ScHuodong.aspx" Target="rform" />
                    <asp:TreeNode Text="印刷品" Value="jjjj3a" NavigateUrl="/ShiChang/YinShuaPin/YinShuaPin.aspx" Target="rform" />
                    <asp:TreeNode Text="印刷品领用" Value="jjjj3b" NavigateUrl="/ShiChang/YinShuaPin/YinShuaPinLy.aspx" Target="rform" />
                    <asp:TreeNode Text="礼品" Value="jjjj4a" NavigateUrl="/ShiChang/LiPin/LiPin.aspx" Target="rform" />
                    <asp:TreeNode Text="礼品领用" Value="jjjj4b" NavigateUrl="/ShiChang/LiPin/LiPinLy.aspx" Target="rform" />
                </asp:TreeNode>
            </Nodes>
        </asp:TreeView>
    </form>
</body>
</html>
