<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Dingdan_show1.aspx.cs" Inherits="mivetia.PublicPage.Dingdan_show1" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>查看采购单</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">查看采购单</td></tr>
            <tr>
                <td class="newtd2" width="20%">供应商：</td>
                <td class="newtd2"><asp:Label ID="GysName" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">采购主题：</td>
                <td class="newtd2"><asp:Label ID="Zhuti" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">采购日期：</td>
                <td class="newtd2"><asp:Label ID="Riqi" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">单号：</td>
                <td class="newtd2"><asp:Label ID="Danhao" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">金额：</td>
                <td class="newtd2"><asp:Label ID="Jine" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">采购分类：</td>
                <td class="newtd2"><asp:Label ID="Fenlei" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">状态：</td>
                <td class="newtd2"><asp:Label ID="Zhuangtai" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">签约供应商方：</td>
                <td class="newtd2"><asp:Label ID="QianYueKH" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">签约我方：</td>
                <td class="newtd2"><asp:Label ID="QianYueWF" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">备注：</td>
                <td class="newtd2"><asp:Label ID="Beizhu" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">附件：</td>
                <td class="newtd2"><asp:Label ID="fujian" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">录入人：</td>
                <td class="newtd2"><asp:Label ID="Realname" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">录入时间：</td>
                <td class="newtd2"><asp:Label ID="NowTimes" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td colspan="2" class="newtd2" align="center">
                    <input type="button" value="关闭" onclick="window.close()" />
                    <asp:TextBox ID="Number" runat="server" Visible="false"></asp:TextBox>
                    <asp:TextBox ID="GysId" runat="server" Visible="false"></asp:TextBox>
                </td>
            </tr>
        </table>
        <table width="100%" cellpadding="0" cellspacing="0"><tr><td class="newtd1">采购明细</td></tr></table>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView1_RowDataBound">
            <Columns>
                <asp:BoundField DataField="CpName" HeaderText="产品" />
                <asp:BoundField DataField="ShijianJh" HeaderText="计划到货日期" DataFormatString="{0:yyyy-MM-dd}" HtmlEncode="false" />
                <asp:BoundField DataField="Danjia" HeaderText="单价" />
                <asp:BoundField DataField="Shuliang" HeaderText="数量" />
                <asp:BoundField DataField="Zhekou" HeaderText="折扣" />
                <asp:BoundField DataField="Zongjia" HeaderText="总价" />
                <asp:TemplateField HeaderText="到货">
                    <ItemTemplate><%# Eval("JfJL").ToString() == "1" ? "未交付" : Eval("JfJL").ToString() == "2" ? "已交付" : Eval("JfJL").ToString() == "3" ? "不提醒" : Eval("JfJL").ToString() == "4" ? "意外终止" : "" %></ItemTemplate>
                </asp:TemplateField>
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
        <table width="100%" cellpadding="0" cellspacing="0"><tr><td class="newtd1">到货记录</td></tr></table>
        <asp:GridView ID="GridView2" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView2_RowDataBound">
            <Columns>
                <asp:BoundField DataField="CpName" HeaderText="产品" />
                <asp:BoundField DataField="ShijianJh" HeaderText="到货日期" DataFormatString="{0:yyyy-MM-dd}" HtmlEncode="false" />
                <asp:BoundField DataField="Shuliang" HeaderText="数量" />
                <asp:BoundField DataField="Jieshouren" HeaderText="接收人" />
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
        <table width="100%" cellpadding="0" cellspacing="0"><tr><td class="newtd1">付款计划</td></tr></table>
        <asp:GridView ID="GridView3" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView3_RowDataBound">
            <Columns>
                <asp:BoundField DataField="HuikuanRq" HeaderText="计划付款日期" DataFormatString="{0:yyyy-MM-dd}" HtmlEncode="false" />
                <asp:BoundField DataField="Qici" HeaderText="期次" />
                <asp:BoundField DataField="Jine" HeaderText="金额" />
                <asp:TemplateField HeaderText="付款">
                    <ItemTemplate><%# Eval("Huikuan").ToString() == "1" ? "未付款" : Eval("Huikuan").ToString() == "2" ? "已付款" : "" %></ItemTemplate>
                </asp:TemplateField>
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
        <table width="100%" cellpadding="0" cellspacing="0"><tr><td class="newtd1">付款记录</td></tr></table>
        <asp:GridView ID="GridView4" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView4_RowDataBound">
            <Columns>
                <asp:BoundField DataField="HuikuanRq" HeaderText="付款日期" DataFormatString="{0:yyyy-MM-dd}" HtmlEncode="false" />
                <asp:BoundField DataField="Qici" HeaderText="期次" />
                <asp:BoundField DataField="Jine" HeaderText="金额" />
                <asp:TemplateField HeaderText="收票">
                    <ItemTemplate><%# Eval("Fapiao").ToString() == "1" ? "未收票" : Eval("Fapiao").ToString() == "2" ? "已收票" : Eval("Fapiao").ToString() == "3" ? "无需收票" : "" %></ItemTemplate>
                </asp:TemplateField>
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
        <table width="100%" cellpadding="0" cellspacing="0"><tr><td class="newtd1">收票记录</td></tr></table>
        <asp:GridView ID="GridView5" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView5_RowDataBound">
            <Columns>
                <asp:BoundField DataField="Riqi" HeaderText="收票日期" DataFormatString="{0:yyyy-MM-dd}" HtmlEncode="false" />
                <asp:BoundField DataField="LeixingName" HeaderText="发票类型" />
                <asp:BoundField DataField="Jine" HeaderText="金额" />
                <asp:BoundField DataField="Haoma" HeaderText="发票号码" />
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
        <table width="100%" cellpadding="0" cellspacing="0"><tr><td class="newtd1">入库单</td></tr></table>
        <asp:GridView ID="GridView6" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView6_RowDataBound">
            <Columns>
                <asp:BoundField DataField="Biaoti" HeaderText="标题" />
                <asp:BoundField DataField="CkName" HeaderText="仓库" />
                <asp:BoundField DataField="Riqi" HeaderText="日期" DataFormatString="{0:yyyy-MM-dd}" HtmlEncode="false" />
                <asp:TemplateField HeaderText="状态">
                    <ItemTemplate><%# Eval("Zhuangtai").ToString() == "1" ? "等待库管确认" : Eval("Zhuangtai").ToString() == "2" ? "已入库" : Eval("Zhuangtai").ToString() == "3" ? "已撤消" : "" %></ItemTemplate>
                </asp:TemplateField>
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
    </form>
</body>
</html>
