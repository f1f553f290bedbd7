<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="FuKuanJH_show.aspx.cs" Inherits="mivetia.Fenxi.Caigou.FuKuanJH_show" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>付款计划</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="4" class="newtd1">付款计划</td></tr>
            <tr>
                <td class="newtd2" width="15%">采购单：</td>
                <td class="newtd2" width="35%"><asp:Label ID="CgName" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">计划付款日期：</td>
                <td class="newtd2"><asp:Label ID="HuikuanRq" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">期次：</td>
                <td class="newtd2" width="35%"><asp:Label ID="Qici" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">金额：</td>
                <td class="newtd2"><asp:Label ID="Jine" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">外币备注：</td>
                <td class="newtd2" width="35%"><asp:Label ID="WbBeizhu" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">付款状态：</td>
                <td class="newtd2"><asp:Label ID="Huikuan" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">备注：</td>
                <td class="newtd2" colspan="3"><asp:Label ID="Beizhu" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">录入人：</td>
                <td class="newtd2" width="35%"><asp:Label ID="Realname" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">录入时间：</td>
                <td class="newtd2"><asp:Label ID="NowTimes" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td colspan="4" class="newtd2" align="center">
                    <input type="button" value="关闭" onclick="window.close()" />
                    <asp:TextBox ID="CgId" runat="server" style="display:none"></asp:TextBox>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
