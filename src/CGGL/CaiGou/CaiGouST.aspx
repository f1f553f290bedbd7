<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CaiGouST.aspx.cs" Inherits="mivetia.CGGL.CaiGou.CaiGouST" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>采购单详细</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        function openwin(url, id) {
            window.open(url + id, "_blank", "width=760,height=520,scrollbars=yes,resizable=yes");
            return false;
        }
        function AddJFJH(id) { return openwin("CaiGouMx_add.aspx?id=", id); }
        function AddJFJL(id) { return openwin("../CaiGouJF/CaiGouJF_add.aspx?id=", id); }
        function AddHKJH(id) { return openwin("FuKuanJH_add.aspx?id=", id); }
        function AddHKJL(id) { return openwin("FuKuanJL_add.aspx?id=", id); }
        function AddKPJL(id) { return openwin("KaiPiao_add.aspx?id=", id); }
        function AddCKJL(id) { return openwin("Ruku_add.aspx?id=", id); }
        function ShowJFJH(id) { return openwin("CaiGouMx_show.aspx?id=", id); }
        function JFJH_jl(id) { return openwin("CaiGouMx_jilu.aspx?id=", id); }
        function ShowJFJL(id) { return openwin("CaiGouJF_show.aspx?id=", id); }
        function ShowHKJH(id) { return openwin("FuKuanJH_show1.aspx?id=", id); }
        function HKJH_hk(id) { return openwin("AddFuKuanJL.aspx?id=", id); }
        function ShowHKJL(id) { return openwin("FuKuanJL_show.aspx?id=", id); }
        function HKJL_CP(id) { return openwin("AddFapiao.aspx?id=", id); }
        function ShowKPJL(id) { return openwin("Fapiao_show.aspx?id=", id); }
        function KPJL_HK(id) { return openwin("AddFuKuanJLKP.aspx?id=", id); }
        function ShowCKJL(id) { return openwin("Ruku_show.aspx?id=", id); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="4" class="newtd1">采购单详细信息</td></tr>
            <tr>
                <td class="newtd2" width="15%">采购主题：</td>
                <td class="newtd2" width="35%"><asp:Label ID="Zhuti" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">供应商：</td>
                <td class="newtd2"><asp:Label ID="GysName" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">单号：</td>
                <td class="newtd2" width="35%"><asp:Label ID="Danhao" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">金额：</td>
                <td class="newtd2"><asp:Label ID="Jine" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">采购分类：</td>
                <td class="newtd2" width="35%"><asp:Label ID="Fenlei" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">采购日期：</td>
                <td class="newtd2"><asp:Label ID="Riqi" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">状态：</td>
                <td class="newtd2" width="35%"><asp:Label ID="Zhuangtai" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">附件：</td>
                <td class="newtd2"><asp:Label ID="fujian" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">签约客户方：</td>
                <td class="newtd2" width="35%"><asp:Label ID="QianYueKH" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">签约我方：</td>
                <td class="newtd2"><asp:Label ID="QianYueWF" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">备注：</td>
                <td class="newtd2" colspan="3"><asp:Label ID="Beizhu" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">录入人：</td>
                <td class="newtd2" width="35%"><asp:Label ID="Realname" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">录入时间：</td>
                <td class="newtd2"><asp:Label ID="NowTimes" runat="server"></asp:Label></td>
            </tr>
        </table>
        <table width="100%" cellpadding="0" cellspacing="0"><tr><td class="newtd1">交付计划</td><td class="newtd1" align="right"><asp:LinkButton ID="AddJFJH" runat="server">新增交付计划</asp:LinkButton></td></tr></table>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView1_RowDataBound">
            <Columns>
                <asp:BoundField DataField="CpName" HeaderText="产品" />
                <asp:BoundField DataField="ShijianJh" HeaderText="计划交付时间" DataFormatString="{0:yyyy-MM-dd}" HtmlEncode="false" />
                <asp:BoundField DataField="Danjia" HeaderText="单价" />
                <asp:BoundField DataField="Shuliang" HeaderText="数量" />
                <asp:BoundField DataField="Zongjia" HeaderText="总价" />
                <asp:TemplateField HeaderText="状态"><ItemTemplate><%# Eval("JfJL").ToString().Replace("1", "未交付").Replace("2", "已交付").Replace("3", "不提醒").Replace("4", "意外终止") %></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="ARealname" HeaderText="录入人" />
                <asp:TemplateField HeaderText="操作"><ItemTemplate><asp:LinkButton ID="ChaKan" runat="server" CommandArgument='<%# Eval("id") %>'>查看</asp:LinkButton> <asp:LinkButton ID="JiaoFu" runat="server" CommandArgument='<%# Eval("id") %>'>交付</asp:LinkButton><asp:Label ID="JfJL" runat="server" Text='<%# Eval("JfJL") %>' Visible="false"></asp:Label></ItemTemplate></asp:TemplateField>
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
        <table width="100%" cellpadding="0" cellspacing="0"><tr><td class="newtd1">交付记录</td><td class="newtd1" align="right"><asp:LinkButton ID="AddJFJL" runat="server">新增交付记录</asp:LinkButton></td></tr></table>
        <asp:GridView ID="GridView2" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView2_RowDataBound">
            <Columns>
                <asp:BoundField DataField="CpName" HeaderText="产品" />
                <asp:BoundField DataField="ShijianJh" HeaderText="交付时间" DataFormatString="{0:yyyy-MM-dd}" HtmlEncode="false" />
                <asp:BoundField DataField="Shuliang" HeaderText="数量" />
                <asp:BoundField DataField="Jieshouren" HeaderText="接收人" />
                <asp:BoundField DataField="ARealname" HeaderText="录入人" />
                <asp:TemplateField HeaderText="操作"><ItemTemplate><asp:LinkButton ID="ChaKan" runat="server" CommandArgument='<%# Eval("id") %>'>查看</asp:LinkButton></ItemTemplate></asp:TemplateField>
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
        <table width="100%" cellpadding="0" cellspacing="0"><tr><td class="newtd1">付款计划</td><td class="newtd1" align="right"><asp:LinkButton ID="AddHKJH" runat="server">新增付款计划</asp:LinkButton></td></tr></table>
        <asp:GridView ID="GridView3" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView3_RowDataBound">
            <Columns>
                <asp:BoundField DataField="HuikuanRq" HeaderText="计划付款日期" DataFormatString="{0:yyyy-MM-dd}" HtmlEncode="false" />
                <asp:BoundField DataField="Qici" HeaderText="期次" />
                <asp:BoundField DataField="Jine" HeaderText="金额" />
                <asp:TemplateField HeaderText="状态"><ItemTemplate><%# Eval("Huikuan").ToString().Replace("1", "未付").Replace("2", "已付").Replace("3", "不提醒").Replace("4", "意外终止") %></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="ARealname" HeaderText="录入人" />
                <asp:TemplateField HeaderText="操作"><ItemTemplate><asp:LinkButton ID="ChaKan" runat="server" CommandArgument='<%# Eval("id") %>'>查看</asp:LinkButton> <asp:LinkButton ID="Huikuan" runat="server" CommandArgument='<%# Eval("id") %>'>付款</asp:LinkButton><asp:Label ID="JfJL" runat="server" Text='<%# Eval("Huikuan") %>' Visible="false"></asp:Label></ItemTemplate></asp:TemplateField>
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
        <table width="100%" cellpadding="0" cellspacing="0"><tr><td class="newtd1">付款记录</td><td class="newtd1" align="right"><asp:LinkButton ID="AddHKJL" runat="server">新增付款记录</asp:LinkButton></td></tr></table>
        <asp:GridView ID="GridView4" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView4_RowDataBound">
            <Columns>
                <asp:BoundField DataField="HuikuanRq" HeaderText="付款日期" DataFormatString="{0:yyyy-MM-dd}" HtmlEncode="false" />
                <asp:BoundField DataField="Qici" HeaderText="期次" />
                <asp:BoundField DataField="Jine" HeaderText="金额" />
                <asp:TemplateField HeaderText="已收票"><ItemTemplate><%# Eval("Fapiao").ToString().Replace("1", "否").Replace("2", "是").Replace("3", "无需开票") %></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="ARealname" HeaderText="录入人" />
                <asp:TemplateField HeaderText="操作"><ItemTemplate><asp:LinkButton ID="ChaKan" runat="server" CommandArgument='<%# Eval("id") %>'>查看</asp:LinkButton> <asp:LinkButton ID="JiaoFu" runat="server" CommandArgument='<%# Eval("id") %>'>收票</asp:LinkButton><asp:Label ID="JfJL" runat="server" Text='<%# Eval("Fapiao") %>' Visible="false"></asp:Label></ItemTemplate></asp:TemplateField>
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
        <table width="100%" cellpadding="0" cellspacing="0"><tr><td class="newtd1">收票记录</td><td class="newtd1" align="right"><asp:LinkButton ID="AddKPJL" runat="server">新增收票记录</asp:LinkButton></td></tr></table>
        <asp:GridView ID="GridView5" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView5_RowDataBound">
            <Columns>
                <asp:BoundField DataField="Riqi" HeaderText="开票日期" DataFormatString="{0:yyyy-MM-dd}" HtmlEncode="false" />
                <asp:BoundField DataField="Neirong" HeaderText="发票内容" />
                <asp:BoundField DataField="LeixingName" HeaderText="类型" />
                <asp:BoundField DataField="Jine" HeaderText="金额" />
                <asp:BoundField DataField="Haoma" HeaderText="号码" />
                <asp:TemplateField HeaderText="付款"><ItemTemplate><%# Eval("Huikuan").ToString().Replace("1", "未付款").Replace("2", "已付款") %></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="操作"><ItemTemplate><asp:LinkButton ID="ChaKan" runat="server" CommandArgument='<%# Eval("id") %>'>查看</asp:LinkButton> <asp:LinkButton ID="JiaoFu" runat="server" CommandArgument='<%# Eval("id") %>'>付款</asp:LinkButton><asp:Label ID="JfJL" runat="server" Text='<%# Eval("Huikuan") %>' Visible="false"></asp:Label></ItemTemplate></asp:TemplateField>
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
        <table width="100%" cellpadding="0" cellspacing="0"><tr><td class="newtd1">采购入库</td><td class="newtd1" align="right"><asp:LinkButton ID="AddCKJL" runat="server">新增入库单</asp:LinkButton></td></tr></table>
        <asp:GridView ID="GridView6" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView6_RowDataBound">
            <Columns>
                <asp:BoundField DataField="Biaoti" HeaderText="入库标题" />
                <asp:BoundField DataField="CkName" HeaderText="仓库" />
                <asp:BoundField DataField="Riqi" HeaderText="入库日期" DataFormatString="{0:yyyy-MM-dd}" HtmlEncode="false" />
                <asp:TemplateField HeaderText="状态"><ItemTemplate><%# Eval("Zhuangtai").ToString().Replace("1", "等待库管确认").Replace("2", "已入库").Replace("3", "已撤消") %></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="操作"><ItemTemplate><asp:LinkButton ID="ChaKan" runat="server" CommandArgument='<%# Eval("id") %>'>查看</asp:LinkButton></ItemTemplate></asp:TemplateField>
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
        <div align="center"><asp:Button ID="UpdateData" runat="server" Text="修改" OnClick="UpdateData_Click" /> <asp:Button ID="DelData" runat="server" Text="删除" OnClick="DelData_Click" /> <input type="button" value="关闭" onclick="window.close()" /><asp:TextBox ID="GysId" runat="server" style="display:none"></asp:TextBox><asp:TextBox ID="Number" runat="server" style="display:none"></asp:TextBox></div>
    </form>
</body>
</html>
