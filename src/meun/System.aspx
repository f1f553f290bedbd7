<%@ Page Language="C#" AutoEventWireup="true" Inherits="mivetia.meun.Caiwu" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>系统管理</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
</head>
<body class="menu">
    <form id="form1" runat="server">
        <asp:TreeView ID="TreeView9" runat="server" ShowLines="true" ExpandDepth="1">
            <Nodes>
                <asp:TreeNode Text="系统管理" Value="llll" SelectAction="Expand">
                    <asp:TreeNode Text="部门管理" Value="llll1" NavigateUrl="/SystemManage/Bumen_add.aspx" Target="rform" />
                    <asp:TreeNode Text="角色管理" Value="llll2" NavigateUrl="/SystemManage/Respon.aspx" Target="rform" />
                    <asp:TreeNode Text="用户管理" Value="llll3" NavigateUrl="/SystemManage/username.aspx" Target="rform" />
                    <asp:TreeNode Text="职位管理" Value="llll4" NavigateUrl="/SystemManage/PostName.aspx" Target="rform" />
                    <asp:TreeNode Text="系统日志" Value="llll5" NavigateUrl="/SystemManage/SystemLog.aspx" Target="rform" />
                    <asp:TreeNode Text="产品管理" Value="llll6" NavigateUrl="/SystemManage/ChangPinMain_left.aspx" Target="rform" />
                    <asp:TreeNode Text="监控设置" Value="llll7" NavigateUrl="/SystemManage/JianKong.aspx" Target="rform" />
                    <asp:TreeNode Text="数据字典" Value="llll8" SelectAction="Expand">
                        <asp:TreeNode Text="客户种类" Value="llll8" NavigateUrl="/SystemManage/DataFile.aspx?type=3" Target="rform" />
                        <asp:TreeNode Text="客户行业" Value="llll8" NavigateUrl="/SystemManage/DataFile2.aspx?type=4" Target="rform" />
                        <asp:TreeNode Text="客户等级" Value="llll8" NavigateUrl="/SystemManage/DataFile.aspx?type=5" Target="rform" />
                        <asp:TreeNode Text="客户规模" Value="llll8" NavigateUrl="/SystemManage/DataFile.aspx?type=6" Target="rform" />
                        <asp:TreeNode Text="客户来源" Value="llll8" NavigateUrl="/SystemManage/DataFile.aspx?type=7" Target="rform" />
                        <asp:TreeNode Text="客户阶段" Value="llll8" NavigateUrl="/SystemManage/DataFile.aspx?type=8" Target="rform" />
                        <asp:TreeNode Text="联系人分类" Value="llll8" NavigateUrl="/SystemManage/DataFile.aspx?type=9" Target="rform" />
                        <asp:TreeNode Text="关怀类型" Value="llll8" NavigateUrl="/SystemManage/DataFile.aspx?type=10" Target="rform" />
                        <asp:TreeNode Text="待办事宜类型" Value="llll8" NavigateUrl="/SystemManage/DataFile.aspx?type=11" Target="rform" />
                        <asp:TreeNode Text="交往类型" Value="llll8" NavigateUrl="/SystemManage/DataFile.aspx?type=12" Target="rform" />
                        <asp:TreeNode Text="机会来源" Value="llll8" NavigateUrl="/SystemManage/DataFile.aspx?type=13" Target="rform" />
                        <asp:TreeNode Text="机会阶段" Value="llll8" NavigateUrl="/SystemManage/DataFile.aspx?type=14" Target="rform" />
                        <asp:TreeNode Text="竞争能力" Value="llll8" NavigateUrl="/SystemManage/DataFile.aspx?type=15" Target="rform" />
                        <asp:TreeNode Text="费用类别" Value="llll8" NavigateUrl="/SystemManage/DataFile.aspx?type=16" Target="rform" />
                        <asp:TreeNode Text="合同分类" Value="llll8" NavigateUrl="/SystemManage/DataFile.aspx?type=17" Target="rform" />
                        <asp:TreeNode Text="付款分类" Value="llll8" NavigateUrl="/SystemManage/DataFile.aspx?type=18" Target="rform" />
                        <asp:TreeNode Text="发票类型" Value="llll8" NavigateUrl="/SystemManage/DataFile.aspx?type=19" Target="rform" />
                        <asp:TreeNode Text="问题分类" Value="llll8" NavigateUrl="/SystemManage/DataFile.aspx?type=20" Target="rform" />
                        <asp:TreeNode Text="投诉分类" Value="llll8" NavigateUrl="/SystemManage/DataFile.aspx?type=21" Target="rform" />
                        <asp:TreeNode Text="客服分类" Value="llll8" NavigateUrl="/SystemManage/DataFile.aspx?type=23" Target="rform" />
                        <asp:TreeNode Text="客服方式" Value="llll8" NavigateUrl="/SystemManage/DataFile.aspx?type=24" Target="rform" />
                        <asp:TreeNode Text="活动类型" Value="llll8" NavigateUrl="/SystemManage/DataFile.aspx?type=27" Target="rform" />
                        <asp:TreeNode Text="广告类型" Value="llll8" NavigateUrl="/SystemManage/DataFile.aspx?type=28" Target="rform" />
                        <asp:TreeNode Text="供应商分类" Value="llll8" NavigateUrl="/SystemManage/DataFile.aspx?type=29" Target="rform" />
                        <asp:TreeNode Text="供应商等级" Value="llll8" NavigateUrl="/SystemManage/DataFile.aspx?type=30" Target="rform" />
                        <asp:TreeNode Text="付款方式" Value="llll8" NavigateUrl="/SystemManage/DataFile.aspx?type=31" Target="rform" />
                        <asp:TreeNode Text="入库类型" Value="llll8" NavigateUrl="/SystemManage/DataFile.aspx?type=32" Target="rform" />
                        <asp:TreeNode Text="出库类型" Value="llll8" NavigateUrl="/SystemManage/DataFile.aspx?type=33" Target="rform" />
                        <asp:TreeNode Text="采购分类" Value="llll8" NavigateUrl="/SystemManage/DataFile.aspx?type=34" Target="rform" />
                    </asp:TreeNode>
                    <asp:TreeNode Text="地区管理" Value="llll9" NavigateUrl="/SystemManage/Didianyi/WebFile.aspx" Target="rform" />
                    <asp:TreeNode Text="已发短信" Value="iiii9" NavigateUrl="/SystemManage/Sms_SeadedOut.aspx" Target="rform" />
                    <asp:TreeNode Text="发送失败短信" Value="iiii9" NavigateUrl="/SystemManage/Sms_BadOut.aspx" Target="rform" />
                </asp:TreeNode>
            </Nodes>
        </asp:TreeView>
    </form>
</body>
</html>
