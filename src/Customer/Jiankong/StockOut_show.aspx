<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="StockOut_show.aspx.cs" Inherits="mivetia.Customer.Jiankong.BaoGao_show" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>查看客户报告</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">查看客户报告</td></tr>
            <tr><td class="newtd2" width="15%">标题：</td><td class="newtd2"><asp:Label ID="Titles" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2">报告人：</td><td class="newtd2"><asp:Label ID="Realname" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2">类别：</td><td class="newtd2"><asp:Label ID="LeiBie" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2">日期：</td><td class="newtd2"><asp:Label ID="NowTimes" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2">内容：</td><td class="newtd2"><asp:Label ID="Content" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2">批复：</td><td class="newtd2"><asp:Label ID="Label1" runat="server"></asp:Label></td></tr>
            <tr>
                <td class="newtd2">我的批复：</td>
                <td class="newtd2"><asp:TextBox ID="TextBox1" runat="server" CssClass="required" ToolTip="批复" TextMode="MultiLine" Rows="3" Columns="70"></asp:TextBox>
                    <asp:Button ID="Button1" runat="server" Text="批复" OnClick="Button1_Click" OnClientClick="return chknull();" /></td>
            </tr>
            <tr><td colspan="2" class="newtd2" align="center"><asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" /></td></tr>
        </table>
    </form>
</body>
</html>
