<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="FeiYong_show1.aspx.cs" Inherits="mivetia.PublicPage.FeiYong_show1" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>查看销售费用</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="4" class="newtd1">查看销售费用</td></tr>
            <tr>
                <td class="newtd2" width="15%">客户：</td>
                <td class="newtd2" width="35%"><asp:Label ID="KhName" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">费用类别：</td>
                <td class="newtd2"><asp:Label ID="Leibie" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">金额：</td>
                <td class="newtd2"><asp:Label ID="jine" runat="server"></asp:Label> 元</td>
                <td class="newtd2">时间：</td>
                <td class="newtd2"><asp:Label ID="Shijian" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">票据张数：</td>
                <td class="newtd2"><asp:Label ID="Piaoshu" runat="server"></asp:Label></td>
                <td class="newtd2">用途：</td>
                <td class="newtd2"><asp:Label ID="Yongtu" runat="server"></asp:Label></td>
            </tr>
            <tr><td class="newtd2">备注：</td><td class="newtd2" colspan="3"><asp:Label ID="Beizhu" runat="server"></asp:Label></td></tr>
            <tr>
                <td class="newtd2">状态：</td>
                <td class="newtd2"><asp:Label ID="Zhuangtai" runat="server"></asp:Label></td>
                <td class="newtd2">审批人：</td>
                <td class="newtd2"><asp:Label ID="SpRealname" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">记录人：</td>
                <td class="newtd2"><asp:Label ID="Realname" runat="server"></asp:Label></td>
                <td class="newtd2">记录时间：</td>
                <td class="newtd2"><asp:Label ID="NowTimes" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td colspan="4" class="newtd2" align="center">
                    <input type="button" value="关闭" onclick="window.close()" />
                    <asp:TextBox ID="KhId" runat="server" style="display:none"></asp:TextBox>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
