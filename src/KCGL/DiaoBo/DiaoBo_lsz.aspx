<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DiaoBo_lsz.aspx.cs" Inherits="mivetia.KCGL.DiaoBo.DiaoBo_lsz" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>库存调拨（流水帐）</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">库存调拨（流水帐）</td></tr>
            <tr>
                <td class="newtd2" width="15%">产品：</td>
                <td class="newtd2"><asp:Label ID="CpName" runat="server"></asp:Label><asp:TextBox ID="CpId" runat="server" Visible="false"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">调出库房：</td>
                <td class="newtd2"><asp:Label ID="DcCkId" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">调入库房：</td>
                <td class="newtd2"><asp:Label ID="DrCkId" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">调拨数量：</td>
                <td class="newtd2"><asp:Label ID="Shuliang" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">日期：</td>
                <td class="newtd2"><asp:Label ID="Riqi" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">状态：</td>
                <td class="newtd2"><asp:Label ID="Zhuangtai" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">调出库管确认：</td>
                <td class="newtd2"><asp:Label ID="DcName" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">调入库管确认：</td>
                <td class="newtd2"><asp:Label ID="DrName" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">备注：</td>
                <td class="newtd2"><asp:Label ID="Beizhu" runat="server"></asp:Label></td>
            </tr>
        </table>
    </form>
</body>
</html>
