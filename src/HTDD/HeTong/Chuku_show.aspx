<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Chuku_show.aspx.cs" Inherits="mivetia.HTDD.HeTong.Chuku_show" %>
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
                <td class="newtd2" width="20%">标题：</td>
                <td class="newtd2"><asp:Label ID="Biaoti" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">合同：</td>
                <td class="newtd2"><asp:Label ID="HtDdName" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">仓库：</td>
                <td class="newtd2"><asp:Label ID="CkId" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">日期：</td>
                <td class="newtd2"><asp:Label ID="Riqi" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">状态：</td>
                <td class="newtd2"><asp:Label ID="Zhuangtai" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">备注：</td>
                <td class="newtd2"><asp:Label ID="Beizhu" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td colspan="2" class="newtd2" align="center">
                    <asp:Button ID="UpdateData" runat="server" Text="修改" OnClick="UpdateData_Click" />
                    <asp:Button ID="DelData" runat="server" Text="删除" OnClick="DelData_Click" />
                    <input type="button" value="关闭" onclick="window.close()" />
                    <asp:TextBox ID="HtDd" runat="server" Visible="false"></asp:TextBox>
                </td>
            </tr>
        </table>
        <table width="100%" cellpadding="0" cellspacing="0"><tr><td class="newtd1">出库明细</td></tr></table>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView1_RowDataBound">
            <Columns>
                <asp:BoundField DataField="Mingcheng" HeaderText="产品" />
                <asp:BoundField DataField="ShuLiang" HeaderText="数量" />
                <asp:BoundField DataField="Beizhu" HeaderText="备注" />
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
    </form>
</body>
</html>
