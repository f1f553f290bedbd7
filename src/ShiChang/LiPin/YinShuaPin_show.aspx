<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="YinShuaPin_show.aspx.cs" Inherits="mivetia.ShiChang.LiPin.YinShuaPin_show" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>查看礼品</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">查看礼品</td></tr>
            <tr>
                <td class="newtd2" width="15%">名称：</td>
                <td class="newtd2"><asp:Label ID="Mingcheng" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">单价：</td>
                <td class="newtd2"><asp:Label ID="DanJia" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">数量：</td>
                <td class="newtd2"><asp:Label ID="ShuLiang" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">库存：</td>
                <td class="newtd2"><asp:Label ID="Kucun" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">总价：</td>
                <td class="newtd2"><asp:Label ID="Zongjia" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">描述：</td>
                <td class="newtd2"><asp:Label ID="Miaoshu" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">厂商：</td>
                <td class="newtd2"><asp:Label ID="ChangShang" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">接洽人：</td>
                <td class="newtd2"><asp:Label ID="JieQiaRen" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">联系方式：</td>
                <td class="newtd2"><asp:Label ID="LianXi" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td colspan="2" class="newtd2" align="center">
                    <input type="button" value="返回" onclick="window.location.href='LiPin.aspx'" />
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
