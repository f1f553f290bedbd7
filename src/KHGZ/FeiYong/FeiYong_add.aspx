<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="FeiYong_add.aspx.cs" Inherits="mivetia.KHGZ.FeiYong.FeiYong_add" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>新增销售费用</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // The customer list fills the read-only customer name and the hidden customer id.
        function pickkh(list) {
            document.getElementById("KhId").value = list.value;
            document.getElementById("KhName").value = list.value == "" ? "" : list.options[list.selectedIndex].text;
        }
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
            <tr><td colspan="2" class="newtd1">新增销售费用</td></tr>
            <tr>
                <td class="newtd2" width="15%">客户：</td>
                <td class="newtd2"><asp:TextBox ID="KhName" runat="server" CssClass="required" ToolTip="客户" Width="200"></asp:TextBox> *
                    <asp:TextBox ID="KhId" runat="server" style="display:none"></asp:TextBox>
                    <asp:DropDownList ID="KhList" runat="server" DataSourceID="Customers" DataTextField="Name" DataValueField="id" AppendDataBoundItems="true" onchange="pickkh(this)"><asp:ListItem Value="">选择客户</asp:ListItem></asp:DropDownList>
                    <asp:SqlDataSource ID="Customers" runat="server" ConnectionString="<%$ ConnectionStrings:ConnectionString %>"
                        SelectCommand="select id,Name from qp_crm_Customer where IfDel=0 and Username=@username order by id desc">
                        <SelectParameters><asp:SessionParameter Name="username" SessionField="username" Type="String" /></SelectParameters>
                    </asp:SqlDataSource></td>
            </tr>
            <tr>
                <td class="newtd2">费用类别：</td>
                <td class="newtd2"><asp:DropDownList ID="Leibie" runat="server" CssClass="required" ToolTip="费用类别"></asp:DropDownList> *</td>
            </tr>
            <tr>
                <td class="newtd2">金额：</td>
                <td class="newtd2"><asp:TextBox ID="jine" runat="server" CssClass="required" ToolTip="金额" Width="120"></asp:TextBox> 元 *</td>
            </tr>
            <tr>
                <td class="newtd2">时间：</td>
                <td class="newtd2"><asp:TextBox ID="Shijian" runat="server" CssClass="required" ToolTip="时间" onclick="pickdate(this)" Width="120"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2">票据张数：</td>
                <td class="newtd2"><asp:TextBox ID="Piaoshu" runat="server" Width="60"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">用途：</td>
                <td class="newtd2"><asp:TextBox ID="Yongtu" runat="server" Width="400"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">备注：</td>
                <td class="newtd2"><asp:TextBox ID="Beizhu" runat="server" TextMode="MultiLine" Rows="4" Columns="70"></asp:TextBox></td>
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
