<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="RenXx.aspx.cs" Inherits="mivetia.PublicPage.RenXx" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>人员业绩</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr>
                <td class="newtd1">人员业绩</td>
                <td class="newtd1" align="right">
                    开始日期从<asp:TextBox ID="TextBox1" runat="server" Width="90"></asp:TextBox>
                    到<asp:TextBox ID="TextBox2" runat="server" Width="90"></asp:TextBox>
                    <asp:Button ID="Button1" runat="server" Text="查询" OnClick="Button1_Click" />
                </td>
            </tr>
        </table>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="15" Width="100%"
            OnRowDataBound="GridView1_RowDataBound" OnSelectedIndexChanged="GridView1_SelectedIndexChanged" OnPageIndexChanging="GridView1_PageIndexChanging">
            <Columns>
                <asp:BoundField DataField="Id" HeaderText="序号" />
                <asp:BoundField DataField="Name" HeaderText="客户" />
                <asp:BoundField DataField="Dianhua" HeaderText="电话" />
                <asp:BoundField DataField="Sex" HeaderText="性别" />
                <asp:BoundField DataField="Jine" HeaderText="金额" />
                <asp:BoundField DataField="Shuliang" HeaderText="数量" />
                <asp:BoundField DataField="Zengpin" HeaderText="赠品" DataFormatString="{0:0}" />
                <asp:BoundField DataField="Value" HeaderText="主题" />
                <asp:BoundField DataField="Kaishi" HeaderText="开始日期" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundField DataField="Jieshu" HeaderText="结束日期" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundField DataField="Didian" HeaderText="地点" />
                <asp:BoundField DataField="Yisheng" HeaderText="经办人" />
                <asp:BoundField DataField="Luru" HeaderText="录入时间" />
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr>
                <td class="newtd2">
                    合计：数量<asp:Label ID="Zshuliang" runat="server"></asp:Label>
                    赠品<asp:Label ID="Zzengpin" runat="server"></asp:Label>
                    金额<asp:Label ID="Zjine" runat="server"></asp:Label>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
