<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Xinyong.aspx.cs" Inherits="mivetia.Fenxi.Customer.Xinyong" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>客户信用等级分析</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // 详情：在新窗口中列出该分类的客户
        function openfrom(query) {
            var loc_x = (screen.availWidth - 877) / 2, loc_y = (screen.availHeight - 600) / 2;
            window.open("Customer_list.aspx?tmp=" + Math.random() + "&" + query, "_blank",
                "height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=" + loc_y + ",left=" + loc_x);
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="4" class="newtd1">客户信用等级分析</td></tr>
            <tr>
                <td class="newtd2" width="25%"><div align="center"><b>信用等级</b></div></td>
                <td class="newtd2" width="20%"><div align="center"><b>客户数</b></div></td>
                <td class="newtd2"><b>比例</b></td>
                <td class="newtd2" width="15%"><div align="center"><b>详情</b></div></td>
            </tr>
            <%= ViewState["showlb"] %>
        </table>
        <div class="newtd1">图表数据</div>
        <pre id="chartxml"><%= Server.HtmlEncode("<graph caption='客户信用等级分析' showNames='1' decimalPrecision='2'>" + ViewState["showjg"] + "</graph>") %></pre>
    </form>
</body>
</html>
