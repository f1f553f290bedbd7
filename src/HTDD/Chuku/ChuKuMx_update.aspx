<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ChuKuMx_update.aspx.cs" Inherits="mivetia.HTDD.Chuku.ChuKuMx_update" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>修改出库明细</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // 选择产品（计算库存的产品）：产品窗口填写 CpId 和 CpName
        function opencp() {
            window.open("/OpenWindows/OpenChangPin.aspx?type=1&requeststr=CpId,CpName", "cp", "width=760,height=500,scrollbars=yes");
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">修改出库明细</td></tr>
            <tr>
                <td class="newtd2" width="20%">产品：</td>
                <td class="newtd2"><asp:TextBox ID="CpName" runat="server" Width="250" onclick="opencp()" CssClass="required" ToolTip="产品"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">数量：</td>
                <td class="newtd2"><asp:TextBox ID="ShuLiang" runat="server" CssClass="required" ToolTip="数量" Width="120"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">备注：</td>
                <td class="newtd2"><asp:TextBox ID="Beizhu" runat="server" TextMode="MultiLine" Rows="4" Columns="70"></asp:TextBox></td>
            </tr>
            <tr>
                <td colspan="2" class="newtd2" align="center">
                    <asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click" />
                    <input type="button" value="关闭" onclick="window.close()" />
                    <asp:TextBox ID="CpId" runat="server" style="display:none"></asp:TextBox>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
