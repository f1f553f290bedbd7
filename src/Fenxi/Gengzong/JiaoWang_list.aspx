<%@ Page Language="C#" AutoEventWireup="true" Inherits="welvoto.menu.JiaoWang_list" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>交往记录</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td class="newtd1"><%= ViewState["Title"] %>交往记录</td></tr>
        </table>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="15" AllowSorting="True"
            Width="100%" PagerSettings-Visible="false" OnRowDataBound="GridView1_RowDataBound" OnSorting="GridView1_Sorting">
            <Columns>
                <asp:HyperLinkField DataTextField="Zhuti" HeaderText="主题" DataNavigateUrlFields="id" DataNavigateUrlFormatString="/KHGZ/JiaoWang/JiaoWang_show.aspx?id={0}" SortExpression="A.Zhuti" />
                <asp:BoundField DataField="KhName" HeaderText="客户" SortExpression="C.ZhuJiJc" />
                <asp:BoundField DataField="Lxr" HeaderText="联系人" SortExpression="A.Lxr" />
                <asp:BoundField DataField="Shijian" HeaderText="时间" SortExpression="A.Shijian" DataFormatString="{0:yyyy-MM-dd}" HtmlEncode="false" />
                <asp:BoundField DataField="CyName" HeaderText="参与人" />
                <asp:BoundField DataField="ARealname" HeaderText="记录人" SortExpression="A.Realname" />
                <asp:BoundField DataField="Realname" HeaderText="客户负责人" SortExpression="C.Realname" />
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
                    <asp:Button ID="Button2" runat="server" Text="重置" OnClick="Button2_Click" />
                    <asp:Button ID="SearchData" runat="server" Text="刷新" OnClick="SearchData_Click" />
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
