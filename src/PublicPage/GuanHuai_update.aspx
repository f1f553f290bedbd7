<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GuanHuai_update.aspx.cs" Inherits="mivetia.PublicPage.GuanHuai_update" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>修改客户关怀</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // The date box is read-only: the date is asked for (yyyy-MM-dd); an empty answer clears it.
        function pickdate(box) {
            var d = prompt("请输入日期（yyyy-MM-dd）：", box.value);
            if (d != null) box.value = d;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">修改客户关怀</td></tr>
            <tr><td class="newtd2" width="15%">客户：</td><td class="newtd2"><asp:Label ID="KhName" runat="server"></asp:Label> <asp:TextBox ID="KhId" runat="server" style="display:none"></asp:TextBox></td></tr>
            <tr><td class="newtd2" width="15%">主题：</td><td class="newtd2"><asp:TextBox ID="Zhuti" runat="server" CssClass="required" ToolTip="主题" Width="300"></asp:TextBox> *</td></tr>
            <tr><td class="newtd2" width="15%">关怀类型：</td><td class="newtd2"><asp:DropDownList ID="Leixing" runat="server"></asp:DropDownList></td></tr>
            <tr><td class="newtd2" width="15%">时间：</td><td class="newtd2"><asp:TextBox ID="Shijian" runat="server" CssClass="required" ToolTip="时间" Width="120" onclick="pickdate(this)"></asp:TextBox> *</td></tr>
            <tr><td class="newtd2" width="15%">联系人：</td><td class="newtd2"><asp:TextBox ID="Lxr" runat="server" Width="150"></asp:TextBox></td></tr>
            <tr><td class="newtd2" width="15%">执行人：</td><td class="newtd2"><asp:TextBox ID="Zhixingren" runat="server" Width="150"></asp:TextBox> <asp:DropDownList ID="normalcontent" runat="server" onchange="if (this.value != '') document.getElementById('Zhixingren').value = this.value;"></asp:DropDownList></td></tr>
            <tr><td class="newtd2" width="15%">关怀内容：</td><td class="newtd2"><asp:TextBox ID="Neirong" runat="server" TextMode="MultiLine" Rows="4" Columns="70"></asp:TextBox></td></tr>
            <tr><td class="newtd2" width="15%">客户反馈：</td><td class="newtd2"><asp:TextBox ID="Fankui" runat="server" TextMode="MultiLine" Rows="3" Columns="70"></asp:TextBox></td></tr>
            <tr><td class="newtd2" width="15%">备注：</td><td class="newtd2"><asp:TextBox ID="Beizhu" runat="server" TextMode="MultiLine" Rows="3" Columns="70"></asp:TextBox></td></tr>
            <tr><td colspan="2" class="newtd2" align="center"><asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click" /> <input type="button" value="关闭" onclick="window.close()" /></td></tr>
        </table>
    </form>
</body>
</html>
