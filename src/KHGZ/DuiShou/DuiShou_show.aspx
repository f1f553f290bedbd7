<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DuiShou_show.aspx.cs" Inherits="mivetia.KHGZ.DuiShou.DuiShou_show" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>查看竞争对手</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="4" class="newtd1">查看竞争对手</td></tr>
            <tr>
                <td class="newtd2" width="15%">名称：</td>
                <td class="newtd2" width="35%"><asp:Label ID="Mingcheng" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">客户：</td>
                <td class="newtd2"><asp:Label ID="KhName" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">对手报价：</td>
                <td class="newtd2"><asp:Label ID="Baojia" runat="server"></asp:Label></td>
                <td class="newtd2">竞争能力：</td>
                <td class="newtd2"><asp:Label ID="Nengli" runat="server"></asp:Label></td>
            </tr>
            <tr><td class="newtd2">产品比较：</td><td class="newtd2" colspan="3"><asp:Label ID="Chanpin" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2">对手优势：</td><td class="newtd2" colspan="3"><asp:Label ID="Youshi" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2">对手劣势：</td><td class="newtd2" colspan="3"><asp:Label ID="Lieshi" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2">竞争策略：</td><td class="newtd2" colspan="3"><asp:Label ID="Celue" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2">备注：</td><td class="newtd2" colspan="3"><asp:Label ID="Beizhu" runat="server"></asp:Label></td></tr>
            <tr>
                <td class="newtd2">记录人：</td>
                <td class="newtd2"><asp:Label ID="Realname" runat="server"></asp:Label></td>
                <td class="newtd2">记录时间：</td>
                <td class="newtd2"><asp:Label ID="NowTimes" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td colspan="4" class="newtd2" align="center">
                    <input type="button" value="返回" onclick="window.location.href='DuiShou.aspx'" />
                    <asp:TextBox ID="KhId" runat="server" style="display:none"></asp:TextBox>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
