<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="HeTong_show.aspx.cs" Inherits="mivetia.PublicPage.HeTong_show" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>查看合同/订单</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        function win(url) {
            window.open(url, "_blank", "width=800,height=550,scrollbars=yes,resizable=yes");
            return false;
        }
        function withHt(url, id) {
            return win(url + "?HtDd=" + id + "&HtDdName=" + encodeURIComponent("<%= HttpUtility.JavaScriptStringEncode(Zhuti.Text) %>"));
        }
        // 新增：合同明细、回款计划、回款记录在各自的新增页中带入本合同；其余页按合同 id 新增
        function AddJFJH(id) { return withHt("/HTDD/HeTongMX/HeTongMX_add.aspx", id); }
        function AddJFJL(id) { return win("/HTDD/HeTong/HeTongJF_add.aspx?id=" + id); }
        function AddHKJH(id) { return withHt("/HTDD/HuiKuanJH/HuiKuanJH_add.aspx", id); }
        function AddHKJL(id) { return withHt("/HTDD/HuiKuanJL/HuiKuanJL_add.aspx", id); }
        function AddKPJL(id) { return win("/HTDD/HeTong/KaiPiao_add.aspx?id=" + id); }
        function AddCKJL(id) { return win("/HTDD/HeTong/Chuku_add.aspx?id=" + id); }
        // 各行的查看与后续操作
        function ShowJFJH(id) { return win("/HTDD/HeTong/MyHeTongMx_show.aspx?id=" + id); }
        function JFJH_jl(id) { return win("/HTDD/HeTong/MyHeTongMx_jilu.aspx?id=" + id); }
        function ShowJFJL(id) { return win("/HTDD/HeTong/HeTongJF_show.aspx?id=" + id); }
        function ShowHKJH(id) { return win("/HTDD/HeTong/HuiKuanJH_show.aspx?id=" + id); }
        function HKJH_hk(id) { return win("/HTDD/HuiKuanJL/AddHuiKuanJL.aspx?id=" + id); }
        function ShowHKJL(id) { return win("/HTDD/HeTong/HuiKuanJL_update.aspx?id=" + id); }
        function HKJL_CP(id) { return win("/HTDD/KaiPiao/AddKaiPiao.aspx?id=" + id); }
        function ShowKPJL(id) { return win("/HTDD/HeTong/KaiPiao_show.aspx?id=" + id); }
        function KPJL_HK(id) { return win("/HTDD/HeTong/KaiPiao_KP.aspx?id=" + id); }
        function ShowCKJL(id) { return win("/HTDD/HeTong/Chuku_show.aspx?id=" + id); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="4" class="newtd1">查看合同/订单</td></tr>
            <tr>
                <td class="newtd2" width="15%">客户：</td>
                <td class="newtd2" width="35%"><asp:Label ID="KhName" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">合同主题：</td>
                <td class="newtd2" width="35%"><asp:Label ID="Zhuti" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">盒数：</td>
                <td class="newtd2" width="35%"><asp:Label ID="Hetonghao" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">赠品数：</td>
                <td class="newtd2" width="35%"><asp:Label ID="Zengpin" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">付款方式：</td>
                <td class="newtd2" width="35%"><asp:Label ID="Fangshi" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">金额：</td>
                <td class="newtd2" width="35%"><asp:Label ID="Jine" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">合同分类：</td>
                <td class="newtd2" width="35%"><asp:Label ID="Fenlei" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">状态：</td>
                <td class="newtd2" width="35%"><asp:Label ID="Zhuangtai" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">开始日期：</td>
                <td class="newtd2" width="35%"><asp:Label ID="KaishiRi" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">结束日期：</td>
                <td class="newtd2" width="35%"><asp:Label ID="JieshuRi" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">签约时间：</td>
                <td class="newtd2" width="35%"><asp:Label ID="QyShijian" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">仓库：</td>
                <td class="newtd2" width="35%"><asp:Label ID="Didian" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">备注：</td>
                <td class="newtd2" colspan="3"><asp:Label ID="Beizhu" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">附件：</td>
                <td class="newtd2" colspan="3"><asp:Label ID="fujian" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">录入人：</td>
                <td class="newtd2" width="35%"><asp:Label ID="Realname" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">录入时间：</td>
                <td class="newtd2" width="35%"><asp:Label ID="NowTimes" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td colspan="4" class="newtd2" align="center">
                    <asp:Button ID="UpdateData" runat="server" Text="修改" OnClick="UpdateData_Click" />
                    <asp:Button ID="DelData" runat="server" Text="删除" OnClick="DelData_Click" />
                    <input type="button" value="关闭" onclick="window.close()" />
                    <asp:TextBox ID="KhId" runat="server" Visible="false"></asp:TextBox><asp:TextBox ID="Number" runat="server" Visible="false"></asp:TextBox>
                </td>
            </tr>
        </table>
        <table width="100%" cellpadding="0" cellspacing="0"><tr><td class="newtd1">合同明细　<asp:LinkButton ID="AddJFJH" runat="server">新增合同明细</asp:LinkButton></td></tr></table>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView1_RowDataBound">
            <Columns>
                <asp:BoundField DataField="CpName" HeaderText="产品" />
                <asp:BoundField DataField="ShijianJh" HeaderText="计划交付日期" DataFormatString="{0:yyyy-MM-dd}" HtmlEncode="false" />
                <asp:BoundField DataField="Danjia" HeaderText="单价" />
                <asp:BoundField DataField="Shuliang" HeaderText="数量" />
                <asp:BoundField DataField="Zhekou" HeaderText="折扣" />
                <asp:BoundField DataField="Zongjia" HeaderText="总价" />
                <asp:TemplateField HeaderText="交付">
                    <ItemTemplate><%# Eval("JfJL").ToString() == "1" ? "未交付" : Eval("JfJL").ToString() == "2" ? "已交付" : Eval("JfJL").ToString() == "3" ? "不提醒" : Eval("JfJL").ToString() == "4" ? "意外终止" : "" %></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="操作">
                    <ItemTemplate><asp:LinkButton ID="ChaKan" runat="server" CommandArgument='<%# Eval("id") %>'>查看</asp:LinkButton> <asp:LinkButton ID="JiaoFu" runat="server" CommandArgument='<%# Eval("id") %>'>交付</asp:LinkButton><asp:Label ID="JfJL" runat="server" Text='<%# Eval("JfJL") %>' Visible="false"></asp:Label></ItemTemplate>
                </asp:TemplateField>
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
        <table width="100%" cellpadding="0" cellspacing="0"><tr><td class="newtd1">交付记录　<asp:LinkButton ID="AddJFJL" runat="server">新增交付记录</asp:LinkButton></td></tr></table>
        <asp:GridView ID="GridView2" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView2_RowDataBound">
            <Columns>
                <asp:BoundField DataField="CpName" HeaderText="产品" />
                <asp:BoundField DataField="ShijianJh" HeaderText="交付日期" DataFormatString="{0:yyyy-MM-dd}" HtmlEncode="false" />
                <asp:BoundField DataField="Shuliang" HeaderText="数量" />
                <asp:BoundField DataField="Jieshouren" HeaderText="接收人" />
                <asp:TemplateField HeaderText="操作">
                    <ItemTemplate><asp:LinkButton ID="ChaKan" runat="server" CommandArgument='<%# Eval("id") %>'>查看</asp:LinkButton></ItemTemplate>
                </asp:TemplateField>
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
        <table width="100%" cellpadding="0" cellspacing="0"><tr><td class="newtd1">回款计划　<asp:LinkButton ID="AddHKJH" runat="server">新增回款计划</asp:LinkButton></td></tr></table>
        <asp:GridView ID="GridView3" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView3_RowDataBound">
            <Columns>
                <asp:BoundField DataField="HuikuanRq" HeaderText="计划回款日期" DataFormatString="{0:yyyy-MM-dd}" HtmlEncode="false" />
                <asp:BoundField DataField="Qici" HeaderText="期次" />
                <asp:BoundField DataField="Jine" HeaderText="金额" />
                <asp:TemplateField HeaderText="回款">
                    <ItemTemplate><%# Eval("Huikuan").ToString() == "1" ? "未回款" : Eval("Huikuan").ToString() == "2" ? "已回款" : "" %></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="操作">
                    <ItemTemplate><asp:LinkButton ID="ChaKan" runat="server" CommandArgument='<%# Eval("id") %>'>查看</asp:LinkButton> <asp:LinkButton ID="Huikuan" runat="server" CommandArgument='<%# Eval("id") %>'>回款</asp:LinkButton><asp:Label ID="JfJL" runat="server" Text='<%# Eval("Huikuan") %>' Visible="false"></asp:Label></ItemTemplate>
                </asp:TemplateField>
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
        <table width="100%" cellpadding="0" cellspacing="0"><tr><td class="newtd1">回款记录　<asp:LinkButton ID="AddHKJL" runat="server">新增回款记录</asp:LinkButton></td></tr></table>
        <asp:GridView ID="GridView4" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView4_RowDataBound">
            <Columns>
                <asp:BoundField DataField="HuikuanRq" HeaderText="回款日期" DataFormatString="{0:yyyy-MM-dd}" HtmlEncode="false" />
                <asp:BoundField DataField="Qici" HeaderText="期次" />
                <asp:BoundField DataField="Jine" HeaderText="金额" />
                <asp:TemplateField HeaderText="开票">
                    <ItemTemplate><%# Eval("Fapiao").ToString() == "1" ? "未开票" : Eval("Fapiao").ToString() == "2" ? "已开票" : Eval("Fapiao").ToString() == "3" ? "无需开票" : "" %></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="操作">
                    <ItemTemplate><asp:LinkButton ID="ChaKan" runat="server" CommandArgument='<%# Eval("id") %>'>查看</asp:LinkButton> <asp:LinkButton ID="JiaoFu" runat="server" CommandArgument='<%# Eval("id") %>'>开票</asp:LinkButton><asp:Label ID="JfJL" runat="server" Text='<%# Eval("Fapiao") %>' Visible="false"></asp:Label></ItemTemplate>
                </asp:TemplateField>
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
        <table width="100%" cellpadding="0" cellspacing="0"><tr><td class="newtd1">开票记录　<asp:LinkButton ID="AddKPJL" runat="server">新增开票记录</asp:LinkButton></td></tr></table>
        <asp:GridView ID="GridView5" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView5_RowDataBound">
            <Columns>
                <asp:BoundField DataField="Riqi" HeaderText="开票日期" DataFormatString="{0:yyyy-MM-dd}" HtmlEncode="false" />
                <asp:BoundField DataField="LeixingName" HeaderText="发票类型" />
                <asp:BoundField DataField="Jine" HeaderText="金额" />
                <asp:BoundField DataField="Haoma" HeaderText="发票号码" />
                <asp:TemplateField HeaderText="回款">
                    <ItemTemplate><%# Eval("Huikuan").ToString() == "1" ? "未回款" : Eval("Huikuan").ToString() == "2" ? "已回款" : "" %></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="操作">
                    <ItemTemplate><asp:LinkButton ID="ChaKan" runat="server" CommandArgument='<%# Eval("id") %>'>查看</asp:LinkButton> <asp:LinkButton ID="JiaoFu" runat="server" CommandArgument='<%# Eval("id") %>'>回款</asp:LinkButton><asp:Label ID="JfJL" runat="server" Text='<%# Eval("Huikuan") %>' Visible="false"></asp:Label></ItemTemplate>
                </asp:TemplateField>
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
        <table width="100%" cellpadding="0" cellspacing="0"><tr><td class="newtd1">出库单　<asp:LinkButton ID="AddCKJL" runat="server">新增出库单</asp:LinkButton></td></tr></table>
        <asp:GridView ID="GridView6" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView6_RowDataBound">
            <Columns>
                <asp:BoundField DataField="Biaoti" HeaderText="标题" />
                <asp:BoundField DataField="CkName" HeaderText="仓库" />
                <asp:BoundField DataField="Riqi" HeaderText="日期" DataFormatString="{0:yyyy-MM-dd}" HtmlEncode="false" />
                <asp:TemplateField HeaderText="状态">
                    <ItemTemplate><%# Eval("Zhuangtai").ToString() == "1" ? "等待库管确认" : Eval("Zhuangtai").ToString() == "2" ? "已出库" : Eval("Zhuangtai").ToString() == "3" ? "已撤消" : "" %></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="操作">
                    <ItemTemplate><asp:LinkButton ID="ChaKan" runat="server" CommandArgument='<%# Eval("id") %>'>查看</asp:LinkButton></ItemTemplate>
                </asp:TemplateField>
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
    </form>
</body>
</html>
