<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Chuku_update.aspx.cs" Inherits="mivetia.HTDD.HeTong.Chuku_update" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>修改出库单</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // 日期框只读：按 yyyy-MM-dd 输入日期
        function pickdate(box) {
            var d = prompt("请输入日期（yyyy-MM-dd）：", box.value);
            if (d != null) box.value = d;
        }
        function openqx1() {
            window.open("/HTDD/Chuku/ChuKuMx_add.aspx?keyid=<%= HttpUtility.UrlEncode(Convert.ToString(ViewState["id"])) %>&CkId=<%= HttpUtility.UrlEncode(Convert.ToString(ViewState["CkId"])) %>", "ckmx", "width=650,height=400,scrollbars=yes");
            return false;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">修改出库单</td></tr>
            <tr>
                <td class="newtd2" width="20%">标题：</td>
                <td class="newtd2"><asp:TextBox ID="Biaoti" runat="server" CssClass="required" ToolTip="标题" Width="250"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">合同：</td>
                <td class="newtd2"><asp:Label ID="HtDdName" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">仓库：</td>
                <td class="newtd2"><asp:DropDownList ID="CkId" runat="server" CssClass="required" ToolTip="仓库"></asp:DropDownList> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">日期：</td>
                <td class="newtd2"><asp:TextBox ID="Riqi" runat="server" CssClass="required" ToolTip="日期" Width="120" onclick="pickdate(this)"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">备注：</td>
                <td class="newtd2"><asp:TextBox ID="Beizhu" runat="server" TextMode="MultiLine" Rows="4" Columns="70"></asp:TextBox></td>
            </tr>
            <tr>
                <td colspan="2" class="newtd2" align="center">
                    <asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click" />
                    <input type="button" value="关闭" onclick="window.close()" />
                    <asp:TextBox ID="HtDd" runat="server" Visible="false"></asp:TextBox>
                </td>
            </tr>
        </table>
        <table width="100%" cellpadding="0" cellspacing="0"><tr><td class="newtd1">出库明细　<asp:LinkButton ID="LinkButton1" runat="server">添加明细</asp:LinkButton></td></tr></table>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView1_RowDataBound" OnRowCommand="GridView1_RowCommand">
            <Columns>
                <asp:BoundField DataField="Mingcheng" HeaderText="产品" />
                <asp:BoundField DataField="ShuLiang" HeaderText="数量" />
                <asp:BoundField DataField="Beizhu" HeaderText="备注" />
                <asp:TemplateField HeaderText="操作">
                    <ItemTemplate><asp:LinkButton ID="XiuGai" runat="server" CommandArgument='<%# Eval("id") %>'>修改</asp:LinkButton> <asp:LinkButton ID="ShanChu" runat="server" CommandName="ShanChu" CommandArgument='<%# Eval("id") %>'>删除</asp:LinkButton></ItemTemplate>
                </asp:TemplateField>
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
    </form>
</body>
</html>
