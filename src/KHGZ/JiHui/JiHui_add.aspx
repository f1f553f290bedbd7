<%@ Page Language="C#" AutoEventWireup="true" Inherits="mivetia.PublicPage.JiHui_add" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>新增销售机会</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // Date boxes are read-only: the date is asked for.
        function pickdate(box) {
            var d = prompt("请输入日期（yyyy-MM-dd）：", box.value);
            if (d != null) box.value = d;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="4" class="newtd1">新增销售机会</td></tr>
            <tr>
                <td class="newtd2" width="15%">客户：</td>
                <td class="newtd2" width="35%"><asp:Label ID="KhName" runat="server"></asp:Label>
                    <asp:TextBox ID="KhId" runat="server" style="display:none"></asp:TextBox></td>
                <td class="newtd2" width="15%">发现时间：</td>
                <td class="newtd2"><asp:TextBox ID="Shijian" runat="server" CssClass="required" ToolTip="发现时间" onclick="pickdate(this)" Width="120"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2">机会主题：</td>
                <td class="newtd2"><asp:TextBox ID="Zhuti" runat="server" CssClass="required" ToolTip="机会主题" Width="250"></asp:TextBox> *</td>
                <td class="newtd2">机会来源：</td>
                <td class="newtd2"><asp:DropDownList ID="Laiyuan" runat="server"></asp:DropDownList></td>
            </tr>
            <tr>
                <td class="newtd2">提供人：</td>
                <td class="newtd2"><asp:TextBox ID="Tigongren" runat="server" Width="150"></asp:TextBox></td>
                <td class="newtd2">预计签单日期：</td>
                <td class="newtd2"><asp:TextBox ID="QdRiqi" runat="server" CssClass="required" ToolTip="预计签单日期" onclick="pickdate(this)" Width="120"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2">预计金额：</td>
                <td class="newtd2"><asp:TextBox ID="Jine" runat="server" Width="120"></asp:TextBox> 元</td>
                <td class="newtd2">阶段：</td>
                <td class="newtd2"><asp:DropDownList ID="Jieduan" runat="server" CssClass="required" ToolTip="阶段"></asp:DropDownList> *</td>
            </tr>
            <tr>
                <td class="newtd2">可能性：</td>
                <td class="newtd2">
                    <asp:DropDownList ID="Keneng" runat="server">
                        <asp:ListItem Value="1">10%</asp:ListItem><asp:ListItem Value="2">20%</asp:ListItem><asp:ListItem Value="3">30%</asp:ListItem>
                        <asp:ListItem Value="4">40%</asp:ListItem><asp:ListItem Value="5">50%</asp:ListItem><asp:ListItem Value="6">60%</asp:ListItem>
                        <asp:ListItem Value="7">70%</asp:ListItem><asp:ListItem Value="8">80%</asp:ListItem><asp:ListItem Value="9">90%</asp:ListItem>
                        <asp:ListItem Value="10">100%</asp:ListItem>
                    </asp:DropDownList></td>
                <td class="newtd2">状态：</td>
                <td class="newtd2">
                    <asp:RadioButtonList ID="Zhuangtai" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
                        <asp:ListItem Value="1" Selected="True">跟踪</asp:ListItem>
                        <asp:ListItem Value="2">成功</asp:ListItem>
                        <asp:ListItem Value="3">失败</asp:ListItem>
                        <asp:ListItem Value="4">搁置</asp:ListItem>
                        <asp:ListItem Value="5">失效</asp:ListItem>
                    </asp:RadioButtonList></td>
            </tr>
            <tr>
                <td class="newtd2">客户需求：</td>
                <td class="newtd2" colspan="3"><asp:TextBox ID="Xuqiu" runat="server" TextMode="MultiLine" Rows="4" Columns="70"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">备注：</td>
                <td class="newtd2" colspan="3"><asp:TextBox ID="Beizhu" runat="server" TextMode="MultiLine" Rows="4" Columns="70"></asp:TextBox></td>
            </tr>
            <tr>
                <td colspan="4" class="newtd2" align="center">
                    <asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click" />
                    <input type="button" value="关闭" onclick="window.close()" />
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
