<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Jsb_add.aspx.cs" Inherits="mivetia.PublicPage.Jsb_add" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>新增记事</title>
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
            <tr><td colspan="2" class="newtd1">新增记事</td></tr>
            <tr><td class="newtd2" width="15%">客户：</td><td class="newtd2"><asp:Label ID="KhName" runat="server"></asp:Label> <asp:TextBox ID="KhId" runat="server" style="display:none"></asp:TextBox></td></tr>
            <tr><td class="newtd2" width="15%">时间：</td><td class="newtd2"><asp:TextBox ID="Shijian" runat="server" CssClass="required" ToolTip="时间" Width="120" onclick="pickdate(this)"></asp:TextBox> *</td></tr>
            <tr><td class="newtd2" width="15%">内容：</td><td class="newtd2"><asp:TextBox ID="Neirong" runat="server" CssClass="required" ToolTip="内容" TextMode="MultiLine" Rows="6" Columns="70"></asp:TextBox> *</td></tr>
            <tr><td colspan="2" class="newtd2" align="center"><asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click" /> <input type="button" value="关闭" onclick="window.close()" /></td></tr>
        </table>
    </form>
</body>
</html>
