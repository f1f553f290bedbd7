<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="RuKuMx.aspx.cs" Inherits="mivetia.CGGL.CaiGou.RuKuMx" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>入库明细</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        function openqx1() {
            var id = /[?&]id=(\d+)/.exec(window.location.search);
            window.open("../RuKu/RuKuMx_add.aspx?keyid=" + (id ? id[1] : ""), "rkmx", "width=600,height=400,scrollbars=yes");
            return false;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="4" class="newtd1">入库明细</td></tr>
            <tr>
                <td class="newtd2" width="15%">入库标题：</td>
                <td class="newtd2" width="35%"><asp:Label ID="Biaoti" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">仓库：</td>
                <td class="newtd2"><asp:Label ID="CkName" runat="server"></asp:Label></td>
            </tr>
        </table>
        <table width="100%" cellpadding="0" cellspacing="0"><tr><td class="newtd1">入库产品</td><td class="newtd1" align="right"><asp:LinkButton ID="LinkButton1" runat="server">新增明细</asp:LinkButton> <a href="javascript:window.location.reload()">刷新</a></td></tr></table>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView1_RowDataBound" OnRowCommand="GridView1_RowCommand">
            <Columns>
                <asp:BoundField DataField="Mingcheng" HeaderText="产品" />
                <asp:BoundField DataField="ShuLiang" HeaderText="数量" />
                <asp:BoundField DataField="Beizhu" HeaderText="备注" />
                <asp:TemplateField HeaderText="操作"><ItemTemplate><asp:LinkButton ID="XiuGai" runat="server" CommandArgument='<%# Eval("id") %>'>修改</asp:LinkButton> <asp:LinkButton ID="ShanChu" runat="server" CommandName="ShanChu" CommandArgument='<%# Eval("id") %>'>删除</asp:LinkButton></ItemTemplate></asp:TemplateField>
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
        <div align="center"><input type="button" value="关闭" onclick="window.close()" /></div>
    </form>
</body>
</html>
