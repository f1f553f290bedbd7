<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="YiShou_show.aspx.cs" Inherits="mivetia.Caiwu.YiShou.YiShou_show" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>查看回款记录</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">查看回款记录</td></tr>
            <tr>
                <td class="newtd2" width="15%">合同：</td>
                <td class="newtd2"><asp:Label ID="HtDdName" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">回款日期：</td>
                <td class="newtd2"><asp:Label ID="HuikuanRq" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">期次：</td>
                <td class="newtd2"><asp:Label ID="Qici" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">金额：</td>
                <td class="newtd2"><asp:Label ID="Jine" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">已开票：</td>
                <td class="newtd2"><asp:Label ID="Fapiao" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">付款方式：</td>
                <td class="newtd2"><asp:Label ID="Fangshi" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">付款分类：</td>
                <td class="newtd2"><asp:Label ID="Fenlei" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">外部备注：</td>
                <td class="newtd2"><asp:Label ID="WbBeizhu" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">备注：</td>
                <td class="newtd2"><asp:Label ID="Beizhu" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td colspan="2" class="newtd2" align="center">
                    <input type="button" value="返回" onclick="window.location.href='YiShou.aspx'" />
                    <asp:TextBox ID="HtDd" runat="server" Visible="false"></asp:TextBox>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
