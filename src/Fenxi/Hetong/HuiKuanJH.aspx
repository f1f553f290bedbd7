<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="HuiKuanJH.aspx.cs" Inherits="mivetia.Fenxi.Hetong.HuiKuanJH" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>回款计划</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td class="newtd1"><%= ViewState["Title"] %>回款计划</td></tr>
            <tr><td class="newtd2">金额合计：<asp:Label ID="AllMoney" runat="server"></asp:Label></td></tr>
        </table>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView1_RowDataBound" AllowPaging="True" PageSize="15" PagerSettings-Visible="false" AllowSorting="True" OnSorting="GridView1_Sorting">
            <Columns>
                <asp:TemplateField HeaderText="合同" SortExpression="D.Zhuti"><ItemTemplate><a href="HuiKuanJH_show.aspx?id=<%# Eval("id") %>" target="_blank"><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("HtDdName"))) %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="KhName" HeaderText="客户" SortExpression="C.ZhuJiJc" />
                <asp:BoundField DataField="HuikuanRq" HeaderText="计划回款日期" SortExpression="A.HuikuanRq" DataFormatString="{0:yyyy-MM-dd}" HtmlEncode="false" />
                <asp:BoundField DataField="Qici" HeaderText="期次" SortExpression="A.Qici" />
                <asp:BoundField DataField="Jine" HeaderText="金额" SortExpression="A.Jine" />
                <asp:TemplateField HeaderText="状态" SortExpression="A.Huikuan"><ItemTemplate><%# Convert.ToString(Eval("Huikuan")) == "1" ? "未回" : Convert.ToString(Eval("Huikuan")) == "2" ? "已回" : Convert.ToString(Eval("Huikuan")) == "3" ? "不提醒" : Convert.ToString(Eval("Huikuan")) == "4" ? "意外终止" : Convert.ToString(Eval("Huikuan")) %></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="Realname" HeaderText="负责人" SortExpression="C.Realname" />
                <asp:BoundField DataField="ARealname" HeaderText="录入人" SortExpression="A.Realname" />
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
