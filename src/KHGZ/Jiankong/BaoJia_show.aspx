<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BaoJia_show.aspx.cs" Inherits="mivetia.KHGZ.Jiankong.BaoJia_show" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>查看报价记录</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="4" class="newtd1">查看报价记录</td></tr>
            <tr>
                <td class="newtd2" width="15%">报价主题：</td>
                <td class="newtd2" width="35%"><asp:Label ID="Zhuti" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">客户：</td>
                <td class="newtd2"><asp:Label ID="KhName" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">产品：</td>
                <td class="newtd2"><asp:Label ID="CpName" runat="server"></asp:Label></td>
                <td class="newtd2">报价：</td>
                <td class="newtd2"><asp:Label ID="Baojia" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">报价时间：</td>
                <td class="newtd2"><asp:Label ID="Shijian" runat="server"></asp:Label></td>
                <td class="newtd2">接收人：</td>
                <td class="newtd2"><asp:Label ID="Jieshouren" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">报价人：</td>
                <td class="newtd2" colspan="3"><asp:Label ID="BaoJiaren" runat="server"></asp:Label></td>
            </tr>
            <tr><td class="newtd2">交付说明：</td><td class="newtd2" colspan="3"><asp:Label ID="Jiaofu" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2">付款说明：</td><td class="newtd2" colspan="3"><asp:Label ID="Fukuan" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2">运输说明：</td><td class="newtd2" colspan="3"><asp:Label ID="Yunshu" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2">备注：</td><td class="newtd2" colspan="3"><asp:Label ID="Beizhu" runat="server"></asp:Label></td></tr>
            <tr>
                <td class="newtd2">记录人：</td>
                <td class="newtd2"><asp:Label ID="Realname" runat="server"></asp:Label></td>
                <td class="newtd2">记录时间：</td>
                <td class="newtd2"><asp:Label ID="NowTimes" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td colspan="4" class="newtd2" align="center">
                    <input type="button" value="返回" onclick="history.back()" />
                    <asp:TextBox ID="KhId" runat="server" style="display:none"></asp:TextBox>
                    <asp:TextBox ID="CpId" runat="server" style="display:none"></asp:TextBox>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
