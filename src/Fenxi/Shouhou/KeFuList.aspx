<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="KeFuList.aspx.cs" Inherits="mivetia.Fenxi.Shouhou.KeFuList" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>客户服务</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td class="newtd1"><%= ViewState["Title"] %>客户服务</td></tr>
        </table>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView1_RowDataBound" AllowPaging="True" PageSize="15" PagerSettings-Visible="false" AllowSorting="True" OnSorting="GridView1_Sorting">
            <Columns>
                <asp:TemplateField HeaderText="主题" SortExpression="A.Zhuti"><ItemTemplate><a href="KeFu_show.aspx?id=<%# Eval("id") %>" target="_blank"><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("Zhuti"))) %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="KhName" HeaderText="客户" SortExpression="C.ZhuJiJc" />
                <asp:BoundField DataField="FenleiName" HeaderText="类型" SortExpression="B.Name" />
                <asp:BoundField DataField="FangshiName" HeaderText="方式" SortExpression="D.Name" />
                <asp:BoundField DataField="KaishiSj" HeaderText="开始时间" SortExpression="A.KaishiSj" />
                <asp:BoundField DataField="Zhixingren" HeaderText="执行人" SortExpression="A.Zhixingren" />
                <asp:TemplateField HeaderText="状态" SortExpression="A.Zhuangtai"><ItemTemplate><%# Convert.ToString(Eval("Zhuangtai")) == "1" ? "无需处理" : Convert.ToString(Eval("Zhuangtai")) == "2" ? "未处理" : Convert.ToString(Eval("Zhuangtai")) == "3" ? "处理中" : Convert.ToString(Eval("Zhuangtai")) == "4" ? "处理完成" : Convert.ToString(Eval("Zhuangtai")) %></ItemTemplate></asp:TemplateField>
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
