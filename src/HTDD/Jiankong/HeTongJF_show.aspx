<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="HeTongJF_show.aspx.cs" Inherits="mivetia.HTDD.Jiankong.HeTongJF_show" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>查看交付记录</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">查看交付记录</td></tr>
            <tr>
                <td class="newtd2" width="20%">合同：</td>
                <td class="newtd2"><asp:Label ID="HtDdName" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">产品：</td>
                <td class="newtd2"><asp:Label ID="CpName" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">交付日期：</td>
                <td class="newtd2"><asp:Label ID="ShijianJh" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">数量：</td>
                <td class="newtd2"><asp:Label ID="Shuliang" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">接收人：</td>
                <td class="newtd2"><asp:Label ID="Jieshouren" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">备注：</td>
                <td class="newtd2"><asp:Label ID="Beizhu" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">录入人：</td>
                <td class="newtd2"><asp:Label ID="Realname" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">录入时间：</td>
                <td class="newtd2"><asp:Label ID="NowTimes" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td colspan="2" class="newtd2" align="center">
                    <input type="button" value="关闭" onclick="window.close()" />
                    <asp:TextBox ID="HtDd" runat="server" Visible="false"></asp:TextBox>
                    <asp:TextBox ID="CpId" runat="server" Visible="false"></asp:TextBox>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
