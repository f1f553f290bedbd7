<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SystemLog.aspx.cs" Inherits="mivetia.SystemManage.SystemLog" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>系统日志</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // Clearing the whole log asks first.
        function sc() {
            return confirm("确定要清空全部系统日志吗？") && showwait();
        }
        // The date box is read-only: the date is asked for (yyyy-MM-dd); an empty answer clears it.
        function pickdate(box) {
            var d = prompt("请输入日期（yyyy-MM-dd）：", box.value);
            if (d != null) box.value = d;
        }
        // The user box is read-only: the login name is asked for and kept in Username; an empty answer clears it.
        function pickuser() {
            var u = prompt("请输入用户名：", document.getElementById("Username").value);
            if (u != null) {
                document.getElementById("Username").value = u;
                document.getElementById("Realname").value = u;
            }
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr>
                <td class="newtd1">系统日志</td>
                <td class="newtd1" align="right">
                    日志内容：<asp:TextBox ID="Name" runat="server" Width="120"></asp:TextBox>
                    用户：<asp:TextBox ID="Realname" runat="server" Width="80" onclick="pickuser()"></asp:TextBox>
                    <asp:TextBox ID="Username" runat="server" style="display:none"></asp:TextBox>
                    日期：<asp:TextBox ID="Nowtimes" runat="server" Width="90" onclick="pickdate(this)"></asp:TextBox>
                    <asp:Button ID="SearchData" runat="server" Text="查询" OnClick="SearchData_Click" />
                    <asp:Button ID="DelData" runat="server" Text="删除" OnClick="DelData_Click" />
                    <asp:Button ID="Button3" runat="server" Text="清空日志" OnClick="Button3_Click" />
                    <asp:Button ID="Button2" runat="server" Text="刷新" OnClick="Button2_Click" />
                </td>
            </tr>
        </table>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="15" AllowSorting="True"
            Width="100%" PagerSettings-Visible="false" OnRowDataBound="GridView1_RowDataBound" OnSorting="GridView1_Sorting">
            <Columns>
                <asp:TemplateField HeaderText="选择">
                    <ItemTemplate>
                        <asp:CheckBox ID="CheckSelect" runat="server" />
                        <asp:Label ID="LabVisible" runat="server" Text='<%# Eval("id") %>' Visible="false"></asp:Label>
                        <asp:Label ID="LabNameVisible" runat="server" Text='<%# Eval("Name") %>' Visible="false"></asp:Label>
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="Name" HeaderText="日志内容" SortExpression="Name" />
                <asp:BoundField DataField="Mokuai" HeaderText="模块" SortExpression="Mokuai" />
                <asp:BoundField DataField="Username" HeaderText="用户名" SortExpression="Username" />
                <asp:BoundField DataField="Realname" HeaderText="姓名" SortExpression="Realname" />
                <asp:BoundField DataField="Ip" HeaderText="IP" SortExpression="Ip" />
                <asp:BoundField DataField="Nowtimes" HeaderText="时间" SortExpression="Nowtimes" />
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr>
                <td class="newtd2">
                    共<asp:Label ID="CountsLabel" runat="server"></asp:Label>条记录
                    第<asp:Label ID="CurrentlyPageLabel" runat="server"></asp:Label>/<asp:Label ID="AllPageLabel" runat="server"></asp:Label>页
                    <asp:LinkButton ID="btnFirst" runat="server" OnClick="PagerButtonClick">首页</asp:LinkButton>
                    <asp:LinkButton ID="btnPrev" runat="server" OnClick="PagerButtonClick">上一页</asp:LinkButton>
                    <asp:LinkButton ID="btnNext" runat="server" OnClick="PagerButtonClick">下一页</asp:LinkButton>
                    <asp:LinkButton ID="btnLast" runat="server" OnClick="PagerButtonClick">尾页</asp:LinkButton>
                    转到<asp:TextBox ID="GoPage" runat="server" Width="30"></asp:TextBox>页
                    <asp:Button ID="Button1" runat="server" Text="跳转" OnClick="Button1_Click1" />
                    <input type="hidden" id="SortText" runat="server" />
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
