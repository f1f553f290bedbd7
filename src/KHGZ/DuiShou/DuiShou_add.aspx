<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DuiShou_add.aspx.cs" Inherits="mivetia.KHGZ.DuiShou.DuiShou_add" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>新增竞争对手</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // The customer list fills the read-only customer name and the hidden customer id.
        function pickkh(list) {
            document.getElementById("KhId").value = list.value;
            document.getElementById("KhName").value = list.value == "" ? "" : list.options[list.selectedIndex].text;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">新增竞争对手</td></tr>
            <tr>
                <td class="newtd2" width="15%">名称：</td>
                <td class="newtd2"><asp:TextBox ID="Mingcheng" runat="server" CssClass="required" ToolTip="名称" Width="300"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2">客户：</td>
                <td class="newtd2"><asp:TextBox ID="KhName" runat="server" CssClass="required" ToolTip="客户" Width="200"></asp:TextBox> *
                    <asp:TextBox ID="KhId" runat="server" style="display:none"></asp:TextBox>
                    <asp:DropDownList ID="KhList" runat="server" DataSourceID="Customers" DataTextField="Name" DataValueField="id" AppendDataBoundItems="true" onchange="pickkh(this)"><asp:ListItem Value="">选择客户</asp:ListItem></asp:DropDownList>
                    <asp:SqlDataSource ID="Customers" runat="server" ConnectionString="<%$ ConnectionStrings:ConnectionString %>"
                        SelectCommand="select id,Name from qp_crm_Customer where IfDel=0 and Username=@username order by id desc">
                        <SelectParameters><asp:SessionParameter Name="username" SessionField="username" Type="String" /></SelectParameters>
                    </asp:SqlDataSource></td>
            </tr>
            <tr>
                <td class="newtd2">对手报价：</td>
                <td class="newtd2"><asp:TextBox ID="Baojia" runat="server" Width="150"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">竞争能力：</td>
                <td class="newtd2"><asp:DropDownList ID="Nengli" runat="server" CssClass="required" ToolTip="竞争能力"></asp:DropDownList> *</td>
            </tr>
            <tr>
                <td class="newtd2">产品比较：</td>
                <td class="newtd2"><asp:TextBox ID="Chanpin" runat="server" TextMode="MultiLine" Rows="3" Columns="70"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">对手优势：</td>
                <td class="newtd2"><asp:TextBox ID="Youshi" runat="server" TextMode="MultiLine" Rows="3" Columns="70"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">对手劣势：</td>
                <td class="newtd2"><asp:TextBox ID="Lieshi" runat="server" TextMode="MultiLine" Rows="3" Columns="70"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">竞争策略：</td>
                <td class="newtd2"><asp:TextBox ID="Celue" runat="server" TextMode="MultiLine" Rows="3" Columns="70"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">备注：</td>
                <td class="newtd2"><asp:TextBox ID="Beizhu" runat="server" TextMode="MultiLine" Rows="3" Columns="70"></asp:TextBox></td>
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
