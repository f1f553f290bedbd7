<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ScHuodong_show.aspx.cs" Inherits="mivetia.ShiChang.ScHuodong.ScHuodong_show" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>查看市场活动</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">查看市场活动</td></tr>
            <tr>
                <td class="newtd2" width="15%">活动主题：</td>
                <td class="newtd2"><asp:Label ID="Zhuti" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">活动类型：</td>
                <td class="newtd2"><asp:Label ID="LeiXing" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">负责人：</td>
                <td class="newtd2"><asp:Label ID="Fuzeren" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">费用：</td>
                <td class="newtd2"><asp:Label ID="Feiyong" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">地点：</td>
                <td class="newtd2"><asp:Label ID="Didian" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">时间：</td>
                <td class="newtd2"><asp:Label ID="Shijian" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">活动计划：</td>
                <td class="newtd2"><asp:Label ID="Jihua" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">执行情况：</td>
                <td class="newtd2"><asp:Label ID="QingKuan" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">活动总结：</td>
                <td class="newtd2"><asp:Label ID="Zongjie" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">效果评估：</td>
                <td class="newtd2"><asp:Label ID="PingGu" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">备注：</td>
                <td class="newtd2"><asp:Label ID="Beizhu" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td colspan="2" class="newtd2" align="center">
                    <input type="button" value="返回" onclick="window.location.href='ScHuodong.aspx'" />
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
