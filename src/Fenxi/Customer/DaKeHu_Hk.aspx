<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DaKeHu_Hk.aspx.cs" Inherits="mivetia.Fenxi.Customer.DaKehuHk" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>大客户回款top20</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td class="newtd1">大客户回款top20</td></tr>
        </table>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView1_RowDataBound">
            <Columns>
                <asp:TemplateField HeaderText="客户名称"><ItemTemplate><a href="/Customer/Customer_show.aspx?id=<%# Eval("id") %>" target="_blank"><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("Name"))) %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="ZhuJiJc" HeaderText="简称" />
                <asp:BoundField DataField="allPoint" HeaderText="回款金额" />
                <asp:BoundField DataField="Realname" HeaderText="拥有人" />
                <asp:BoundField DataField="SetTimes" HeaderText="创建时间" DataFormatString="{0:yyyy-MM-dd}" HtmlEncode="false" />
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
        <input type="hidden" id="SortText" runat="server" />
    </form>
</body>
</html>
