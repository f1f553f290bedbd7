<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="YinShuaPin_update.aspx.cs" Inherits="mivetia.ShiChang.YinShuaPin.YinShuaPin_update" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>修改印刷品</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">修改印刷品</td></tr>
            <tr>
                <td class="newtd2" width="15%">名称：</td>
                <td class="newtd2"><asp:TextBox ID="Mingcheng" runat="server" CssClass="required" ToolTip="名称" Width="250"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">印量：</td>
                <td class="newtd2"><asp:TextBox ID="Yinliang" runat="server" CssClass="required" ToolTip="印量" Width="120"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">库存：</td>
                <td class="newtd2"><asp:TextBox ID="Kucun" runat="server" CssClass="required" ToolTip="库存" Width="120"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">总价：</td>
                <td class="newtd2"><asp:TextBox ID="Zongjia" runat="server" CssClass="required" ToolTip="总价" Width="120"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">单位：</td>
                <td class="newtd2"><asp:TextBox ID="Danwei" runat="server" Width="120"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">描述：</td>
                <td class="newtd2"><asp:TextBox ID="Miaoshu" runat="server" TextMode="MultiLine" Rows="4" Columns="60"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">印刷厂：</td>
                <td class="newtd2"><asp:TextBox ID="YinShua" runat="server" Width="250"></asp:TextBox></td>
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
