<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BaoShun_show.aspx.cs" Inherits="mivetia.KCGL.BaoShun.BaoShun_show" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>查看报损单</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">查看报损单</td></tr>
            <tr>
                <td class="newtd2" width="15%">产品：</td>
                <td class="newtd2"><asp:Label ID="CpName" runat="server"></asp:Label><asp:TextBox ID="CpId" runat="server" Visible="false"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">库房：</td>
                <td class="newtd2"><asp:Label ID="CkId" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">报损数量：</td>
                <td class="newtd2"><asp:Label ID="Shuliang" runat="server"></asp:Label><asp:TextBox ID="Shuliangs" runat="server" Visible="false"></asp:TextBox></td>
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
                <td class="newtd2">备注：</td>
                <td class="newtd2"><asp:Label ID="Beizhu" runat="server"></asp:Label></td>
            </tr>
        </table>
    </form>
</body>
</html>
