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
                        <asp:TreeNode Text="客户分析1" Value="gggg1" NavigateUrl="/Fenxi/Customer/DaKeHu_Hk.aspx" Target="rform" />
                        <asp:TreeNode Text="客户分析2" Value="gggg1" NavigateUrl="/Fenxi/Customer/Guanxi.aspx" Target="rform" />
                        <asp:TreeNode Text="客户分析3" Value="gggg1" NavigateUrl="/Fenxi/Customer/Hangye.aspx" Target="rform" />
                        <asp:TreeNode Text="客户分析4" Value="gggg1" NavigateUrl="/Fenxi/Customer/Jiazhi.aspx" Target="rform" />
                        <asp:TreeNode Text="客户分析5" Value="gggg1" NavigateUrl="/Fenxi/Customer/Jieduan.aspx" Target="rform" />
                        <asp:TreeNode Text="客户分析6" Value="gggg1" NavigateUrl="/Fenxi/Customer/Laiyuan.aspx" Target="rform" />
                        <asp:TreeNode Text="客户分析7" Value="gggg1" NavigateUrl="/Fenxi/Customer/Xinyong.aspx" Target="rform" />
                        <asp:TreeNode Text="客户分析8" Value="gggg1" NavigateUrl="/Fenxi/Customer/Yongyouren.aspx" Target="rform" />
                        <asp:TreeNode Text="客户分析9" Value="gggg1" NavigateUrl="/Fenxi/Customer/YueduLx.aspx" Target="rform" />
                    </asp:TreeNode>
                    <asp:TreeNode Text="跟踪分析" Value="gggg2" SelectAction="Expand">
                        <asp:TreeNode Text="跟踪分析1" Value="gggg2" NavigateUrl="/Fenxi/Gengzong/BaoJiaRy.aspx" Target="rform" />
                        <asp:TreeNode Text="跟踪分析2" Value="gggg2" NavigateUrl="/Fenxi/Gengzong/JiaoWangRy.aspx" Target="rform" />
                        <asp:TreeNode Text="跟踪分析3" Value="gggg2" NavigateUrl="/Fenxi/Gengzong/Jieduan.aspx" Target="rform" />
                        <asp:TreeNode Text="跟踪分析4" Value="gggg2" NavigateUrl="/Fenxi/Gengzong/Jihui.aspx" Target="rform" />
                        <asp:TreeNode Text="跟踪分析5" Value="gggg2" NavigateUrl="/Fenxi/Gengzong/JiihuiKeneng.aspx" Target="rform" />
                        <asp:TreeNode Text="跟踪分析6" Value="gggg2" NavigateUrl="/Fenxi/Gengzong/JiihuiZT.aspx" Target="rform" />
                        <asp:TreeNode Text="跟踪分析7" Value="gggg2" NavigateUrl="/Fenxi/Gengzong/JyhuiFq.aspx" Target="rform" />
                    </asp:TreeNode>
                    <asp:TreeNode Text="合同分析" Value="gggg3" SelectAction="Expand">
                        <asp:TreeNode Text="合同分析1" Value="gggg3" NavigateUrl="/Fenxi/Hetong/Hetong10.aspx" Target="rform" />
                        <asp:TreeNode Text="合同分析2" Value="gggg3" NavigateUrl="/Fenxi/Hetong/Hetong11.aspx" Target="rform" />
                        <asp:TreeNode Text="合同分析3" Value="gggg3" NavigateUrl="/Fenxi/Hetong/Hetong12.aspx" Target="rform" />
                        <asp:TreeNode Text="合同分析4" Value="gggg3" NavigateUrl="/Fenxi/Hetong/Hetong13.aspx" Target="rform" />
                        <asp:TreeNode Text="合同分析5" Value="gggg3" NavigateUrl="/Fenxi/Hetong/Hetong14.aspx" Target="rform" />
                        <asp:TreeNode Text="合同分析6" Value="gggg3" NavigateUrl="/Fenxi/Hetong/Hetong15.aspx" Target="rform" />
                        <asp:TreeNode Text="合同分析7" Value="gggg3" NavigateUrl="/Fenxi/Hetong/Hetong16.aspx" Target="rform" />
                        <asp:TreeNode Text="合同分析8" Value="gggg3" NavigateUrl="/Fenxi/Hetong/Hetong17.aspx" Target="rform" />
                        <asp:TreeNode Text="合同分析9" Value="gggg3" NavigateUrl="/Fenxi/Hetong/Hetong19.aspx" Target="rform" />
                        <asp:TreeNode Text="合同分析10" Value="gggg3" NavigateUrl="/Fenxi/Hetong/Hetong20.aspx" Target="rform" />
                        <asp:TreeNode Text="合同分析11" Value="gggg3" NavigateUrl="/Fenxi/Hetong/Hetong3.aspx" Target="rform" />
                        <asp:TreeNode Text="合同分析12" Value="gggg3" NavigateUrl="/Fenxi/Hetong/Hetong5.aspx" Target="rform" />
                        <asp:TreeNode Text="合同分析13" Value="gggg3" NavigateUrl="/Fenxi/Hetong/Hetong6.aspx" Target="rform" />
                        <asp:TreeNode Text="合同分析14" Value="gggg3" NavigateUrl="/Fenxi/Hetong/Hetong7.aspx" Target="rform" />
                        <asp:TreeNode Text="合同分析15" Value="gggg3" NavigateUrl="/Fenxi/Hetong/Hetong8.aspx" Target="rform" />
                        <asp:TreeNode Text="合同分析16" Value="gggg3" NavigateUrl="/Fenxi/Hetong/Hetong9.aspx" Target="rform" />
                        <asp:TreeNode Text="合同分析17" Value="gggg3" NavigateUrl="/Fenxi/Hetong/Hetongzong.aspx" Target="rform" />
                        <asp:TreeNode Text="合同分析18" Value="gggg3" NavigateUrl="/Fenxi/Hetong/HuiKuanJH.aspx" Target="rform" />
                        <asp:TreeNode Text="合同分析19" Value="gggg3" NavigateUrl="/Fenxi/Hetong/HuiKuanJL.aspx" Target="rform" />
                        <asp:TreeNode Text="合同分析20" Value="gggg3" NavigateUrl="/Fenxi/Hetong/KaiPiao.aspx" Target="rform" />
                    </asp:TreeNode>
                    <asp:TreeNode Text="采购分析" Value="gggg4" SelectAction="Expand">
                        <asp:TreeNode Text="采购分析1" Value="gggg4" NavigateUrl="/Fenxi/Caigou/Caigou1.aspx" Target="rform" />
                        <asp:TreeNode Text="采购分析2" Value="gggg4" NavigateUrl="/Fenxi/Caigou/Caigou10.aspx" Target="rform" />
                        <asp:TreeNode Text="采购分析3" Value="gggg4" NavigateUrl="/Fenxi/Caigou/Caigou11.aspx" Target="rform" />
                        <asp:TreeNode Text="采购分析4" Value="gggg4" NavigateUrl="/Fenxi/Caigou/Caigou12.aspx" Target="rform" />
                        <asp:TreeNode Text="采购分析5" Value="gggg4" NavigateUrl="/Fenxi/Caigou/Caigou13.aspx" Target="rform" />
                        <asp:TreeNode Text="采购分析6" Value="gggg4" NavigateUrl="/Fenxi/Caigou/Caigou15.aspx" Target="rform" />
                        <asp:TreeNode Text="采购分析7" Value="gggg4" NavigateUrl="/Fenxi/Caigou/Caigou16.aspx" Target="rform" />
                        <asp:TreeNode Text="采购分析8" Value="gggg4" NavigateUrl="/Fenxi/Caigou/Caigou17.aspx" Target="rform" />
                        <asp:TreeNode Text="采购分析9" Value="gggg4" NavigateUrl="/Fenxi/Caigou/Caigou1_4.aspx" Target="rform" />
                        <asp:TreeNode Text="采购分析10" Value="gggg4" NavigateUrl="/Fenxi/Caigou/Caigou6.aspx" Target="rform" />
                        <asp:TreeNode Text="采购分析11" Value="gggg4" NavigateUrl="/Fenxi/Caigou/Caigou7.aspx" Target="rform" />
                        <asp:TreeNode Text="采购分析12" Value="gggg4" NavigateUrl="/Fenxi/Caigou/Caigoulist.aspx" Target="rform" />
                        <asp:TreeNode Text="采购分析13" Value="gggg4" NavigateUrl="/Fenxi/Caigou/Fapiao.aspx" Target="rform" />
                        <asp:TreeNode Text="采购分析14" Value="gggg4" NavigateUrl="/Fenxi/Caigou/FuKuanJH.aspx" Target="rform" />
                        <asp:TreeNode Text="采购分析15" Value="gggg4" NavigateUrl="/Fenxi/Caigou/qp_caigou_fukuanjllist.aspx" Target="rform" />
                    </asp:TreeNode>
                    <asp:TreeNode Text="库存分析" Value="gggg5" SelectAction="Expand">
                        <asp:TreeNode Text="库存分析1" Value="gggg5" NavigateUrl="/Fenxi/Kucun/Kucun1.aspx" Target="rform" />
                        <asp:TreeNode Text="库存分析2" Value="gggg5" NavigateUrl="/Fenxi/Kucun/Kucun2.aspx" Target="rform" />
                    </asp:TreeNode>
                    <asp:TreeNode Text="费用分析" Value="gggg6" SelectAction="Expand">
                        <asp:TreeNode Text="费用分析1" Value="gggg6" NavigateUrl="/Fenxi/Feiyong/Feiyong2.aspx" Target="rform" />
                        <asp:TreeNode Text="费用分析2" Value="gggg6" NavigateUrl="/Fenxi/Feiyong/Feiyong3.aspx" Target="rform" />
                        <asp:TreeNode Text="费用分析3" Value="gggg6" NavigateUrl="/Fenxi/Feiyong/Feiyong5.aspx" Target="rform" />
                    </asp:TreeNode>
                    <asp:TreeNode Text="市场分析" Value="gggg7" SelectAction="Expand">
                        <asp:TreeNode Text="市场分析1" Value="gggg7" NavigateUrl="/Fenxi/Shichang/Shichang1.aspx" Target="rform" />
                    </asp:TreeNode>
                    <asp:TreeNode Text="售后分析" Value="gggg8" SelectAction="Expand">
                        <asp:TreeNode Text="售后分析1" Value="gggg8" NavigateUrl="/Fenxi/Shouhou/Shouhou1.aspx" Target="rform" />
                        <asp:TreeNode Text="售后分析2" Value="gggg8" NavigateUrl="/Fenxi/Shouhou/Shouhou10.aspx" Target="rform" />
                        <asp:TreeNode Text="售后分析3" Value="gggg8" NavigateUrl="/Fenxi/Shouhou/Shouhou11.aspx" Target="rform" />
                        <asp:TreeNode Text="售后分析4" Value="gggg8" NavigateUrl="/Fenxi/Shouhou/Shouhou12.aspx" Target="rform" />
                        <asp:TreeNode Text="售后分析5" Value="gggg8" NavigateUrl="/Fenxi/Shouhou/Shouhou4.aspx" Target="rform" />
                        <asp:TreeNode Text="售后分析6" Value="gggg8" NavigateUrl="/Fenxi/Shouhou/Shouhou5.aspx" Target="rform" />
                        <asp:TreeNode Text="售后分析7" Value="gggg8" NavigateUrl="/Fenxi/Shouhou/Shouhou6.aspx" Target="rform" />
                        <asp:TreeNode Text="售后分析8" Value="gggg8" NavigateUrl="/Fenxi/Shouhou/Shouhou7.aspx" Target="rform" />
                        <asp:TreeNode Text="售后分析9" Value="gggg8" NavigateUrl="/Fenxi/Shouhou/Shouhou9.aspx" Target="rform" />
                    </asp:TreeNode>
                </asp:TreeNode>
            </Nodes>
        </asp:TreeView>
    </form>
</body>
</html>
