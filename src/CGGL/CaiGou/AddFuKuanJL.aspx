<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddFuKuanJL.aspx.cs" Inherits="mivetia.CGGL.CaiGou.AddFuKuanJL" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>新增付款记录</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        function pickdate(box) {
            var d = prompt("请输入日期（yyyy-MM-dd）：", box.value);
            if (d != null) box.value = d;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="4" class="newtd1">新增付款记录</td></tr>
            <tr>
                <td class="newtd2" width="15%">采购单：</td>
                <td class="newtd2" width="35%"><asp:Label ID="CgName" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">付款日期：</td>
                <td class="newtd2"><asp:TextBox ID="HuikuanRq" runat="server" CssClass="required" ToolTip="付款日期" Width="120" onclick="pickdate(this)"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">期次：</td>
                <td class="newtd2" width="35%"><asp:DropDownList ID="Qici" runat="server"><asp:ListItem Value="1">第1期</asp:ListItem><asp:ListItem Value="2">第2期</asp:ListItem><asp:ListItem Value="3">第3期</asp:ListItem><asp:ListItem Value="4">第4期</asp:ListItem><asp:ListItem Value="5">第5期</asp:ListItem><asp:ListItem Value="6">第6期</asp:ListItem><asp:ListItem Value="7">第7期</asp:ListItem><asp:ListItem Value="8">第8期</asp:ListItem><asp:ListItem Value="9">第9期</asp:ListItem><asp:ListItem Value="10">第10期</asp:ListItem><asp:ListItem Value="11">第11期</asp:ListItem><asp:ListItem Value="12">第12期</asp:ListItem></asp:DropDownList></td>
                <td class="newtd2" width="15%">金额：</td>
                <td class="newtd2"><asp:TextBox ID="Jine" runat="server" CssClass="required" ToolTip="金额" Width="100"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">付款方式：</td>
                <td class="newtd2" width="35%"><asp:DropDownList ID="Fangshi" runat="server"></asp:DropDownList></td>
                <td class="newtd2" width="15%">付款分类：</td>
                <td class="newtd2"><asp:DropDownList ID="Fenlei" runat="server"></asp:DropDownList></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">外币备注：</td>
                <td class="newtd2" width="35%"><asp:TextBox ID="WbBeizhu" runat="server" Width="200"></asp:TextBox></td>
                <td class="newtd2" width="15%">是否已收票：</td>
                <td class="newtd2"><asp:RadioButtonList ID="Fapiao" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1" Selected="True">否</asp:ListItem><asp:ListItem Value="2">是</asp:ListItem><asp:ListItem Value="3">无需开票</asp:ListItem></asp:RadioButtonList></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">备注：</td>
                <td class="newtd2" colspan="3"><asp:TextBox ID="Beizhu" runat="server" TextMode="MultiLine" Rows="4" Columns="60"></asp:TextBox></td>
            </tr>
            <tr>
                <td colspan="4" class="newtd2" align="center">
                    <asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click" />
                    <input type="button" value="关闭" onclick="window.close()" />
                    <asp:TextBox ID="CgId" runat="server" style="display:none"></asp:TextBox>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
