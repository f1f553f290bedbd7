<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BaoXiao.aspx.cs" Inherits="mivetia.Caiwu.BaoXiao.BaoXiao" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>报销单</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // The date boxes are read-only: the date is asked for (yyyy-MM-dd); an empty answer clears it.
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
                <td class="newtd1">报销单</td>
                <td class="newtd1" align="right">
                    客户：<asp:TextBox ID="KhName" runat="server" Width="100"></asp:TextBox>
                    报销人：<asp:TextBox ID="Realname" runat="server" Width="80"></asp:TextBox>
                    状态：<asp:DropDownList ID="Zhuangtai" runat="server">
                        <asp:ListItem Value="0">全部</asp:ListItem>
                        <asp:ListItem Value="1">等待审批</asp:ListItem>
                        <asp:ListItem Value="2">通过审批</asp:ListItem>
                        <asp:ListItem Value="3">拒绝审批</asp:ListItem>
                    </asp:DropDownList>
                    日期：<asp:TextBox ID="Starttime" runat="server" Width="80" onclick="pickdate(this)"></asp:TextBox>-<asp:TextBox ID="Endtime" runat="server" Width="80" onclick="pickdate(this)"></asp:TextBox>
                    <asp:Button ID="SearchData" runat="server" Text="查询" OnClick="SearchData_Click" />
                    <asp:Button ID="Button2" runat="server" Text="刷新" OnClick="Button2_Click" />
                </td>
            </tr>
        </table>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="15" AllowSorting="True"
            Width="100%" PagerSettings-Visible="false" OnRowDataBound="GridView1_RowDataBound" OnSorting="GridView1_Sorting">
            <Columns>
                <asp:TemplateField HeaderText="用途" SortExpression="A.Yongtu">
                    <ItemTemplate><a href='BaoXiao_show.aspx?id=<%# Eval("id") %>' class="LinkLine"><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("Yongtu"))) %></a></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="KhName" HeaderText="客户" SortExpression="C.ZhuJiJc" />
                <asp:BoundField DataField="LeibieName" HeaderText="费用类别" SortExpression="A.Leibie" />
                <asp:BoundField DataField="jine" HeaderText="金额" SortExpression="A.jine" />
                <asp:BoundField DataField="Piaoshu" HeaderText="票据数" SortExpression="A.Piaoshu" />
                <asp:BoundField DataField="Shijian" HeaderText="日期" SortExpression="A.Shijian" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:TemplateField HeaderText="状态" SortExpression="A.Zhuangtai">
                    <ItemTemplate><%# Convert.ToString(Eval("Zhuangtai")).Replace("1", "等待审批").Replace("2", "通过审批").Replace("3", "拒绝审批") %></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="Realname" HeaderText="报销人" SortExpression="A.Realname" />
                <asp:BoundField DataField="SpRealname" HeaderText="审批人" SortExpression="A.SpRealname" />
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr>
                <td class="newtd2">
                    金额合计：<asp:Label ID="AllMoney" runat="server"></asp:Label>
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
