<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../../PublicPage/KeFu_update.aspx.cs" Inherits="mivetia.PublicPage.KeFu_update" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>修改客服记录</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // The time boxes are read-only: the time is asked for (yyyy-MM-dd HH:mm).
        function pickdate(box) {
            var d = prompt("请输入时间（yyyy-MM-dd HH:mm）：", box.value);
            if (d != null) box.value = d;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="4" class="newtd1">修改客服记录</td></tr>
            <tr>
                <td class="newtd2" width="15%">服务主题：</td>
                <td class="newtd2" width="35%"><asp:TextBox ID="Zhuti" runat="server" CssClass="required" ToolTip="服务主题" Width="250"></asp:TextBox> *</td>
                <td class="newtd2" width="15%">客户：</td>
                <td class="newtd2"><asp:Label ID="KhName" runat="server"></asp:Label>
                    <asp:TextBox ID="KhId" runat="server" style="display:none"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">服务分类：</td>
                <td class="newtd2"><asp:DropDownList ID="Fenlei" runat="server" CssClass="required" ToolTip="服务分类"></asp:DropDownList> *</td>
                <td class="newtd2">服务方式：</td>
                <td class="newtd2"><asp:DropDownList ID="Fangshi" runat="server" CssClass="required" ToolTip="服务方式"></asp:DropDownList> *</td>
            </tr>
            <tr>
                <td class="newtd2">开始时间：</td>
                <td class="newtd2"><asp:TextBox ID="KaishiSj" runat="server" onclick="pickdate(this)"></asp:TextBox></td>
                <td class="newtd2">结束时间：</td>
                <td class="newtd2"><asp:TextBox ID="JieshuSj" runat="server" onclick="pickdate(this)"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">联系人：</td>
                <td class="newtd2"><asp:TextBox ID="LianXiRen" runat="server"></asp:TextBox></td>
                <td class="newtd2">执行人：</td>
                <td class="newtd2"><asp:TextBox ID="Zhixingren" runat="server"></asp:TextBox>
                    <asp:DropDownList ID="normalcontent" runat="server" onchange="if (this.value != '') document.getElementById('Zhixingren').value = this.value;"></asp:DropDownList></td>
            </tr>
            <tr>
                <td class="newtd2">状态：</td>
                <td class="newtd2" colspan="3">
                    <asp:RadioButtonList ID="Zhuangtai" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
                        <asp:ListItem Value="1">无需处理</asp:ListItem>
                        <asp:ListItem Value="2" Selected="True">未处理</asp:ListItem>
                        <asp:ListItem Value="3">处理中</asp:ListItem>
                        <asp:ListItem Value="4">处理完成</asp:ListItem>
                    </asp:RadioButtonList>
                </td>
            </tr>
            <tr>
                <td class="newtd2">服务内容：</td>
                <td class="newtd2" colspan="3"><asp:TextBox ID="Fuwu" runat="server" TextMode="MultiLine" Rows="4" Columns="60"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">客户反馈：</td>
                <td class="newtd2" colspan="3"><asp:TextBox ID="Fankui" runat="server" TextMode="MultiLine" Rows="3" Columns="60"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">备注：</td>
                <td class="newtd2" colspan="3"><asp:TextBox ID="Beizhu" runat="server" TextMode="MultiLine" Rows="3" Columns="60"></asp:TextBox></td>
            </tr>
            <tr>
                <td colspan="4" class="newtd2" align="center">
                    <asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click" />
                    <input type="button" value="返回" onclick="window.location.href='KeFu.aspx'" />
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
