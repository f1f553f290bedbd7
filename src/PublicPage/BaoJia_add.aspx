<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BaoJia_add.aspx.cs" Inherits="mivetia.PublicPage.BaoJia_add" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>新增报价记录</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // The product list fills the read-only product name and the hidden product id.
        function pickcp(list) {
            document.getElementById("CpId").value = list.value;
            document.getElementById("CpName").value = list.value == "" ? "" : list.options[list.selectedIndex].text;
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
            <tr><td colspan="4" class="newtd1">新增报价记录</td></tr>
            <tr>
                <td class="newtd2" width="15%">报价主题：</td>
                <td class="newtd2" colspan="3"><asp:TextBox ID="Zhuti" runat="server" CssClass="required" ToolTip="报价主题" Width="300"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2">客户：</td>
                <td class="newtd2" colspan="3"><asp:Label ID="KhName" runat="server"></asp:Label>
                    <asp:TextBox ID="KhId" runat="server" style="display:none"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">产品：</td>
                <td class="newtd2" colspan="3"><asp:TextBox ID="CpName" runat="server" CssClass="required" ToolTip="产品" Width="200"></asp:TextBox> *
                    <asp:TextBox ID="CpId" runat="server" style="display:none"></asp:TextBox>
                    <asp:DropDownList ID="CpList" runat="server" DataSourceID="Products" DataTextField="Mingcheng" DataValueField="id" AppendDataBoundItems="true" onchange="pickcp(this)"><asp:ListItem Value="">选择产品</asp:ListItem></asp:DropDownList>
                    <asp:SqlDataSource ID="Products" runat="server" ConnectionString="<%$ ConnectionStrings:ConnectionString %>"
                        SelectCommand="select id,Mingcheng from qp_crm_ChangPin where ifdel=0 order by id desc"></asp:SqlDataSource></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">报价：</td>
                <td class="newtd2" width="35%"><asp:TextBox ID="Baojia" runat="server" CssClass="required" ToolTip="报价" Width="120"></asp:TextBox> *</td>
                <td class="newtd2" width="15%">报价时间：</td>
                <td class="newtd2"><asp:TextBox ID="Shijian" runat="server" CssClass="required" ToolTip="报价时间" onclick="pickdate(this)" Width="120"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2">接收人：</td>
                <td class="newtd2"><asp:TextBox ID="Jieshouren" runat="server" Width="120"></asp:TextBox></td>
                <td class="newtd2">报价人：</td>
                <td class="newtd2"><asp:TextBox ID="BaoJiaren" runat="server" Width="120"></asp:TextBox>
                    <asp:DropDownList ID="normalcontent" runat="server" onchange="if (this.value != '') document.getElementById('BaoJiaren').value = this.value;"></asp:DropDownList></td>
            </tr>
            <tr>
                <td class="newtd2">交付说明：</td>
                <td class="newtd2" colspan="3"><asp:TextBox ID="Jiaofu" runat="server" TextMode="MultiLine" Rows="3" Columns="70"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">付款说明：</td>
                <td class="newtd2" colspan="3"><asp:TextBox ID="Fukuan" runat="server" TextMode="MultiLine" Rows="3" Columns="70"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">运输说明：</td>
                <td class="newtd2" colspan="3"><asp:TextBox ID="Yunshu" runat="server" TextMode="MultiLine" Rows="3" Columns="70"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">备注：</td>
                <td class="newtd2" colspan="3"><asp:TextBox ID="Beizhu" runat="server" TextMode="MultiLine" Rows="3" Columns="70"></asp:TextBox></td>
            </tr>
            <tr>
                <td colspan="4" class="newtd2" align="center">
                    <asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click" />
                    <input type="button" value="关闭" onclick="window.close()" />
                    <asp:TextBox ID="CyUser" runat="server" style="display:none"></asp:TextBox>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
