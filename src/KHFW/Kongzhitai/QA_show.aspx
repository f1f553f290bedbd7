<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="QA_show.aspx.cs" Inherits="mivetia.KHFW.Kongzhitai.QA_show" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>查看问题</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">查看问题</td></tr>
            <tr>
                <td class="newtd2" width="15%">问题：</td>
                <td class="newtd2"><asp:Label ID="Wenti" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">解答：</td>
                <td class="newtd2"><asp:Label ID="Content" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">说明：</td>
                <td class="newtd2"><asp:Label ID="Neirong" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">问题分类：</td>
                <td class="newtd2"><asp:Label ID="Feilei" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">状态：</td>
                <td class="newtd2"><asp:Label ID="Zhuangtai" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">点击次数：</td>
                <td class="newtd2"><asp:Label ID="Dianjilv" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">录入人：</td>
                <td class="newtd2"><asp:Label ID="Realname" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">录入时间：</td>
                <td class="newtd2"><asp:Label ID="NowTimes" runat="server"></asp:Label>
                    <asp:TextBox ID="Number" runat="server" Visible="false"></asp:TextBox></td>
            </tr>
        </table>
    </form>
</body>
</html>
