<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="RuKu_zhixing.aspx.cs" Inherits="mivetia.KCGL.RuKu.RuKu_zhixing" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>执行入库单</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">执行入库单</td></tr>
            <tr>
                <td class="newtd2" width="15%">入库单标题：</td>
                <td class="newtd2"><asp:Label ID="Biaoti" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">采购单：</td>
                <td class="newtd2"><asp:Label ID="CgName" runat="server"></asp:Label><asp:TextBox ID="CgId" runat="server" Visible="false"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">库房：</td>
                <td class="newtd2"><asp:Label ID="CkId" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">入库日期：</td>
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
                        <asp:Button ID="Button1" runat="server" Text="确认入库" OnClick="Button1_Click" />
                        <asp:Button ID="Button4" runat="server" Text="返回" OnClick="Button4_Click" />
                    </td>
                </tr>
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
