<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="KucunList.aspx.cs" Inherits="mivetia.Fenxi.Kucun.KucunList" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>库存流水帐</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td class="newtd1"><%= ViewState["Title"] %>库存流水帐</td></tr>
            <tr><td class="newtd2">入库合计：<asp:Label ID="AllMoney" runat="server"></asp:Label>　出库合计：<asp:Label ID="CKAllMoney" runat="server"></asp:Label></td></tr>
        </table>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView1_RowDataBound" AllowPaging="True" PageSize="15" PagerSettings-Visible="false" AllowSorting="True" OnSorting="GridView1_Sorting">
            <Columns>
                <asp:BoundField DataField="CpName" HeaderText="产品" SortExpression="B.Mingcheng" />
                <asp:BoundField DataField="CkName" HeaderText="库房" SortExpression="C.Name" />
                <asp:BoundField DataField="LeixingName" HeaderText="类型" SortExpression="D.Name" />
                <asp:BoundField DataField="RkShuliang" HeaderText="入库数量" SortExpression="A.RkShuliang" />
                <asp:BoundField DataField="CkShuliang" HeaderText="出库数量" SortExpression="A.CkShuliang" />
                <asp:BoundField DataField="Riqi" HeaderText="日期" SortExpression="A.Riqi" DataFormatString="{0:yyyy-MM-dd}" HtmlEncode="false" />
                <asp:BoundField DataField="Realname" HeaderText="经手人" SortExpression="A.Realname" />
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr>
                <td class="newtd2">
                    共<asp:Label ID="CountsLabel" runat="server"></asp:Label>条记录
                    第<asp:Label ID="CurrentlyPageLabel" runat="server"></asp:Label>/<asp:Label ID="AllPageLabel" runat="server"></asp:Label>页
                    <asp:LinkButton ID="btnFirst" runat="server" OnClick="PagerButtonClick">首页</asp:LinkButton>
                    <asp:LinkButton ID="btnPrev" runat="server" OnClick="PagerButtonClick">上一页</asp:LinkButton>
                    <asp:LinkButton ID="btnNext" runat="server" OnClick="PagerButtonClick">下一页</asp:LinkButton>
                    <asp:LinkButton ID="btnLast" runat="server" OnClick="PagerButtonClick">尾页</asp:LinkButton>
                    转到<asp:TextBox ID="GoPage" runat="server" Width="30"></asp:TextBox>页
                    <asp:Button ID="Button1" runat="server" Text="跳转" OnClick="Button1_Click1" />
                    <input type="hidden" id="SortText" runat="server" />
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
