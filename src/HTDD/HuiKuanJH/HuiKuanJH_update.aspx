<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="HuiKuanJH_update.aspx.cs" Inherits="mivetia.HTDD.HuiKuanJH.HuiKuanJH_update" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>修改回款计划</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // 日期框只读：按 yyyy-MM-dd 输入日期
        function pickdate(box) {
            var d = prompt("请输入日期（yyyy-MM-dd）：", box.value);
            if (d != null) box.value = d;
        }
        // 选择合同：合同窗口填写 HtDd 和 HtDdName
        function openht() {
            window.open("/OpenWindows/OpenHeTong.aspx?requeststr=HtDd,HtDdName", "ht", "width=650,height=450,scrollbars=yes");
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">修改回款计划</td></tr>
            <tr>
                <td class="newtd2" width="20%">合同：</td>
                <td class="newtd2"><asp:TextBox ID="HtDdName" runat="server" Width="250" onclick="openht()" CssClass="required" ToolTip="合同"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">计划回款日期：</td>
                <td class="newtd2"><asp:TextBox ID="HuikuanRq" runat="server" CssClass="required" ToolTip="计划回款日期" Width="120" onclick="pickdate(this)"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">期次：</td>
                <td class="newtd2"><asp:DropDownList ID="Qici" runat="server"><asp:ListItem Value="第1期">第1期</asp:ListItem><asp:ListItem Value="第2期">第2期</asp:ListItem><asp:ListItem Value="第3期">第3期</asp:ListItem><asp:ListItem Value="第4期">第4期</asp:ListItem><asp:ListItem Value="第5期">第5期</asp:ListItem><asp:ListItem Value="第6期">第6期</asp:ListItem><asp:ListItem Value="第7期">第7期</asp:ListItem><asp:ListItem Value="第8期">第8期</asp:ListItem><asp:ListItem Value="第9期">第9期</asp:ListItem><asp:ListItem Value="第10期">第10期</asp:ListItem><asp:ListItem Value="第11期">第11期</asp:ListItem><asp:ListItem Value="第12期">第12期</asp:ListItem></asp:DropDownList></td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">金额：</td>
                <td class="newtd2"><asp:TextBox ID="Jine" runat="server" CssClass="required" ToolTip="金额" Width="120"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">外部备注：</td>
                <td class="newtd2"><asp:TextBox ID="WbBeizhu" runat="server" Width="300"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">回款：</td>
                <td class="newtd2"><asp:RadioButtonList ID="Huikuan" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1" Selected="True">未回款</asp:ListItem><asp:ListItem Value="2">已回款</asp:ListItem></asp:RadioButtonList></td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">备注：</td>
                <td class="newtd2"><asp:TextBox ID="Beizhu" runat="server" TextMode="MultiLine" Rows="4" Columns="70"></asp:TextBox></td>
            </tr>
            <tr>
                <td colspan="2" class="newtd2" align="center">
                    <asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click" />
                    <asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" />
                    <asp:TextBox ID="HtDd" runat="server" style="display:none"></asp:TextBox>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
