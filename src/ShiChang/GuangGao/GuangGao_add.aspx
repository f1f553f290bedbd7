<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GuangGao_add.aspx.cs" Inherits="mivetia.ShiChang.GuangGao.GuangGao_add" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>新增广告</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">新增广告</td></tr>
            <tr>
                <td class="newtd2" width="15%">广告主题：</td>
                <td class="newtd2"><asp:TextBox ID="Zhuti" runat="server" CssClass="required" ToolTip="广告主题" Width="250"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">媒体：</td>
                <td class="newtd2"><asp:TextBox ID="Meiti" runat="server" Width="250"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">广告类型：</td>
                <td class="newtd2"><asp:DropDownList ID="LeiXing" runat="server" CssClass="required" ToolTip="广告类型"></asp:DropDownList> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">时间表：</td>
                <td class="newtd2"><asp:TextBox ID="ShiJianbiao" runat="server" TextMode="MultiLine" Rows="4" Columns="60"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">广告内容：</td>
                <td class="newtd2"><asp:TextBox ID="Neirong" runat="server" TextMode="MultiLine" Rows="4" Columns="60"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">费用：</td>
                <td class="newtd2"><asp:TextBox ID="Feiyong" runat="server" CssClass="required" ToolTip="费用" Width="120"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">代理商：</td>
                <td class="newtd2"><asp:TextBox ID="Daili" runat="server" Width="250"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">接洽人：</td>
                <td class="newtd2"><asp:TextBox ID="Jieqiaren" runat="server" Width="250"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">联系方式：</td>
                <td class="newtd2"><asp:TextBox ID="Lianxi" runat="server" TextMode="MultiLine" Rows="4" Columns="60"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">备注：</td>
                <td class="newtd2"><asp:TextBox ID="Beizhu" runat="server" TextMode="MultiLine" Rows="4" Columns="60"></asp:TextBox></td>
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
