<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Shouhou4List.aspx.cs" Inherits="mivetia.Fenxi.Shouhou.Shouhou4List" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>客服月度统计</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="4" class="newtd1">客服月度统计</td></tr>
            <tr>
                <td class="newtd2" width="25%"><div align="center"><b>月份</b></div></td>
                <td class="newtd2" width="20%"><div align="center"><b>数量</b></div></td>
                <td class="newtd2"><b>比例</b></td>
                <td class="newtd2" width="15%"><div align="center"><b>详情</b></div></td>
            </tr>
            <%= ViewState["showlb"] %>
        </table>
        <div class="newtd1">图表数据</div>
        <pre id="chartxml"><%= Server.HtmlEncode("<graph caption='客服月度统计' showNames='1' decimalPrecision='2'>" + ViewState["showjg"] + "</graph>") %></pre>
        <div align="center" class="newtd2"><asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" /></div>
    </form>
</body>
</html>