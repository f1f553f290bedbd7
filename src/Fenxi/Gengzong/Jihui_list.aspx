<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Jihui_list.aspx.cs" Inherits="mivetia.Fenxi.Gengzong.Jihui_list" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>销售机会</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td class="newtd1"><%= ViewState["Title"] %>销售机会</td></tr>
        </table>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView1_RowDataBound" AllowPaging="True" PageSize="15" PagerSettings-Visible="false" AllowSorting="True" OnSorting="GridView1_Sorting">
            <Columns>
                <asp:TemplateField HeaderText="主题" SortExpression="A.Zhuti"><ItemTemplate><a href="/PublicPage/JiHui_show.aspx?id=<%# Eval("id") %>" target="_blank"><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("Zhuti"))) %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="KhName" HeaderText="客户" SortExpression="C.ZhuJiJc" />
                <asp:BoundField DataField="QdRiqi" HeaderText="预计签单日期" SortExpression="A.QdRiqi" DataFormatString="{0:yyyy-MM-dd}" HtmlEncode="false" />
                <asp:TemplateField HeaderText="可能性" SortExpression="A.Keneng"><ItemTemplate><%# Eval("Keneng") %>0%</ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="JieduanName" HeaderText="阶段" SortExpression="B.Name" />
                <asp:BoundField DataField="JdTl" HeaderText="阶段停留(天)" />
                <asp:TemplateField HeaderText="状态" SortExpression="A.Zhuangtai"><ItemTemplate><%# Convert.ToString(Eval("Zhuangtai")) == "1" ? "跟踪" : Convert.ToString(Eval("Zhuangtai")) == "2" ? "成功" : Convert.ToString(Eval("Zhuangtai")) == "3" ? "失败" : Convert.ToString(Eval("Zhuangtai")) == "4" ? "搁置" : Convert.ToString(Eval("Zhuangtai")) == "5" ? "失效" : Convert.ToString(Eval("Zhuangtai")) %></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="Realname" HeaderText="客户拥有人" SortExpression="C.Realname" />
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
