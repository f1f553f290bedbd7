<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Pandian_lsz.aspx.cs" Inherits="mivetia.KCGL.Pandian.Pandian_lsz" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>库存盘点（流水帐）</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">库存盘点（流水帐）</td></tr>
            <tr>
                <td class="newtd2" width="15%">盘点标题：</td>
                <td class="newtd2"><asp:Label ID="Biaoti" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">库房：</td>
                <td class="newtd2"><asp:Label ID="CkId" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">盘点日期：</td>
                <td class="newtd2"><asp:Label ID="Riqi" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">状态：</td>
                <td class="newtd2"><asp:Label ID="Zhuangtai" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">备注：</td>
                <td class="newtd2"><asp:Label ID="Beizhu" runat="server"></asp:Label><asp:TextBox ID="CpId" runat="server" Visible="false"></asp:TextBox></td>
            </tr>
        </table>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView1_RowDataBound">
            <Columns>
                <asp:BoundField DataField="Mingcheng" HeaderText="产品" />
                <asp:BoundField DataField="Kucun" HeaderText="账面库存" />
                <asp:BoundField DataField="Shiji" HeaderText="实盘数量" />
                <asp:BoundField DataField="Chayi" HeaderText="差异" />
                <asp:BoundField DataField="Beizhu" HeaderText="备注" />
            </Columns>
            <EmptyDataTemplate>没有盘点明细</EmptyDataTemplate>
        </asp:GridView>
    </form>
</body>
</html>
