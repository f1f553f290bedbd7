<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ChuKu_zhixing.aspx.cs" Inherits="mivetia.KCGL.ChuKu.ChuKu_zhixing" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>执行出库单</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">执行出库单</td></tr>
            <tr>
                <td class="newtd2" width="15%">制单人：</td>
                <td class="newtd2"><asp:Label ID="Realname" runat="server"></asp:Label>（<asp:Label ID="Username" runat="server"></asp:Label>）</td>
            </tr>
            <tr>
                <td class="newtd2">出库单标题：</td>
                <td class="newtd2"><asp:Label ID="Biaoti" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">合同/订单：</td>
                <td class="newtd2"><asp:Label ID="HtDdName" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">库房：</td>
                <td class="newtd2"><asp:Label ID="CkId" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">出库日期：</td>
                <td class="newtd2"><asp:Label ID="Riqi" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">状态：</td>
                <td class="newtd2"><asp:Label ID="Zhuangtai" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">备注：</td>
                <td class="newtd2"><asp:Label ID="Beizhu" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td colspan="2" class="newtd2" align="center">
                    <asp:TextBox ID="Kufangmc" runat="server" style="display:none"></asp:TextBox>
                    <asp:Button ID="Button1" runat="server" Text="确认出库" OnClick="Button1_Click" OnClientClick="return confirm('确认此出库单的产品已出库吗？');" />
                    <asp:Button ID="Button4" runat="server" Text="返回" OnClick="Button4_Click" />
                </td>
            </tr>
        </table>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView1_RowDataBound">
            <Columns>
                <asp:TemplateField HeaderText="产品">
                    <ItemTemplate>
                        <%# HttpUtility.HtmlEncode(Eval("Mingcheng").ToString()) %>
                        <asp:Label ID="Lid" runat="server" Text='<%# Eval("CpId") %>' Visible="false"></asp:Label>
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="ShuLiang" HeaderText="出库数量" />
                <asp:TemplateField HeaderText="当前库存">
                    <ItemTemplate><asp:Label ID="Label1" runat="server"></asp:Label></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="出库后库存">
                    <ItemTemplate><asp:Label ID="Label2" runat="server"></asp:Label></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="Beizhu" HeaderText="备注" />
            </Columns>
            <EmptyDataTemplate>没有明细</EmptyDataTemplate>
        </asp:GridView>
    </form>
</body>
</html>
