<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="KeFu_add.aspx.cs" Inherits="mivetia.KHFW.KeFu.KeFu_add" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>新增客服记录</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // The time boxes are read-only: the time is asked for (yyyy-MM-dd HH:mm).
        function pickdate(box) {
            var d = prompt("请输入时间（yyyy-MM-dd HH:mm）：", box.value);
            if (d != null) box.value = d;
        }
        // The customer is chosen in the customer list (found by part of its name), which fills KhId and KhName.
        function openkh() {
            var kh = prompt("请输入客户名称（可输入部分名称）：", "");
            if (kh != null) window.open("/KHFW/Kongzhitai/khlist.aspx?kh=" + encodeURIComponent(kh), "kh", "width=500,height=400,scrollbars=yes");
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="4" class="newtd1">新增客服记录</td></tr>
            <tr>
                <td class="newtd2" width="15%">服务主题：</td>
                <td class="newtd2" width="35%"><asp:TextBox ID="Zhuti" runat="server" CssClass="required" ToolTip="服务主题" Width="250"></asp:TextBox> *</td>
                <td class="newtd2" width="15%">客户：</td>
                <td class="newtd2"><asp:TextBox ID="KhName" runat="server" CssClass="required" ToolTip="客户" onclick="openkh()" Width="200"></asp:TextBox> *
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
                    <asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" />
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
