<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BaoGao.aspx.cs" Inherits="mivetia.Customer.BaoGao" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>客户报告</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // The date box is read-only: the date is asked for (yyyy-MM-dd); an empty answer clears it.
        function pickdate(box) {
            var d = prompt("请输入日期（yyyy-MM-dd）：", box.value);
            if (d != null) box.value = d;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr>
                <td class="newtd1">客户报告</td>
                <td class="newtd1" align="right">
                    标题：<asp:TextBox ID="Titles" runat="server" Width="100"></asp:TextBox>
                    类别：<asp:DropDownList ID="LeiBie" runat="server">
                        <asp:ListItem Value=""></asp:ListItem>
                        <asp:ListItem Value="1">日报</asp:ListItem>
                        <asp:ListItem Value="2">周报</asp:ListItem>
                        <asp:ListItem Value="3">月报</asp:ListItem>
                    </asp:DropDownList>
                    日期：<asp:TextBox ID="Starttime" runat="server" Width="80" onclick="pickdate(this)"></asp:TextBox> 至
                    <asp:TextBox ID="Endtime" runat="server" Width="80" onclick="pickdate(this)"></asp:TextBox>
                    <asp:Button ID="SearchData" runat="server" Text="查询" OnClick="SearchData_Click" />
                    <asp:Button ID="AddData" runat="server" Text="新增" OnClick="AddData_Click" />
                    <asp:Button ID="ShowData" runat="server" Text="查看" OnClick="ShowData_Click" />
                    <asp:Button ID="UpdateData" runat="server" Text="修改" OnClick="UpdateData_Click" />
                    <asp:Button ID="DelData" runat="server" Text="删除" OnClick="DelData_Click" />
                    <asp:Button ID="Button2" runat="server" Text="刷新" OnClick="Button2_Click" />
                    <asp:TextBox ID="KhId" runat="server" style="display:none"></asp:TextBox>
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
                        <asp:Label ID="LabNameVisible" runat="server" Text='<%# Eval("Titles") %>' Visible="false"></asp:Label>
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="Titles" HeaderText="标题" SortExpression="Titles" />
                <asp:TemplateField HeaderText="类别" SortExpression="LeiBie">
                    <ItemTemplate><%# Convert.ToString(Eval("LeiBie")).Replace("1", "日报").Replace("2", "周报").Replace("3", "月报") %></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="NowTimes" HeaderText="日期" SortExpression="NowTimes" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundField DataField="Realname" HeaderText="报告人" SortExpression="Realname" />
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
