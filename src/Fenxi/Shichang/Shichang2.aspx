<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../Shouhou/Shouhou1.aspx.cs" Inherits="mivetia.Fenxi.Shouhou.Shouhou1" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>市场活动类型/月度分析</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // 开始年月不能晚于结束年月
        function check_form() {
            var v = function (id) { return parseInt(document.getElementById(id).value, 10); };
            if (v("SYear") * 12 + v("SMonth") > v("EYear") * 12 + v("EMonth")) {
                alert("开始年月不能晚于结束年月！");
                return false;
            }
            return true;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">市场活动类型/月度分析</td></tr>
            <tr>
                <td class="newtd2" width="15%">开始年月：</td>
                <td class="newtd2"><asp:DropDownList ID="SYear" runat="server"></asp:DropDownList>年
                    <asp:DropDownList ID="SMonth" runat="server"></asp:DropDownList>月</td>
            </tr>
            <tr>
                <td class="newtd2">结束年月：</td>
                <td class="newtd2"><asp:DropDownList ID="EYear" runat="server"></asp:DropDownList>年
                    <asp:DropDownList ID="EMonth" runat="server"></asp:DropDownList>月</td>
            </tr>
            <tr>
                <td colspan="2" class="newtd2" align="center"><asp:Button ID="Button2" runat="server" Text="统计" OnClick="Button2_Click" /></td>
            </tr>
        </table>
    </form>
</body>
</html>
