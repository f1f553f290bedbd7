<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BaoGao_add.aspx.cs" Inherits="mivetia.Customer.BaoGao_add" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>新增客户报告</title>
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
            <tr><td colspan="2" class="newtd1">新增客户报告</td></tr>
            <tr>
                <td class="newtd2" width="15%">标题：</td>
                <td class="newtd2"><asp:TextBox ID="Titles" runat="server" CssClass="required" ToolTip="报告标题" Width="300"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2">类别：</td>
                <td class="newtd2"><asp:DropDownList ID="LeiBie" runat="server">
                        <asp:ListItem Value="1">日报</asp:ListItem>
                        <asp:ListItem Value="2">周报</asp:ListItem>
                        <asp:ListItem Value="3">月报</asp:ListItem>
                    </asp:DropDownList></td>
            </tr>
            <tr>
                <td class="newtd2">日期：</td>
                <td class="newtd2"><asp:TextBox ID="NowTimes" runat="server" Width="120" onclick="pickdate(this)"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">内容：</td>
                <td class="newtd2"><asp:TextBox ID="Content" runat="server" TextMode="MultiLine" Rows="10" Columns="80"></asp:TextBox></td>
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
