<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TouSu_add.aspx.cs" Inherits="mivetia.PublicPage.TouSu_add" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>新增客户投诉</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // The time box is read-only: the time is asked for (yyyy-MM-dd HH:mm).
        function pickdate(box) {
            var d = prompt("请输入时间（yyyy-MM-dd HH:mm）：", box.value);
            if (d != null) box.value = d;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="4" class="newtd1">新增客户投诉</td></tr>
            <tr>
                <td class="newtd2" width="15%">投诉主题：</td>
                <td class="newtd2" width="35%"><asp:TextBox ID="Zhuti" runat="server" CssClass="required" ToolTip="投诉主题" Width="250"></asp:TextBox> *</td>
                <td class="newtd2" width="15%">客户：</td>
                <td class="newtd2"><asp:Label ID="KhName" runat="server"></asp:Label>
                    <asp:TextBox ID="KhId" runat="server" style="display:none"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">投诉分类：</td>
                <td class="newtd2"><asp:DropDownList ID="Fenlei" runat="server" CssClass="required" ToolTip="投诉分类"></asp:DropDownList> *</td>
                <td class="newtd2">接待人：</td>
                <td class="newtd2"><asp:TextBox ID="Jiedai" runat="server"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">投诉时间：</td>
                <td class="newtd2"><asp:TextBox ID="Shijian" runat="server" onclick="pickdate(this)"></asp:TextBox></td>
                <td class="newtd2">投诉人：</td>
                <td class="newtd2"><asp:TextBox ID="Toushuren" runat="server"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">紧急程度：</td>
                <td class="newtd2">
                    <asp:RadioButtonList ID="Chengdu" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
                        <asp:ListItem Value="1" Selected="True">普通</asp:ListItem>
                        <asp:ListItem Value="2">紧急</asp:ListItem>
                        <asp:ListItem Value="3">非常紧急</asp:ListItem>
                    </asp:RadioButtonList>
                </td>
                <td class="newtd2">处理结果：</td>
                <td class="newtd2">
                    <asp:RadioButtonList ID="Jieguo" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
                        <asp:ListItem Value="1" Selected="True">未处理</asp:ListItem>
                        <asp:ListItem Value="2">处理中</asp:ListItem>
                        <asp:ListItem Value="3">处理完成</asp:ListItem>
                    </asp:RadioButtonList>
                </td>
            </tr>
            <tr>
                <td class="newtd2">投诉描述：</td>
                <td class="newtd2" colspan="3"><asp:TextBox ID="Miaoshu" runat="server" TextMode="MultiLine" Rows="3" Columns="60"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">处理过程：</td>
                <td class="newtd2" colspan="3"><asp:TextBox ID="Guocheng" runat="server" TextMode="MultiLine" Rows="3" Columns="60"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">客户反馈：</td>
                <td class="newtd2" colspan="3"><asp:TextBox ID="Fankui" runat="server" TextMode="MultiLine" Rows="3" Columns="60"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">回访情况：</td>
                <td class="newtd2" colspan="3"><asp:TextBox ID="Huifang" runat="server" TextMode="MultiLine" Rows="3" Columns="60"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">备注：</td>
                <td class="newtd2" colspan="3"><asp:TextBox ID="Beizhu" runat="server" TextMode="MultiLine" Rows="3" Columns="60"></asp:TextBox></td>
            </tr>
            <tr>
                <td colspan="4" class="newtd2" align="center">
                    <asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click" />
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
