<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BaoXiao_show.aspx.cs" Inherits="mivetia.Caiwu.BaoXiao.BaoXiao_show" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>查看报销单</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">查看报销单</td></tr>
            <tr>
                <td class="newtd2" width="15%">客户：</td>
                <td class="newtd2"><asp:Label ID="KhName" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">日期：</td>
                <td class="newtd2"><asp:Label ID="Shijian" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">金额：</td>
                <td class="newtd2"><asp:Label ID="jine" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">票据数：</td>
                <td class="newtd2"><asp:Label ID="Piaoshu" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">费用类别：</td>
                <td class="newtd2"><asp:Label ID="Leibie" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">用途：</td>
                <td class="newtd2"><asp:Label ID="Yongtu" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">备注：</td>
                <td class="newtd2"><asp:Label ID="Beizhu" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">报销人：</td>
                <td class="newtd2"><asp:Label ID="Realname" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">报销人用户名：</td>
                <td class="newtd2"><asp:Label ID="Username" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">状态：</td>
                <td class="newtd2"><asp:Label ID="Zhuangtai" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">审批人：</td>
                <td class="newtd2"><asp:Label ID="SpRealname" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td colspan="2" class="newtd2" align="center">
                    <asp:Button ID="Button1" runat="server" Text="通过审批" OnClick="Button1_Click" OnClientClick="return zx();" />
                    <asp:Button ID="Button4" runat="server" Text="拒绝审批" OnClick="Button4_Click" OnClientClick="return zx();" />
                    <input type="button" value="返回" onclick="window.location.href='BaoXiao.aspx'" />
                    <asp:TextBox ID="KhId" runat="server" Visible="false"></asp:TextBox>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
