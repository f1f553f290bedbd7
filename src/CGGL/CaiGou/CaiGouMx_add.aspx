<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CaiGouMx_add.aspx.cs" Inherits="mivetia.CGGL.CaiGou.CaiGouMx_add" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>新增交付计划</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        function pickdate(box) {
            var d = prompt("请输入日期（yyyy-MM-dd）：", box.value);
            if (d != null) box.value = d;
        }
        function opencp() {
            window.open("/OpenWindows/OpenChangPin.aspx?requeststr=CpId,CpName", "pick", "width=750,height=500,scrollbars=yes");
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="4" class="newtd1">新增交付计划</td></tr>
            <tr>
                <td class="newtd2" width="15%">采购单：</td>
                <td class="newtd2" width="35%"><asp:Label ID="CgName" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">产品：</td>
                <td class="newtd2"><asp:TextBox ID="CpName" runat="server" CssClass="required" ToolTip="产品" Width="200" onclick="opencp()"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">计划交付时间：</td>
                <td class="newtd2" width="35%"><asp:TextBox ID="ShijianJh" runat="server" CssClass="required" ToolTip="计划交付时间" Width="120" onclick="pickdate(this)"></asp:TextBox> *</td>
                <td class="newtd2" width="15%">交付状态：</td>
                <td class="newtd2"><asp:RadioButtonList ID="JfJL" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1" Selected="True">未交付</asp:ListItem><asp:ListItem Value="2">已交付</asp:ListItem><asp:ListItem Value="3">不提醒</asp:ListItem><asp:ListItem Value="4">意外终止</asp:ListItem></asp:RadioButtonList></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">单价：</td>
                <td class="newtd2" width="35%"><asp:TextBox ID="Danjia" runat="server" CssClass="required" ToolTip="单价" Width="100"></asp:TextBox> *</td>
                <td class="newtd2" width="15%">数量：</td>
                <td class="newtd2"><asp:TextBox ID="Shuliang" runat="server" CssClass="required" ToolTip="数量" Width="100"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">折扣：</td>
                <td class="newtd2" width="35%"><asp:TextBox ID="Zhekou" runat="server" Width="100"></asp:TextBox></td>
                <td class="newtd2" width="15%">总价：</td>
                <td class="newtd2"><asp:TextBox ID="Zongjia" runat="server" CssClass="required" ToolTip="总价" Width="100"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">备注：</td>
                <td class="newtd2" colspan="3"><asp:TextBox ID="Beizhu" runat="server" TextMode="MultiLine" Rows="4" Columns="60"></asp:TextBox></td>
            </tr>
            <tr>
                <td colspan="4" class="newtd2" align="center">
                    <asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click" />
                    <input type="button" value="关闭" onclick="window.close()" />
                    <asp:TextBox ID="CgId" runat="server" style="display:none"></asp:TextBox><asp:TextBox ID="CpId" runat="server" style="display:none"></asp:TextBox>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
