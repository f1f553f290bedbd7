<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="JianKong_add.aspx.cs" Inherits="mivetia.SystemManage.JianKong_add" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>新增监控设置</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // The user list below fills the read-only name fields and the hidden user-name fields:
        // the supervisor (one user) and the users watched (RyUsername 'u1,u2').
        function pickZg(box) {
            document.getElementById("ZgUsername").value = box.value;
            document.getElementById("ZgRealname").value = box.title;
        }
        function pickRy() {
            var boxes = document.getElementsByName("ry"), u = [], r = [];
            for (var i = 0; i < boxes.length; i++) {
                if (boxes[i].checked) { u.push(boxes[i].value); r.push(boxes[i].title); }
            }
            document.getElementById("RyUsername").value = u.join(",");
            document.getElementById("RyRealname").value = r.join(",");
        }
        window.onload = function () {
            var zg = document.getElementById("ZgUsername").value, ry = "," + document.getElementById("RyUsername").value + ",";
            var zgs = document.getElementsByName("zg"), rys = document.getElementsByName("ry");
            for (var i = 0; i < zgs.length; i++) zgs[i].checked = zgs[i].value == zg;
            for (var i = 0; i < rys.length; i++) rys[i].checked = ry.indexOf("," + rys[i].value + ",") >= 0;
        };
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:SqlDataSource ID="Users" runat="server" ConnectionString="<%$ ConnectionStrings:ConnectionString %>"
            SelectCommand="select Username,Realname from qp_crm_username order by id"></asp:SqlDataSource>
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">监控设置</td></tr>
            <tr>
                <td class="newtd2" width="15%">主管：</td>
                <td class="newtd2"><asp:TextBox ID="ZgRealname" runat="server" CssClass="required" ToolTip="主管"></asp:TextBox> *
                    <asp:TextBox ID="ZgUsername" runat="server" style="display:none"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">监控人员：</td>
                <td class="newtd2"><asp:TextBox ID="RyRealname" runat="server" CssClass="required" ToolTip="监控人员" Width="400"></asp:TextBox> *
                    <asp:TextBox ID="RyUsername" runat="server" style="display:none"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">选择用户：</td>
                <td class="newtd2">
                    <asp:Repeater ID="UserList" runat="server" DataSourceID="Users">
                        <ItemTemplate>
                            <div><%# HttpUtility.HtmlEncode(Eval("Realname").ToString()) %>（<%# HttpUtility.HtmlEncode(Eval("Username").ToString()) %>）：
                                <label><input type="radio" name="zg" value="<%# HttpUtility.HtmlAttributeEncode(Eval("Username").ToString()) %>" title="<%# HttpUtility.HtmlAttributeEncode(Eval("Realname").ToString()) %>" onclick="pickZg(this)" />主管</label>
                                <label><input type="checkbox" name="ry" value="<%# HttpUtility.HtmlAttributeEncode(Eval("Username").ToString()) %>" title="<%# HttpUtility.HtmlAttributeEncode(Eval("Realname").ToString()) %>" onclick="pickRy()" />监控人员</label></div>
                        </ItemTemplate>
                    </asp:Repeater>
                </td>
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
