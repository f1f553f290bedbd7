<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="RuKuMx_update.cs" Inherits="mivetia.CGGL.RuKu.RuKuMx_update" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>修改入库产品</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        function opencp() {
            window.open("/OpenWindows/OpenChangPin.aspx?requeststr=CpId,CpName", "pick", "width=750,height=500,scrollbars=yes");
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="4" class="newtd1">入库产品</td></tr>
            <tr>
                <td class="newtd2" width="15%">产品：</td>
                <td class="newtd2" width="35%"><asp:TextBox ID="CpName" runat="server" CssClass="required" ToolTip="产品" Width="200" onclick="opencp()"></asp:TextBox> *</td>
                <td class="newtd2" width="15%">数量：</td>
                <td class="newtd2"><asp:TextBox ID="ShuLiang" runat="server" CssClass="required" ToolTip="数量" Width="100"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">备注：</td>
                <td class="newtd2" colspan="3"><asp:TextBox ID="Beizhu" runat="server" Width="300"></asp:TextBox></td>
            </tr>
            <tr>
                <td colspan="4" class="newtd2" align="center">
                    <asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click" />
                    <input type="button" value="关闭" onclick="window.close()" />
                    <asp:TextBox ID="CpId" runat="server" style="display:none"></asp:TextBox>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
