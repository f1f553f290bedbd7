<%@ Page Language="C#" AutoEventWireup="true" Inherits="mivetia.PublicPage.RenWu_show1" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>查看待办事宜</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="4" class="newtd1">查看待办事宜</td></tr>
            <tr>
                <td class="newtd2" width="15%">主题：</td>
                <td class="newtd2" width="35%"><asp:Label ID="Zhuti" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">客户：</td>
                <td class="newtd2"><asp:Label ID="KhName" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">联系人：</td>
                <td class="newtd2"><asp:Label ID="Lxr" runat="server"></asp:Label></td>
                <td class="newtd2">类型：</td>
                <td class="newtd2"><asp:Label ID="Leixing" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">事务时间：</td>
                <td class="newtd2"><asp:Label ID="Shijian" runat="server"></asp:Label></td>
                <td class="newtd2">状态：</td>
                <td class="newtd2"><asp:Label ID="Zhuangtai" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">参与人：</td>
                <td class="newtd2" colspan="3"><asp:Label ID="CyName" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">描述：</td>
                <td class="newtd2" colspan="3"><asp:Label ID="Miaoshu" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td colspan="4" class="newtd2" align="center">
                    <input type="button" value="返回" onclick="window.location.href='RenWu.aspx'" />
                    <asp:TextBox ID="KhId" runat="server" style="display:none"></asp:TextBox>
                    <asp:TextBox ID="CyUser" runat="server" style="display:none"></asp:TextBox>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
