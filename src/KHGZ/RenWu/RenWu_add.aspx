<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="RenWu_add.aspx.cs" Inherits="mivetia.KHGZ.RenWu.RenWu_add" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>新增待办事宜</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // The customer list fills the read-only customer name and the hidden customer id.
        function pickkh(list) {
            document.getElementById("KhId").value = list.value;
            document.getElementById("KhName").value = list.value == "" ? "" : list.options[list.selectedIndex].text;
        }
        // The time box is read-only: the time is asked for.
        function picktime(box) {
            var d = prompt("请输入事务时间（yyyy-MM-dd HH:mm）：", box.value);
            if (d != null) box.value = d;
        }
        // The user list fills the participants: user names in CyUser, real names in CyName ('u1,u2,').
        function pickcy() {
            var boxes = document.getElementsByName("cy"), u = "", r = "";
            for (var i = 0; i < boxes.length; i++) {
                if (boxes[i].checked) { u += boxes[i].value + ","; r += boxes[i].title + ","; }
            }
            document.getElementById("CyUser").value = u;
            document.getElementById("CyName").value = r;
        }
        window.onload = function () {
            var cy = "," + document.getElementById("CyUser").value, boxes = document.getElementsByName("cy");
            for (var i = 0; i < boxes.length; i++) boxes[i].checked = cy.indexOf("," + boxes[i].value + ",") >= 0;
        };
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">新增待办事宜</td></tr>
            <tr>
                <td class="newtd2" width="15%">主题：</td>
                <td class="newtd2"><asp:TextBox ID="Zhuti" runat="server" CssClass="required" ToolTip="主题" Width="300"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2">客户：</td>
                <td class="newtd2"><asp:TextBox ID="KhName" runat="server" Width="200"></asp:TextBox>
                    <asp:TextBox ID="KhId" runat="server" style="display:none"></asp:TextBox>
                    <asp:DropDownList ID="KhList" runat="server" DataSourceID="Customers" DataTextField="Name" DataValueField="id" AppendDataBoundItems="true" onchange="pickkh(this)"><asp:ListItem Value="">选择客户</asp:ListItem></asp:DropDownList>
                    <asp:SqlDataSource ID="Customers" runat="server" ConnectionString="<%$ ConnectionStrings:ConnectionString %>"
                        SelectCommand="select id,Name from qp_crm_Customer where IfDel=0 and Username=@username order by id desc">
                        <SelectParameters><asp:SessionParameter Name="username" SessionField="username" Type="String" /></SelectParameters>
                    </asp:SqlDataSource></td>
            </tr>
            <tr>
                <td class="newtd2">联系人：</td>
                <td class="newtd2"><asp:TextBox ID="Lxr" runat="server" Width="200"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">事务时间：</td>
                <td class="newtd2"><asp:TextBox ID="Shijian" runat="server" CssClass="required" ToolTip="事务时间" onclick="picktime(this)" Width="200"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2">类型：</td>
                <td class="newtd2"><asp:DropDownList ID="Leixing" runat="server"></asp:DropDownList></td>
            </tr>
            <tr>
                <td class="newtd2">状态：</td>
                <td class="newtd2">
                    <asp:RadioButtonList ID="Zhuangtai" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
                        <asp:ListItem Value="1" Selected="True">未结束</asp:ListItem>
                        <asp:ListItem Value="2">已结束</asp:ListItem>
                        <asp:ListItem Value="3">取消</asp:ListItem>
                    </asp:RadioButtonList>
                </td>
            </tr>
            <tr>
                <td class="newtd2">参与人：</td>
                <td class="newtd2"><asp:TextBox ID="CyName" runat="server" Width="400"></asp:TextBox>
                    <asp:TextBox ID="CyUser" runat="server" style="display:none"></asp:TextBox><br />
                    <asp:Repeater ID="UserList" runat="server" DataSourceID="Users">
                        <ItemTemplate><label><input type="checkbox" name="cy" value="<%# HttpUtility.HtmlAttributeEncode(Eval("Username").ToString()) %>" title="<%# HttpUtility.HtmlAttributeEncode(Eval("Realname").ToString()) %>" onclick="pickcy()" /><%# HttpUtility.HtmlEncode(Eval("Realname").ToString()) %></label> </ItemTemplate>
                    </asp:Repeater>
                    <asp:SqlDataSource ID="Users" runat="server" ConnectionString="<%$ ConnectionStrings:ConnectionString %>"
                        SelectCommand="select Username,Realname from qp_crm_username order by id"></asp:SqlDataSource></td>
            </tr>
            <tr>
                <td class="newtd2">描述：</td>
                <td class="newtd2"><asp:TextBox ID="Miaoshu" runat="server" TextMode="MultiLine" Rows="6" Columns="70"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">提醒：</td>
                <td class="newtd2"><asp:CheckBox ID="CheckBox2" runat="server" Text="到事务时间时短信提醒参与人" /></td>
            </tr>
            <tr>
                <td colspan="2" class="newtd2" align="center">
                    <asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click" />
                    <input type="button" value="返回" onclick="window.location.href='RenWu.aspx'" />
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
