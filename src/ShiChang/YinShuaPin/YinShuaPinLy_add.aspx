<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="YinShuaPinLy_add.aspx.cs" Inherits="mivetia.ShiChang.YinShuaPin.YinShuaPinLy_add" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>新增印刷品领用</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // The date box is read-only: the date is asked for (yyyy-MM-dd).
        function pickdate(box) {
            var d = prompt("请输入日期（yyyy-MM-dd）：", box.value);
            if (d != null) box.value = d;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">新增印刷品领用</td></tr>
            <tr>
                <td class="newtd2" width="15%">印刷品（库存）：</td>
                <td class="newtd2"><asp:DropDownList ID="YinShuaID" runat="server" CssClass="required" ToolTip="印刷品（库存）"></asp:DropDownList> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">领用人：</td>
                <td class="newtd2"><asp:TextBox ID="LingYong" runat="server" CssClass="required" ToolTip="领用人" Width="150"></asp:TextBox> * <asp:DropDownList ID="normalcontent" runat="server" onchange="if (this.value != '') document.getElementById('LingYong').value = this.value;"></asp:DropDownList></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">领用时间：</td>
                <td class="newtd2"><asp:TextBox ID="Shijian" runat="server" Width="120" onclick="pickdate(this)"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">数量：</td>
                <td class="newtd2"><asp:TextBox ID="Shuliang" runat="server" CssClass="required" ToolTip="数量" Width="120"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">用途：</td>
                <td class="newtd2"><asp:TextBox ID="Yongyu" runat="server" TextMode="MultiLine" Rows="4" Columns="60"></asp:TextBox></td>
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
