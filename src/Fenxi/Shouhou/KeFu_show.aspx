<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="KeFu_show.aspx.cs" Inherits="mivetia.Fenxi.Shouhou.KeFu_show" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>客户服务</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="4" class="newtd1">客户服务</td></tr>
            <tr>
                <td class="newtd2" width="15%">客户：</td>
                <td class="newtd2" width="35%"><asp:Label ID="KhName" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">主题：</td>
                <td class="newtd2"><asp:Label ID="Zhuti" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">类型：</td>
                <td class="newtd2" width="35%"><asp:Label ID="Fenlei" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">方式：</td>
                <td class="newtd2"><asp:Label ID="Fangshi" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">开始时间：</td>
                <td class="newtd2" width="35%"><asp:Label ID="KaishiSj" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">结束时间：</td>
                <td class="newtd2"><asp:Label ID="JieshuSj" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">联系人：</td>
                <td class="newtd2" width="35%"><asp:Label ID="LianXiRen" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">执行人：</td>
                <td class="newtd2"><asp:Label ID="Zhixingren" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">状态：</td>
                <td class="newtd2" colspan="3"><asp:Label ID="Zhuangtai" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">服务内容：</td>
                <td class="newtd2" colspan="3"><asp:Label ID="Fuwu" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">客户反馈：</td>
                <td class="newtd2" colspan="3"><asp:Label ID="Fankui" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">备注：</td>
                <td class="newtd2" colspan="3"><asp:Label ID="Beizhu" runat="server"></asp:Label></td>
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
