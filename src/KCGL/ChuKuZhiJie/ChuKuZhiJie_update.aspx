<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ChuKuZhiJie_update.aspx.cs" Inherits="mivetia.KCGL.ChuKuZhiJie.ChuKuZhiJie_update" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>修改直接出库</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // 修改明细的链接用 showModalDialog 打开窗口；浏览器没有它时以普通窗口打开
        if (!window.showModalDialog) {
            window.showModalDialog = function (url) {
                window.open(url, "mxedit", "width=600,height=350,scrollbars=yes");
            };
        }
        // 日期框只读：日期以 yyyy-MM-dd 输入。
        function pickdate(box) {
            var d = prompt("请输入日期（yyyy-MM-dd）：", box.value);
            if (d != null) box.value = d;
        }
        // 产品在产品选择窗口中选取，选中的产品 id 与名称填入 idBox 与 nameBox。
        function pickcp(idBox, nameBox) {
            window.open("/OpenWindows/OpenChangPin.aspx?requeststr=" + idBox + "," + nameBox,
                "changpin", "width=700,height=500,scrollbars=yes");
        }
        // 新增一条明细：在弹出窗口中填写，提交后刷新本页
        function openqx1() {
            window.open("ChuKuZhiJieMx_add.aspx?keyid=<%= HttpUtility.UrlEncode(Request.QueryString["id"] ?? "") %>", "mx", "width=600,height=300,scrollbars=yes");
            return false;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">修改直接出库</td></tr>
            <tr>
                <td class="newtd2" width="15%">出库标题：</td>
                <td class="newtd2"><asp:TextBox ID="Biaoti" runat="server" CssClass="required" ToolTip="出库标题" Width="300"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2">出库类型：</td>
                <td class="newtd2"><asp:DropDownList ID="Leixing" runat="server" CssClass="required" ToolTip="出库类型"></asp:DropDownList> *</td>
            </tr>
            <tr>
                <td class="newtd2">库房：</td>
                <td class="newtd2"><asp:DropDownList ID="CkId" runat="server" CssClass="required" ToolTip="库房"></asp:DropDownList> *</td>
            </tr>
            <tr>
                <td class="newtd2">出库日期：</td>
                <td class="newtd2"><asp:TextBox ID="Riqi" runat="server" CssClass="required" ToolTip="出库日期" Width="120" onclick="pickdate(this)"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2">备注：</td>
                <td class="newtd2"><asp:TextBox ID="Beizhu" runat="server" TextMode="MultiLine" Rows="4" Columns="60"></asp:TextBox><asp:TextBox ID="CpId" runat="server" style="display:none"></asp:TextBox></td>
            </tr>
            <tr><td colspan="2" class="newtd2"><asp:LinkButton ID="LinkButton1" runat="server">新增明细</asp:LinkButton></td></tr>
            <tr>
                <td colspan="2" class="newtd2" align="center">
                    <asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click" />
                    <asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" />
                </td>
            </tr>
        </table>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView1_RowDataBound" OnRowCommand="GridView1_RowCommand">
            <Columns>
                <asp:BoundField DataField="Mingcheng" HeaderText="产品" />
                <asp:BoundField DataField="ShuLiang" HeaderText="出库数量" />
                <asp:BoundField DataField="Beizhu" HeaderText="备注" />
                <asp:TemplateField HeaderText="操作">
                    <ItemTemplate>
                        <asp:LinkButton ID="XiuGai" runat="server" CommandArgument='<%# Eval("id") %>'>修改</asp:LinkButton>
                        <asp:LinkButton ID="ShanChu" runat="server" CommandName="ShanChu" CommandArgument='<%# Eval("id") %>'>删除</asp:LinkButton>
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
            <EmptyDataTemplate>没有明细</EmptyDataTemplate>
        </asp:GridView>
    </form>
</body>
</html>
