<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TousuList.aspx.cs" Inherits="mivetia.Fenxi.Shouhou.TousuList" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>客户投诉</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td class="newtd1"><%= ViewState["Title"] %>客户投诉</td></tr>
        </table>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView1_RowDataBound" AllowPaging="True" PageSize="15" PagerSettings-Visible="false" AllowSorting="True" OnSorting="GridView1_Sorting">
            <Columns>
                <asp:TemplateField HeaderText="主题" SortExpression="A.Zhuti"><ItemTemplate><a href="/PublicPage/TouSu_show1.aspx?id=<%# Eval("id") %>" target="_blank"><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("Zhuti"))) %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="KhName" HeaderText="客户" SortExpression="C.ZhuJiJc" />
                <asp:BoundField DataField="FenleiName" HeaderText="分类" SortExpression="B.Name" />
                <asp:BoundField DataField="Shijian" HeaderText="投诉时间" SortExpression="A.Shijian" />
                <asp:BoundField DataField="Toushuren" HeaderText="投诉人" SortExpression="A.Toushuren" />
                <asp:BoundField DataField="Realname" HeaderText="录入人" SortExpression="A.Realname" />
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
