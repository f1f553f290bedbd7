<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ScHuodong_show.aspx.cs" Inherits="mivetia.Fenxi.Shichang.ScHuodong_show" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>市场活动</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="4" class="newtd1">市场活动</td></tr>
            <tr>
                <td class="newtd2" width="15%">主题：</td>
                <td class="newtd2" width="35%"><asp:Label ID="Zhuti" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">类型：</td>
                <td class="newtd2"><asp:Label ID="LeiXing" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">负责人：</td>
                <td class="newtd2" width="35%"><asp:Label ID="Fuzeren" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">费用：</td>
                <td class="newtd2"><asp:Label ID="Feiyong" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">地点：</td>
                <td class="newtd2" width="35%"><asp:Label ID="Didian" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">时间：</td>
                <td class="newtd2"><asp:Label ID="Shijian" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">活动计划：</td>
                <td class="newtd2" colspan="3"><asp:Label ID="Jihua" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">活动情况：</td>
                <td class="newtd2" colspan="3"><asp:Label ID="QingKuan" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">活动总结：</td>
                <td class="newtd2" colspan="3"><asp:Label ID="Zongjie" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">效果评估：</td>
                <td class="newtd2" colspan="3"><asp:Label ID="PingGu" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">备注：</td>
                <td class="newtd2" colspan="3"><asp:Label ID="Beizhu" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td colspan="4" class="newtd2" align="center">
                    <input type="button" value="关闭" onclick="window.close()" />
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
