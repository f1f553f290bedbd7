<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="LiPin_add.aspx.cs" Inherits="mivetia.ShiChang.LiPin.LiPin_add" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>新增礼品</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">新增礼品</td></tr>
            <tr>
                <td class="newtd2" width="15%">名称：</td>
                <td class="newtd2"><asp:TextBox ID="Mingcheng" runat="server" CssClass="required" ToolTip="名称" Width="250"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">单价：</td>
                <td class="newtd2"><asp:TextBox ID="DanJia" runat="server" CssClass="required" ToolTip="单价" Width="120"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">数量：</td>
                <td class="newtd2"><asp:TextBox ID="ShuLiang" runat="server" CssClass="required" ToolTip="数量" Width="120"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">总价：</td>
                <td class="newtd2"><asp:TextBox ID="Zongjia" runat="server" CssClass="required" ToolTip="总价" Width="120"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">描述：</td>
                <td class="newtd2"><asp:TextBox ID="Miaoshu" runat="server" TextMode="MultiLine" Rows="4" Columns="60"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">厂商：</td>
                <td class="newtd2"><asp:TextBox ID="ChangShang" runat="server" Width="250"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">接洽人：</td>
                <td class="newtd2"><asp:TextBox ID="JieQiaRen" runat="server" Width="250"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">联系方式：</td>
                <td class="newtd2"><asp:TextBox ID="LianXi" runat="server" TextMode="MultiLine" Rows="4" Columns="60"></asp:TextBox></td>
            </tr>
            <tr>
                <td colspan="2" class="newtd2" align="center">
                    <asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click" />
                    <asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" />
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
