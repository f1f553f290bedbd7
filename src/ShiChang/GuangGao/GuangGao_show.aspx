<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ScHuodong_show.aspx.cs" Inherits="mivetia.ShiChang.GuangGao.ScHuodong_show" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>查看广告</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">查看广告</td></tr>
            <tr>
                <td class="newtd2" width="15%">广告主题：</td>
                <td class="newtd2"><asp:Label ID="Zhuti" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">媒体：</td>
                <td class="newtd2"><asp:Label ID="Meiti" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">广告类型：</td>
                <td class="newtd2"><asp:Label ID="LeiXing" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">时间表：</td>
                <td class="newtd2"><asp:Label ID="ShiJianbiao" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">广告内容：</td>
                <td class="newtd2"><asp:Label ID="Neirong" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">费用：</td>
                <td class="newtd2"><asp:Label ID="Feiyong" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">代理商：</td>
                <td class="newtd2"><asp:Label ID="Daili" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">接洽人：</td>
                <td class="newtd2"><asp:Label ID="Jieqiaren" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">联系方式：</td>
                <td class="newtd2"><asp:Label ID="Lianxi" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">备注：</td>
                <td class="newtd2"><asp:Label ID="Beizhu" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td colspan="2" class="newtd2" align="center">
                    <input type="button" value="返回" onclick="window.location.href='GuangGao.aspx'" />
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
