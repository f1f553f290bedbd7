<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ScHuodong_show.aspx.cs" Inherits="mivetia.ShiChang.YinShuaPin.ScHuodong_show" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>查看印刷品领用</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">查看印刷品领用</td></tr>
            <tr>
                <td class="newtd2" width="15%">印刷品：</td>
                <td class="newtd2"><asp:Label ID="YinShuaID" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">领用人：</td>
                <td class="newtd2"><asp:Label ID="LingYong" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">领用时间：</td>
                <td class="newtd2"><asp:Label ID="Shijian" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">数量：</td>
                <td class="newtd2"><asp:Label ID="Shuliang" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">用途：</td>
                <td class="newtd2"><asp:Label ID="Yongyu" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td colspan="2" class="newtd2" align="center">
                    <input type="button" value="返回" onclick="window.location.href='YinShuaPinLy.aspx'" />
                    <asp:TextBox ID="Shuliangs" runat="server" Visible="false"></asp:TextBox>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
