<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="JiaoWang_update.aspx.cs" Inherits="mivetia.PublicPage.JiaoWang_update" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>修改交往记录</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // Date boxes are read-only: the date is asked for.
        function pickdate(box) {
            var d = prompt("请输入日期（yyyy-MM-dd）：", box.value);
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
            <tr><td colspan="2" class="newtd1">修改交往记录</td></tr>
            <tr>
                <td class="newtd2" width="15%">客户：</td>
                <td class="newtd2"><asp:Label ID="KhName" runat="server"></asp:Label>
                    <asp:TextBox ID="KhId" runat="server" style="display:none"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">主题：</td>
                <td class="newtd2"><asp:TextBox ID="Zhuti" runat="server" CssClass="required" ToolTip="主题" Width="300"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2">时间：</td>
                <td class="newtd2"><asp:TextBox ID="Shijian" runat="server" CssClass="required" ToolTip="时间" onclick="pickdate(this)" Width="120"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2">交往类型：</td>
                <td class="newtd2"><asp:DropDownList ID="Leixing" runat="server"></asp:DropDownList></td>
            </tr>
            <tr>
                <td class="newtd2">联系人：</td>
                <td class="newtd2"><asp:TextBox ID="Lxr" runat="server" Width="200"></asp:TextBox></td>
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
                <td colspan="2" class="newtd2" align="center">
                    <asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click" />
                    <input type="button" value="关闭" onclick="window.close()" />
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
