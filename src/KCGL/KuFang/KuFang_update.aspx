<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="KuFang_update.cs" Inherits="mivetia.KCGL.KuFang.KuFang_update" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>修改库房</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // 库管员：帐号以逗号分隔（页面按“帐号,”查找），姓名同样以逗号分隔。
        function pickuser() {
            var u = prompt("请输入库管员帐号（多个以逗号分隔）：", document.getElementById("KcUsername").value.replace(/^,|,$/g, ""));
            if (u == null) return;
            var n = prompt("请输入库管员姓名（多个以逗号分隔）：", document.getElementById("KcRealname").value);
            if (n == null) return;
            document.getElementById("KcUsername").value = u == "" ? "" : "," + u.replace(/\s/g, "") + ",";
            document.getElementById("KcRealname").value = n;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">修改库房</td></tr>
            <tr>
                <td class="newtd2" width="15%">库房名称：</td>
                <td class="newtd2"><asp:TextBox ID="Name" runat="server" CssClass="required" ToolTip="库房名称" Width="250"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2">省份：</td>
                <td class="newtd2"><asp:DropDownList ID="DropShengfen" runat="server" CssClass="required" ToolTip="省份"></asp:DropDownList> *</td>
            </tr>
            <tr>
                <td class="newtd2">库管员：</td>
                <td class="newtd2"><asp:TextBox ID="KcRealname" runat="server" CssClass="required" ToolTip="库管员" Width="250" onclick="pickuser()"></asp:TextBox> *
                    <asp:TextBox ID="KcUsername" runat="server" style="display:none"></asp:TextBox></td>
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
