<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Ruku_update.aspx.cs" Inherits="mivetia.CGGL.RuKu.Ruku_update" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>修改采购入库</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        function pickdate(box) {
            var d = prompt("请输入日期（yyyy-MM-dd）：", box.value);
            if (d != null) box.value = d;
        }
        function opencg() {
            window.open("/OpenWindows/OpenCaiGouJk.aspx?requeststr=CgId,CgName", "pick", "width=700,height=500,scrollbars=yes");
        }
        function openqx1() {
            var id = /[?&]id=(\d+)/.exec(window.location.search);
            window.open("RuKuMx_add.aspx?keyid=" + (id ? id[1] : ""), "rkmx", "width=600,height=400,scrollbars=yes");
            return false;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="4" class="newtd1">修改采购入库</td></tr>
            <tr>
                <td class="newtd2" width="15%">入库标题：</td>
                <td class="newtd2" width="35%"><asp:TextBox ID="Biaoti" runat="server" CssClass="required" ToolTip="入库标题" Width="200"></asp:TextBox> *</td>
                <td class="newtd2" width="15%">采购单：</td>
                <td class="newtd2"><asp:TextBox ID="CgName" runat="server" CssClass="required" ToolTip="采购单" Width="200" onclick="opencg()"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">仓库：</td>
                <td class="newtd2" width="35%"><asp:DropDownList ID="CkId" runat="server" CssClass="required" ToolTip="仓库"></asp:DropDownList> *</td>
                <td class="newtd2" width="15%">入库日期：</td>
                <td class="newtd2"><asp:TextBox ID="Riqi" runat="server" CssClass="required" ToolTip="入库日期" Width="120" onclick="pickdate(this)"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">备注：</td>
                <td class="newtd2" colspan="3"><asp:TextBox ID="Beizhu" runat="server" TextMode="MultiLine" Rows="4" Columns="60"></asp:TextBox></td>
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
        <div align="center"><asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click" /> <asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" /><asp:TextBox ID="CgId" runat="server" style="display:none"></asp:TextBox></div>
    </form>
</body>
</html>
