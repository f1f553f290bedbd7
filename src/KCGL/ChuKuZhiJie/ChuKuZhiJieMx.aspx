<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ChuKuZhiJieMx.aspx.cs" Inherits="mivetia.KCGL.ChuKuZhiJie.ChuKuZhiJieMx" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>直接出库明细</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // 修改明细的链接用 showModalDialog 打开窗口；浏览器没有它时以普通窗口打开
        if (!window.showModalDialog) {
            window.showModalDialog = function (url) {
                window.open(url, "mxedit", "width=600,height=350,scrollbars=yes");
            };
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
            <tr><td colspan="2" class="newtd1">直接出库明细</td></tr>
            <tr>
                <td class="newtd2" width="15%">出库标题：</td>
                <td class="newtd2"><asp:Label ID="Biaoti" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">库房：</td>
                <td class="newtd2"><asp:Label ID="CkName" runat="server"></asp:Label></td>
            </tr>
            <tr><td colspan="2" class="newtd2"><asp:LinkButton ID="LinkButton1" runat="server">新增明细</asp:LinkButton></td></tr>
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
        <div class="newtd2" align="center"><asp:Button ID="Button2" runat="server" Text="完成" OnClick="Button2_Click" /></div>
    </form>
</body>
</html>
