<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="JiHui_show1.aspx.cs" Inherits="mivetia.PublicPage.JiHui_show1" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>查看销售机会</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="4" class="newtd1">查看销售机会</td></tr>
            <tr>
                <td class="newtd2" width="15%">客户：</td>
                <td class="newtd2" width="35%"><asp:Label ID="KhName" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">发现时间：</td>
                <td class="newtd2"><asp:Label ID="Shijian" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">机会主题：</td>
                <td class="newtd2"><asp:Label ID="Zhuti" runat="server"></asp:Label></td>
                <td class="newtd2">机会来源：</td>
                <td class="newtd2"><asp:Label ID="Laiyuan" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">提供人：</td>
                <td class="newtd2"><asp:Label ID="Tigongren" runat="server"></asp:Label></td>
                <td class="newtd2">预计签单日期：</td>
                <td class="newtd2"><asp:Label ID="QdRiqi" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">预计金额：</td>
                <td class="newtd2"><asp:Label ID="Jine" runat="server"></asp:Label> 元</td>
                <td class="newtd2">阶段：</td>
                <td class="newtd2"><asp:Label ID="Jieduan" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">可能性：</td>
                <td class="newtd2"><asp:Label ID="Keneng" runat="server"></asp:Label>0%</td>
                <td class="newtd2">状态：</td>
                <td class="newtd2"><asp:Label ID="Zhuangtai" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">客户需求：</td>
                <td class="newtd2" colspan="3"><asp:Label ID="Xuqiu" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">备注：</td>
                <td class="newtd2" colspan="3"><asp:Label ID="Beizhu" runat="server"></asp:Label></td>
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
                    <asp:TextBox ID="JieduanId" runat="server" style="display:none"></asp:TextBox>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
