<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="mivetia.KCGL.Chishihua.Chushi" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>期初库存</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="1" class="newtd1">期初库存（库存初始化）</td></tr>
        </table>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView1_RowDataBound" AllowPaging="True" PageSize="15" AllowSorting="True" PagerSettings-Visible="false" OnSorting="GridView1_Sorting" OnRowCommand="GridView1_RowCommand">
            <Columns>
                <asp:BoundField DataField="Name" HeaderText="库房名称" SortExpression="Name" />
                <asp:BoundField DataField="KcRealname" HeaderText="库管员" SortExpression="KcRealname" />
                <asp:TemplateField HeaderText="库存">
                    <ItemTemplate>
                        <asp:Label ID="Lid" runat="server" Text='<%# Eval("id") %>' Visible="false"></asp:Label>
                        <asp:Label ID="Label1" runat="server"></asp:Label>
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="操作">
                    <ItemTemplate>
                        <a href='ChushiDr.aspx?id=<%# Eval("id") %>'>导入期初库存</a>
                        <asp:LinkButton ID="QingLing" runat="server" CommandName="QingLing" CommandArgument='<%# Eval("id") %>'>清零</asp:LinkButton>
                        <asp:LinkButton ID="QingKong" runat="server" CommandName="QingKong" CommandArgument='<%# Eval("id") %>'>清空</asp:LinkButton>
                    </ItemTemplate>
                </asp:TemplateField>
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
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
