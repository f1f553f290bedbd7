<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="HetongList.aspx.cs" Inherits="mivetia.Fenxi.Hetong.HetongList" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>合同订单</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td class="newtd1"><%= ViewState["Title"] %>合同订单</td></tr>
            <tr><td class="newtd2">金额合计：<asp:Label ID="AllMoney" runat="server"></asp:Label>　合同数合计：<asp:Label ID="zonghe" runat="server"></asp:Label>　赠品合计：<asp:Label ID="zongz" runat="server"></asp:Label>　已回款合计：<asp:Label ID="ALLHkjine" runat="server"></asp:Label></td></tr>
        </table>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView1_RowDataBound" AllowPaging="True" PageSize="15" PagerSettings-Visible="false" AllowSorting="True" OnSorting="GridView1_Sorting">
            <Columns>
                <asp:TemplateField HeaderText="主题" SortExpression="A.Zhuti"><ItemTemplate><a href="/PublicPage/HeTong_show.aspx?id=<%# Eval("id") %>" target="_blank"><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("Zhuti"))) %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="KhName" HeaderText="客户" SortExpression="C.ZhuJiJc" />
                <asp:BoundField DataField="FenleiName" HeaderText="分类" SortExpression="B.Name" />
                <asp:BoundField DataField="KaishiRi" HeaderText="开始日期" SortExpression="A.KaishiRi" DataFormatString="{0:yyyy-MM-dd}" HtmlEncode="false" />
                <asp:BoundField DataField="Jine" HeaderText="金额" SortExpression="A.Jine" />
                <asp:TemplateField HeaderText="已回款"><ItemTemplate><asp:Label ID="Lid" runat="server" Text='<%# Eval("id") %>' Visible="false"></asp:Label><asp:Label ID="Label2" runat="server"></asp:Label></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="状态" SortExpression="A.Zhuangtai"><ItemTemplate><%# Convert.ToString(Eval("Zhuangtai")) == "1" ? "执行中" : Convert.ToString(Eval("Zhuangtai")) == "2" ? "结束" : Convert.ToString(Eval("Zhuangtai")) == "3" ? "意外终止" : Convert.ToString(Eval("Zhuangtai")) %></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="Realname" HeaderText="负责人" SortExpression="C.Realname" />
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
