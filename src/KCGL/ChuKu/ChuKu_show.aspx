<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ChuKu_show.aspx.cs" Inherits="mivetia.KCGL.ChuKu.ChuKu_show" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>查看出库单</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">查看出库单</td></tr>
            <tr>
                <td class="newtd2" width="15%">出库单标题：</td>
                <td class="newtd2"><asp:Label ID="Biaoti" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">合同/订单：</td>
                <td class="newtd2"><asp:Label ID="HtDdName" runat="server"></asp:Label><asp:TextBox ID="HtDd" runat="server" Visible="false"></asp:TextBox></td>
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
            <tr><td colspan="2" class="newtd2" align="center"><input type="button" value="返回" onclick="history.back()" /></td></tr>
        </table>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView1_RowDataBound">
            <Columns>
                <asp:BoundField DataField="Mingcheng" HeaderText="产品" />
                <asp:BoundField DataField="ShuLiang" HeaderText="数量" />
                <asp:BoundField DataField="Beizhu" HeaderText="备注" />
            </Columns>
            <EmptyDataTemplate>没有明细</EmptyDataTemplate>
        </asp:GridView>
    </form>
</body>
</html>
