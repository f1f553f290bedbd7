<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Hetong13.aspx.cs" Inherits="mivetia.Fenxi.Hetong.Hetong13" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>回款人员/月度统计</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // 开始年月不能晚于结束年月，且须选择人员
        function check_form() {
            var v = function (id) { return parseInt(document.getElementById(id).value, 10); };
            if (document.getElementById("FqUsername").value == "") { alert("请选择人员！"); return false; }
            if (v("SYear") * 12 + v("SMonth") > v("EYear") * 12 + v("EMonth")) {
                alert("开始年月不能晚于结束年月！");
                return false;
            }
            return true;
        }
        // 勾选的人员：FqUsername 为用户编号 'id1,id2,'，FqRealname 为姓名
        function pickRy() {
            var boxes = document.getElementsByName("ry"), u = "", r = [];
            for (var i = 0; i < boxes.length; i++) {
                if (boxes[i].checked) { u += boxes[i].value + ","; r.push(boxes[i].title); }
            }
            document.getElementById("FqUsername").value = u;
            document.getElementById("FqRealname").value = r.join(",");
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:SqlDataSource ID="Users" runat="server" ConnectionString="<%$ ConnectionStrings:ConnectionString %>"
            SelectCommand="select id,Username,Realname from qp_crm_username order by id"></asp:SqlDataSource>
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">合同分析（按人员、月份）</td></tr>
            <tr>
                <td class="newtd2" width="15%">人员：</td>
                <td class="newtd2"><asp:TextBox ID="FqRealname" runat="server" Width="400"></asp:TextBox>
                    <asp:TextBox ID="FqUsername" runat="server" style="display:none"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">选择人员：</td>
                <td class="newtd2">
                    <asp:Repeater ID="UserList" runat="server" DataSourceID="Users">
                        <ItemTemplate><label><input type="checkbox" name="ry" value="<%# Eval("id") %>" title="<%# HttpUtility.HtmlAttributeEncode(Eval("Realname").ToString()) %>" onclick="pickRy()" /><%# HttpUtility.HtmlEncode(Eval("Realname").ToString()) %></label> </ItemTemplate>
                    </asp:Repeater>
                </td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">开始年月：</td>
                <td class="newtd2"><asp:DropDownList ID="SYear" runat="server"></asp:DropDownList>年
                    <asp:DropDownList ID="SMonth" runat="server"></asp:DropDownList>月</td>
            </tr>
            <tr>
                <td class="newtd2">结束年月：</td>
                <td class="newtd2"><asp:DropDownList ID="EYear" runat="server"></asp:DropDownList>年
                    <asp:DropDownList ID="EMonth" runat="server"></asp:DropDownList>月</td>
            </tr>
            <tr>
                <td colspan="2" class="newtd2" align="center"><asp:Button ID="Button2" runat="server" Text="统计" OnClick="Button2_Click" /></td>
            </tr>
        </table>
    </form>
</body>
</html>
