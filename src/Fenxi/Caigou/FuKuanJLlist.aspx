<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="qp_caigou_fukuanjllist.aspx.cs" Inherits="mivetia.Fenxi.Caigou.FuKuanJLlist" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>付款记录</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td class="newtd1"><%= ViewState["Title"] %>付款记录</td></tr>
            <tr><td class="newtd2">金额合计：<asp:Label ID="AllMoney" runat="server"></asp:Label></td></tr>
        </table>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView1_RowDataBound" AllowPaging="True" PageSize="15" PagerSettings-Visible="false" AllowSorting="True" OnSorting="GridView1_Sorting">
            <Columns>
                <asp:TemplateField HeaderText="采购单" SortExpression="D.Zhuti"><ItemTemplate><a href="FuKuanJL_show.aspx?id=<%# Eval("id") %>" target="_blank"><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("CgName"))) %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="GysName" HeaderText="供应商" SortExpression="C.ZhuJi" />
                <asp:BoundField DataField="HuikuanRq" HeaderText="付款日期" SortExpression="A.HuikuanRq" DataFormatString="{0:yyyy-MM-dd}" HtmlEncode="false" />
                <asp:BoundField DataField="Qici" HeaderText="期次" SortExpression="A.Qici" />
                <asp:BoundField DataField="Jine" HeaderText="金额" SortExpression="A.Jine" />
                <asp:TemplateField HeaderText="已收票" SortExpression="A.Fapiao"><ItemTemplate><%# Convert.ToString(Eval("Fapiao")) == "1" ? "否" : Convert.ToString(Eval("Fapiao")) == "2" ? "是" : Convert.ToString(Eval("Fapiao")) == "3" ? "无需开票" : Convert.ToString(Eval("Fapiao")) %></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="Realname" HeaderText="负责人" SortExpression="D.Realname" />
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
