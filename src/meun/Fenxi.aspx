<%@ Page Language="C#" AutoEventWireup="true" Inherits="mivetia.meun.Caiwu" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>统计分析</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
</head>
<body class="menu">
    <form id="form1" runat="server">
        <asp:TreeView ID="TreeView9" runat="server" ShowLines="true" ExpandDepth="1">
            <Nodes>
                <asp:TreeNode Text="统计分析" Value="gggg" SelectAction="Expand">
                    <asp:TreeNode Text="客户分析" Value="gggg1" SelectAction="Expand">
                        <asp:TreeNode Text="大客户回款top20" Value="gggg1" NavigateUrl="/Fenxi/Customer/DaKeHu_Hk.aspx" Target="rform" />
                        <asp:TreeNode Text="客户关系等级分析" Value="gggg1" NavigateUrl="/Fenxi/Customer/Guanxi.aspx" Target="rform" />
                        <asp:TreeNode Text="客户行业分析" Value="gggg1" NavigateUrl="/Fenxi/Customer/Hangye.aspx" Target="rform" />
                        <asp:TreeNode Text="客户价值评估分析" Value="gggg1" NavigateUrl="/Fenxi/Customer/Jiazhi.aspx" Target="rform" />
                        <asp:TreeNode Text="客户阶段分析" Value="gggg1" NavigateUrl="/Fenxi/Customer/Jieduan.aspx" Target="rform" />
                        <asp:TreeNode Text="客户来源分析" Value="gggg1" NavigateUrl="/Fenxi/Customer/Laiyuan.aspx" Target="rform" />
                        <asp:TreeNode Text="客户信用等级分析" Value="gggg1" NavigateUrl="/Fenxi/Customer/Xinyong.aspx" Target="rform" />
                        <asp:TreeNode Text="客户拥有人分析" Value="gggg1" NavigateUrl="/Fenxi/Customer/Yongyouren.aspx" Target="rform" />
                        <asp:TreeNode Text="客户月度分析" Value="gggg1" NavigateUrl="/Fenxi/Customer/YueduLx.aspx" Target="rform" />
                    </asp:TreeNode>
                    <asp:TreeNode Text="跟踪分析" Value="gggg2" SelectAction="Expand">
                        <asp:TreeNode Text="报价人员/月度统计" Value="gggg2" NavigateUrl="/Fenxi/Gengzong/BaoJiaRy.aspx" Target="rform" />
                        <asp:TreeNode Text="交往记录人员/月度统计" Value="gggg2" NavigateUrl="/Fenxi/Gengzong/JiaoWangRy.aspx" Target="rform" />
                        <asp:TreeNode Text="机会阶段分布" Value="gggg2" NavigateUrl="/Fenxi/Gengzong/Jieduan.aspx" Target="rform" />
                        <asp:TreeNode Text="预计签单月份统计" Value="gggg2" NavigateUrl="/Fenxi/Gengzong/Jihui.aspx" Target="rform" />
                        <asp:TreeNode Text="机会可能性分布" Value="gggg2" NavigateUrl="/Fenxi/Gengzong/JiihuiKeneng.aspx" Target="rform" />
                        <asp:TreeNode Text="机会状态分布" Value="gggg2" NavigateUrl="/Fenxi/Gengzong/JiihuiZT.aspx" Target="rform" />
                        <asp:TreeNode Text="销售机会月份统计" Value="gggg2" NavigateUrl="/Fenxi/Gengzong/JyhuiFq.aspx" Target="rform" />
                    </asp:TreeNode>
                    <asp:TreeNode Text="合同分析" Value="gggg3" SelectAction="Expand">
                        <asp:TreeNode Text="合同订单类型分布" Value="gggg3" NavigateUrl="/Fenxi/Hetong/Hetong10.aspx" Target="rform" />
                        <asp:TreeNode Text="合同订单签约金额类型分布" Value="gggg3" NavigateUrl="/Fenxi/Hetong/Hetong11.aspx" Target="rform" />
                        <asp:TreeNode Text="回款月度统计" Value="gggg3" NavigateUrl="/Fenxi/Hetong/Hetong12.aspx" Target="rform" />
                        <asp:TreeNode Text="回款人员/月度统计" Value="gggg3" NavigateUrl="/Fenxi/Hetong/Hetong13.aspx" Target="rform" />
                        <asp:TreeNode Text="回款分类/月度统计" Value="gggg3" NavigateUrl="/Fenxi/Hetong/Hetong14.aspx" Target="rform" />
                        <asp:TreeNode Text="回款人员分布" Value="gggg3" NavigateUrl="/Fenxi/Hetong/Hetong15.aspx" Target="rform" />
                        <asp:TreeNode Text="回款付款方式统计" Value="gggg3" NavigateUrl="/Fenxi/Hetong/Hetong16.aspx" Target="rform" />
                        <asp:TreeNode Text="回款分类统计" Value="gggg3" NavigateUrl="/Fenxi/Hetong/Hetong17.aspx" Target="rform" />
                        <asp:TreeNode Text="回款计划月度统计" Value="gggg3" NavigateUrl="/Fenxi/Hetong/Hetong18.aspx" Target="rform" />
                        <asp:TreeNode Text="回款计划人员/月度统计" Value="gggg3" NavigateUrl="/Fenxi/Hetong/Hetong19.aspx" Target="rform" />
                        <asp:TreeNode Text="开票类型/月度统计" Value="gggg3" NavigateUrl="/Fenxi/Hetong/Hetong20.aspx" Target="rform" />
                        <asp:TreeNode Text="合同订单签约时间统计" Value="gggg3" NavigateUrl="/Fenxi/Hetong/Hetong3.aspx" Target="rform" />
                        <asp:TreeNode Text="合同订单签约金额月份统计" Value="gggg3" NavigateUrl="/Fenxi/Hetong/Hetong5.aspx" Target="rform" />
                        <asp:TreeNode Text="合同订单签约金额人员分布" Value="gggg3" NavigateUrl="/Fenxi/Hetong/Hetong6.aspx" Target="rform" />
                        <asp:TreeNode Text="合同订单签约金额人员/月度统计" Value="gggg3" NavigateUrl="/Fenxi/Hetong/Hetong7.aspx" Target="rform" />
                        <asp:TreeNode Text="合同订单签约数量人员/月度统计" Value="gggg3" NavigateUrl="/Fenxi/Hetong/Hetong8.aspx" Target="rform" />
                        <asp:TreeNode Text="合同订单未尽收款金额按签约月份统计" Value="gggg3" NavigateUrl="/Fenxi/Hetong/Hetong9.aspx" Target="rform" />
                        <asp:TreeNode Text="合同汇总（按店铺）" Value="gggg3" NavigateUrl="/Fenxi/Hetong/Hetongzong.aspx" Target="rform" />
                        <asp:TreeNode Text="合同汇总（按人员）" Value="gggg3" NavigateUrl="/Fenxi/Hetong/Rentj.aspx" Target="rform" />
                    </asp:TreeNode>
                    <asp:TreeNode Text="采购分析" Value="gggg4" SelectAction="Expand">
                        <asp:TreeNode Text="采购单数量分类分布" Value="gggg4" NavigateUrl="/Fenxi/Caigou/Caigou1.aspx" Target="rform" />
                        <asp:TreeNode Text="付款月度统计" Value="gggg4" NavigateUrl="/Fenxi/Caigou/Caigou10.aspx" Target="rform" />
                        <asp:TreeNode Text="付款人员/月度统计" Value="gggg4" NavigateUrl="/Fenxi/Caigou/Caigou11.aspx" Target="rform" />
                        <asp:TreeNode Text="付款分类/月度统计" Value="gggg4" NavigateUrl="/Fenxi/Caigou/Caigou12.aspx" Target="rform" />
                        <asp:TreeNode Text="付款人员分布" Value="gggg4" NavigateUrl="/Fenxi/Caigou/Caigou13.aspx" Target="rform" />
                        <asp:TreeNode Text="付款分类统计" Value="gggg4" NavigateUrl="/Fenxi/Caigou/Caigou15.aspx" Target="rform" />
                        <asp:TreeNode Text="付款计划月度统计" Value="gggg4" NavigateUrl="/Fenxi/Caigou/Caigou16.aspx" Target="rform" />
                        <asp:TreeNode Text="付款计划人员/月度统计" Value="gggg4" NavigateUrl="/Fenxi/Caigou/Caigou17.aspx" Target="rform" />
                        <asp:TreeNode Text="付款方式统计" Value="gggg4" NavigateUrl="/Fenxi/Caigou/Caigou1_4.aspx" Target="rform" />
                        <asp:TreeNode Text="月度采购单数量" Value="gggg4" NavigateUrl="/Fenxi/Caigou/Caigou3.aspx" Target="rform" />
                        <asp:TreeNode Text="月度采购单金额" Value="gggg4" NavigateUrl="/Fenxi/Caigou/Caigou4.aspx" Target="rform" />
                        <asp:TreeNode Text="人员采购单金额" Value="gggg4" NavigateUrl="/Fenxi/Caigou/Caigou6.aspx" Target="rform" />
                        <asp:TreeNode Text="采购单数量人员/月度统计" Value="gggg4" NavigateUrl="/Fenxi/Caigou/Caigou7.aspx" Target="rform" />
                    </asp:TreeNode>
                    <asp:TreeNode Text="库存分析" Value="gggg5" SelectAction="Expand">
                        <asp:TreeNode Text="库存流水类型分布" Value="gggg5" NavigateUrl="/Fenxi/Kucun/Kucun1.aspx" Target="rform" />
                        <asp:TreeNode Text="库存流水帐类型/月度统计" Value="gggg5" NavigateUrl="/Fenxi/Kucun/Kucun2.aspx" Target="rform" />
                    </asp:TreeNode>
                    <asp:TreeNode Text="费用分析" Value="gggg6" SelectAction="Expand">
                        <asp:TreeNode Text="月度费用申报统计" Value="gggg6" NavigateUrl="/Fenxi/Feiyong/Feiyong1.aspx" Target="rform" />
                        <asp:TreeNode Text="月度已通过审核费用统计" Value="gggg6" NavigateUrl="/Fenxi/Feiyong/Feiyong2.aspx" Target="rform" />
                        <asp:TreeNode Text="月度费用人员统计(已通过审核)" Value="gggg6" NavigateUrl="/Fenxi/Feiyong/Feiyong3.aspx" Target="rform" />
                        <asp:TreeNode Text="费用类别统计" Value="gggg6" NavigateUrl="/Fenxi/Feiyong/Feiyong5.aspx" Target="rform" />
                    </asp:TreeNode>
                    <asp:TreeNode Text="市场分析" Value="gggg7" SelectAction="Expand">
                        <asp:TreeNode Text="市场活动类型分布" Value="gggg7" NavigateUrl="/Fenxi/Shichang/Shichang1.aspx" Target="rform" />
                    </asp:TreeNode>
                    <asp:TreeNode Text="售后分析" Value="gggg8" SelectAction="Expand">
                        <asp:TreeNode Text="投诉月度统计" Value="gggg8" NavigateUrl="/Fenxi/Shouhou/Shouhou1.aspx" Target="rform" />
                        <asp:TreeNode Text="客服类型/月度统计" Value="gggg8" NavigateUrl="/Fenxi/Shouhou/Shouhou10.aspx" Target="rform" />
                        <asp:TreeNode Text="客服方式/月度统计" Value="gggg8" NavigateUrl="/Fenxi/Shouhou/Shouhou11.aspx" Target="rform" />
                        <asp:TreeNode Text="客服状态/月度统计" Value="gggg8" NavigateUrl="/Fenxi/Shouhou/Shouhou12.aspx" Target="rform" />
                        <asp:TreeNode Text="客户服务次数top10" Value="gggg8" NavigateUrl="/Fenxi/Shouhou/Shouhou14.aspx" Target="rform" />
                        <asp:TreeNode Text="客服月度统计" Value="gggg8" NavigateUrl="/Fenxi/Shouhou/Shouhou4.aspx" Target="rform" />
                        <asp:TreeNode Text="客户投诉次数top10" Value="gggg8" NavigateUrl="/Fenxi/Shouhou/Shouhou5.aspx" Target="rform" />
                        <asp:TreeNode Text="投诉分类分布" Value="gggg8" NavigateUrl="/Fenxi/Shouhou/Shouhou6.aspx" Target="rform" />
                        <asp:TreeNode Text="客服类型分布" Value="gggg8" NavigateUrl="/Fenxi/Shouhou/Shouhou7.aspx" Target="rform" />
                        <asp:TreeNode Text="客服状态分布" Value="gggg8" NavigateUrl="/Fenxi/Shouhou/Shouhou9.aspx" Target="rform" />
                    </asp:TreeNode>
                </asp:TreeNode>
            </Nodes>
        </asp:TreeView>
    </form>
</body>
</html>
