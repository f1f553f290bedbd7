<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Hetongzong.aspx.cs" Inherits="mivetia.Fenxi.Hetong.Hetongzong" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>合同汇总（按店铺）</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td class="newtd1">合同汇总（按店铺）</td></tr>
            <tr><td class="newtd2">开始日期：<asp:TextBox ID="Starttime" runat="server" OnTextChanged="Starttime_TextChanged"></asp:TextBox>
                结束日期：<asp:TextBox ID="Endtime" runat="server"></asp:TextBox>
                省份：<asp:DropDownList ID="DropShengfen" runat="server"></asp:DropDownList>
                <asp:Button ID="Button1" runat="server" Text="查询" OnClick="Button1_Click" /></td></tr>
        </table>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView1_RowDataBound" AllowSorting="True" OnSorting="GridView1_Sorting">
            <Columns>
                <asp:TemplateField HeaderText="序号"><ItemTemplate></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="Name" HeaderText="店铺" />
                <asp:BoundField DataField="jie" HeaderText="金额" />
                <asp:BoundField DataField="heshu" HeaderText="合同数" />
                <asp:BoundField DataField="zengp" HeaderText="赠品数" />
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
    </form>
</body>
</html>
