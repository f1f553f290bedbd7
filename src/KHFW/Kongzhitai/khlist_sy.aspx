<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="khlist_sy.aspx.cs" Inherits="mivetia.KHFW.Kongzhitai.khlist_sy" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>新增待办事宜</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // The time box is read-only: the time is asked for (yyyy-MM-dd HH:mm).
        function pickdate(box) {
            var d = prompt("请输入时间（yyyy-MM-dd HH:mm）：", box.value);
            if (d != null) box.value = d;
        }
        // Participants: the login names are asked for, comma separated; they are kept in CyUser and shown in CyName.
        function pickuser() {
            var u = prompt("请输入参与人的用户名（逗号分隔）：", document.getElementById("CyUser").value);
            if (u != null) {
                if (u != "" && u.charAt(u.length - 1) != ",") u = u + ",";
                document.getElementById("CyUser").value = u;
                document.getElementById("CyName").value = u;
            }
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="4" class="newtd1">新增待办事宜：<asp:Label ID="KhName" runat="server"></asp:Label>
                <asp:TextBox ID="KhId" runat="server" style="display:none"></asp:TextBox></td></tr>
            <tr>
                <td class="newtd2" width="15%">主题：</td>
                <td class="newtd2" colspan="3"><asp:TextBox ID="Zhuti" runat="server" CssClass="required" ToolTip="主题" Width="300"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2">联系人：</td>
                <td class="newtd2" width="35%"><asp:TextBox ID="Lxr" runat="server"></asp:TextBox></td>
                <td class="newtd2" width="15%">类型：</td>
                <td class="newtd2"><asp:DropDownList ID="Leixing" runat="server"></asp:DropDownList></td>
            </tr>
            <tr>
                <td class="newtd2">时间：</td>
                <td class="newtd2"><asp:TextBox ID="Shijian" runat="server" onclick="pickdate(this)"></asp:TextBox></td>
                <td class="newtd2">状态：</td>
                <td class="newtd2">
                    <asp:RadioButtonList ID="Zhuangtai" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
                        <asp:ListItem Value="1" Selected="True">未结束</asp:ListItem>
                        <asp:ListItem Value="2">已结束</asp:ListItem>
                        <asp:ListItem Value="3">取消</asp:ListItem>
                    </asp:RadioButtonList>
                </td>
            </tr>
            <tr>
                <td class="newtd2">参与人：</td>
                <td class="newtd2" colspan="3"><asp:TextBox ID="CyName" runat="server" Width="300"></asp:TextBox>
                    <img id="IMG1" runat="server" src="/images/1.png" alt="选择参与人" onclick="pickuser()" style="cursor:pointer" />
                    <asp:TextBox ID="CyUser" runat="server" style="display:none"></asp:TextBox>
                    <asp:CheckBox ID="CheckBox2" runat="server" Text="短信通知参与人" /></td>
            </tr>
            <tr>
                <td class="newtd2">描述：</td>
                <td class="newtd2" colspan="3"><asp:TextBox ID="Miaoshu" runat="server" TextMode="MultiLine" Rows="4" Columns="60"></asp:TextBox></td>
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
