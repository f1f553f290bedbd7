<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GongYinShangMx_show.aspx.cs" Inherits="mivetia.PublicPage.GongYinShangMx_show" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>查看供应商</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="4" class="newtd1">供应商详细信息</td></tr>
            <tr>
                <td class="newtd2" width="15%">供应商简称：</td>
                <td class="newtd2" width="35%"><asp:Label ID="ZhuJi" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">供应商名称：</td>
                <td class="newtd2"><asp:Label ID="Mingcheng" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">供应商分类：</td>
                <td class="newtd2" width="35%"><asp:Label ID="Fenlei" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">供应商等级：</td>
                <td class="newtd2"><asp:Label ID="Dengji" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">国家：</td>
                <td class="newtd2" width="35%"><asp:Label ID="GuoJia" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">省份：</td>
                <td class="newtd2"><asp:Label ID="Shengfen" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">城市：</td>
                <td class="newtd2" width="35%"><asp:Label ID="Chengshi" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">邮编：</td>
                <td class="newtd2"><asp:Label ID="YouBian" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">电话：</td>
                <td class="newtd2" width="35%"><asp:Label ID="Dianhua" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">传真：</td>
                <td class="newtd2"><asp:Label ID="Chuanzheng" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">网址：</td>
                <td class="newtd2" width="35%"><asp:Label ID="Wangzhi" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">地址：</td>
                <td class="newtd2"><asp:Label ID="Dizhi" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">供应商简介：</td>
                <td class="newtd2" colspan="3"><asp:Label ID="JianJie" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">备注：</td>
                <td class="newtd2" colspan="3"><asp:Label ID="Remark" runat="server"></asp:Label></td>
            </tr>
        </table>
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr>
                <td class="newtd2">采购金额：<asp:Label ID="Htje" runat="server"></asp:Label></td><td class="newtd2">付款计划：<asp:Label ID="Hkjh" runat="server"></asp:Label></td>
                <td class="newtd2">已付款：<asp:Label ID="Yhk" runat="server"></asp:Label></td><td class="newtd2">已收票：<asp:Label ID="Ykp" runat="server"></asp:Label></td><td class="newtd2">已交付数量：<asp:Label ID="Yfh" runat="server"></asp:Label></td>
            </tr>
        </table>
        <table width="100%" cellpadding="0" cellspacing="0"><tr><td class="newtd1">联系人</td><td class="newtd1" align="right"></td></tr></table>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView1_RowDataBound">
            <Columns>
                <asp:BoundField DataField="XingMing" HeaderText="姓名" />
                <asp:BoundField DataField="Dianhu" HeaderText="电话" />
                <asp:BoundField DataField="YidongDH" HeaderText="移动电话" />
                <asp:BoundField DataField="Youjian" HeaderText="邮件" />
                <asp:TemplateField HeaderText="类型"><ItemTemplate><%# Eval("Leixing").ToString() == "2" ? "主联系人" : "联系人" %></ItemTemplate></asp:TemplateField>
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
        <table width="100%" cellpadding="0" cellspacing="0"><tr><td class="newtd1">采购单</td><td class="newtd1" align="right"></td></tr></table>
        <asp:GridView ID="GridView8" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView8_RowDataBound">
            <Columns>
                <asp:BoundField DataField="Zhuti" HeaderText="采购主题" />
                <asp:BoundField DataField="GysName" HeaderText="供应商" />
                <asp:BoundField DataField="Riqi" HeaderText="采购日期" DataFormatString="{0:yyyy-MM-dd}" HtmlEncode="false" />
                <asp:BoundField DataField="Jine" HeaderText="金额" DataFormatString="{0:N}" HtmlEncode="false" />
                <asp:BoundField DataField="FenleiName" HeaderText="分类" />
                <asp:TemplateField HeaderText="状态"><ItemTemplate><%# Eval("Zhuangtai").ToString().Replace("1", "执行中").Replace("2", "结束").Replace("3", "意外终止") %></ItemTemplate></asp:TemplateField>
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
    </form>
</body>
</html>
