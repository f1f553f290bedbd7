<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="HeTong_show1.aspx.cs" Inherits="mivetia.PublicPage.HeTong_show1" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>查看合同/订单</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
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
                <td class="newtd2" width="15%"></td>
                <td class="newtd2" width="35%"></td>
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
                <td class="newtd2" width="15%">签约客户方：</td>
                <td class="newtd2" width="35%"><asp:Label ID="QianYueKH" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">签约我方：</td>
                <td class="newtd2" width="35%"><asp:Label ID="QianYueWF" runat="server"></asp:Label></td>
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
                    <input type="button" value="关闭" onclick="window.close()" />
                    <asp:TextBox ID="KhId" runat="server" Visible="false"></asp:TextBox><asp:TextBox ID="Number" runat="server" Visible="false"></asp:TextBox>
                </td>
            </tr>
        </table>
        <table width="100%" cellpadding="0" cellspacing="0"><tr><td class="newtd1">合同明细</td></tr></table>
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
                    <ItemTemplate><a href="/HTDD/HeTong/MyHeTongMx_show1.aspx?id=<%# Eval("id") %>" target="_blank">查看</a></ItemTemplate>
                </asp:TemplateField>
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
        <table width="100%" cellpadding="0" cellspacing="0"><tr><td class="newtd1">交付记录</td></tr></table>
        <asp:GridView ID="GridView2" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView2_RowDataBound">
            <Columns>
                <asp:BoundField DataField="CpName" HeaderText="产品" />
                <asp:BoundField DataField="ShijianJh" HeaderText="交付日期" DataFormatString="{0:yyyy-MM-dd}" HtmlEncode="false" />
                <asp:BoundField DataField="Shuliang" HeaderText="数量" />
                <asp:BoundField DataField="Jieshouren" HeaderText="接收人" />
                <asp:TemplateField HeaderText="操作">
                    <ItemTemplate><a href="/HTDD/HeTong/HeTongJF_show1.aspx?id=<%# Eval("id") %>" target="_blank">查看</a></ItemTemplate>
                </asp:TemplateField>
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
        <table width="100%" cellpadding="0" cellspacing="0"><tr><td class="newtd1">回款计划</td></tr></table>
        <asp:GridView ID="GridView3" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView3_RowDataBound">
            <Columns>
                <asp:BoundField DataField="HuikuanRq" HeaderText="计划回款日期" DataFormatString="{0:yyyy-MM-dd}" HtmlEncode="false" />
                <asp:BoundField DataField="Qici" HeaderText="期次" />
                <asp:BoundField DataField="Jine" HeaderText="金额" />
                <asp:TemplateField HeaderText="回款">
                    <ItemTemplate><%# Eval("Huikuan").ToString() == "1" ? "未回款" : Eval("Huikuan").ToString() == "2" ? "已回款" : "" %></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="操作">
                    <ItemTemplate><a href="/HTDD/HeTong/HuiKuanJH_show1.aspx?id=<%# Eval("id") %>" target="_blank">查看</a></ItemTemplate>
                </asp:TemplateField>
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
        <table width="100%" cellpadding="0" cellspacing="0"><tr><td class="newtd1">回款记录</td></tr></table>
        <asp:GridView ID="GridView4" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView4_RowDataBound">
            <Columns>
                <asp:BoundField DataField="HuikuanRq" HeaderText="回款日期" DataFormatString="{0:yyyy-MM-dd}" HtmlEncode="false" />
                <asp:BoundField DataField="Qici" HeaderText="期次" />
                <asp:BoundField DataField="Jine" HeaderText="金额" />
                <asp:TemplateField HeaderText="开票">
                    <ItemTemplate><%# Eval("Fapiao").ToString() == "1" ? "未开票" : Eval("Fapiao").ToString() == "2" ? "已开票" : Eval("Fapiao").ToString() == "3" ? "无需开票" : "" %></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="操作">
                    <ItemTemplate><a href="/HTDD/HeTong/HuiKuanJL_show1.aspx?id=<%# Eval("id") %>" target="_blank">查看</a></ItemTemplate>
                </asp:TemplateField>
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
        <table width="100%" cellpadding="0" cellspacing="0"><tr><td class="newtd1">开票记录</td></tr></table>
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
                    <ItemTemplate><a href="/HTDD/HeTong/KaiPiao_show1.aspx?id=<%# Eval("id") %>" target="_blank">查看</a></ItemTemplate>
                </asp:TemplateField>
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
        <table width="100%" cellpadding="0" cellspacing="0"><tr><td class="newtd1">出库单</td></tr></table>
        <asp:GridView ID="GridView6" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView6_RowDataBound">
            <Columns>
                <asp:BoundField DataField="Biaoti" HeaderText="标题" />
                <asp:BoundField DataField="CkName" HeaderText="仓库" />
                <asp:BoundField DataField="Riqi" HeaderText="日期" DataFormatString="{0:yyyy-MM-dd}" HtmlEncode="false" />
                <asp:TemplateField HeaderText="状态">
                    <ItemTemplate><%# Eval("Zhuangtai").ToString() == "1" ? "等待库管确认" : Eval("Zhuangtai").ToString() == "2" ? "已出库" : Eval("Zhuangtai").ToString() == "3" ? "已撤消" : "" %></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="操作">
                    <ItemTemplate><a href="/HTDD/Jiankong/Chuku_show.aspx?id=<%# Eval("id") %>" target="_blank">查看</a></ItemTemplate>
                </asp:TemplateField>
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
    </form>
</body>
</html>
