<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CaiGouJF_update.aspx.cs" Inherits="mivetia.CGGL.CaiGouJF.CaiGouJF_update" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>修改交付记录</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        function pickdate(box) {
            var d = prompt("请输入日期（yyyy-MM-dd）：", box.value);
            if (d != null) box.value = d;
        }
        function opencg() {
            window.open("/OpenWindows/OpenCaiGouJk.aspx?requeststr=CgId,CgIdName", "pick", "width=700,height=500,scrollbars=yes");
        }
        function opencp() {
            window.open("/OpenWindows/OpenChangPin.aspx?requeststr=CpId,CpName", "pick", "width=750,height=500,scrollbars=yes");
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="4" class="newtd1">修改交付记录</td></tr>
            <tr>
                <td class="newtd2" width="15%">采购单：</td>
                <td class="newtd2" width="35%"><asp:TextBox ID="CgIdName" runat="server" CssClass="required" ToolTip="采购单" Width="200" onclick="opencg()"></asp:TextBox> *</td>
                <td class="newtd2" width="15%">产品：</td>
                <td class="newtd2"><asp:TextBox ID="CpName" runat="server" CssClass="required" ToolTip="产品" Width="200" onclick="opencp()"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">交付时间：</td>
                <td class="newtd2" width="35%"><asp:TextBox ID="ShijianJh" runat="server" CssClass="required" ToolTip="交付时间" Width="120" onclick="pickdate(this)"></asp:TextBox> *</td>
                <td class="newtd2" width="15%">数量：</td>
                <td class="newtd2"><asp:TextBox ID="Shuliang" runat="server" CssClass="required" ToolTip="数量" Width="100"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">接收人：</td>
                <td class="newtd2" colspan="3"><asp:TextBox ID="Jieshouren" runat="server" Width="150"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">备注：</td>
                <td class="newtd2" colspan="3"><asp:TextBox ID="Beizhu" runat="server" TextMode="MultiLine" Rows="4" Columns="60"></asp:TextBox></td>
            </tr>
            <tr>
                <td colspan="4" class="newtd2" align="center">
                    <asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click" />
                    <asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" />
                    <asp:TextBox ID="CgId" runat="server" style="display:none"></asp:TextBox><asp:TextBox ID="CpId" runat="server" style="display:none"></asp:TextBox>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
