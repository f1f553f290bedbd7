<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TouSu_show1.aspx.cs" Inherits="mivetia.PublicPage.TouSu_show1" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>查看客户投诉</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="4" class="newtd1">查看客户投诉</td></tr>
            <tr>
                <td class="newtd2" width="15%">投诉主题：</td>
                <td class="newtd2" width="35%"><asp:Label ID="Zhuti" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">客户：</td>
                <td class="newtd2"><asp:Label ID="KhName" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">投诉分类：</td>
                <td class="newtd2" width="35%"><asp:Label ID="Fenlei" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">接待人：</td>
                <td class="newtd2"><asp:Label ID="Jiedai" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">投诉时间：</td>
                <td class="newtd2" width="35%"><asp:Label ID="Shijian" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">投诉人：</td>
                <td class="newtd2"><asp:Label ID="Toushuren" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">紧急程度：</td>
                <td class="newtd2" width="35%"><asp:Label ID="Chengdu" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">处理结果：</td>
                <td class="newtd2"><asp:Label ID="Jieguo" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">解决时间：</td>
                <td class="newtd2" width="35%"><asp:Label ID="JieshuSj" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">用时：</td>
                <td class="newtd2"><asp:Label ID="Yongshi" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">投诉描述：</td>
                <td class="newtd2" colspan="3"><asp:Label ID="Miaoshu" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">处理过程：</td>
                <td class="newtd2" colspan="3"><asp:Label ID="Guocheng" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">客户反馈：</td>
                <td class="newtd2" colspan="3"><asp:Label ID="Fankui" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">回访情况：</td>
                <td class="newtd2" colspan="3"><asp:Label ID="Huifang" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">备注：</td>
                <td class="newtd2" colspan="3"><asp:Label ID="Beizhu" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td colspan="4" class="newtd2" align="center">
                    <input type="button" value="关闭" onclick="window.close()" />
                    <asp:TextBox ID="KhId" runat="server" Visible="false"></asp:TextBox>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
