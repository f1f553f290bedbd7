<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="HsCustomer.aspx.cs" Inherits="mivetia.Customer.HsCustomer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>客户回收站</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // The date box is read-only: the date is asked for (yyyy-MM-dd); an empty answer clears it.
        function pickdate(box) {
            var d = prompt("请输入日期（yyyy-MM-dd）：", box.value);
            if (d != null) box.value = d;
        }
        // Deleting from the recycle bin removes the customers for good: at least one ticked, asked first.
        function _del() {
            if (checkedRows() == 0) {
                alert("请选择要删除的记录！");
                return false;
            }
            return confirm("彻底删除后不能恢复，确定要删除选中的客户吗？") && showwait();
        }
        // The deleted customer's detail page.
        function openkhxx(id) {
            window.open("/PublicPage/CustomerMxHs.aspx?id=" + id, "khxx", "width=900,height=650,scrollbars=yes,resizable=yes");
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr>
                <td class="newtd1">客户回收站</td>
                <td class="newtd1" align="right">
                    客户名称：<asp:TextBox ID="Name" runat="server" Width="100"></asp:TextBox>
                    病情：<asp:DropDownList ID="JieDuan" runat="server"></asp:DropDownList>
                    录入日：<asp:TextBox ID="Starttime" runat="server" Width="80" onclick="pickdate(this)"></asp:TextBox> 至
                    <asp:TextBox ID="Endtime" runat="server" Width="80" onclick="pickdate(this)"></asp:TextBox>
                    <asp:Button ID="SearchData" runat="server" Text="查询" OnClick="SearchData_Click" />
                    <asp:Button ID="UpdateData" runat="server" Text="还原" OnClick="UpdateData_Click" />
                    <asp:Button ID="DelData" runat="server" Text="彻底删除" OnClick="DelData_Click" />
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
                <asp:TemplateField HeaderText="客户名称" SortExpression="A.Name">
                    <ItemTemplate><a href="javascript:void(0)" class="LinkLine" onclick='openkhxx(<%# Eval("id") %>)'><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("Name"))) %></a></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="ZhuJiJc" HeaderText="简称" SortExpression="A.ZhuJiJc" />
                <asp:BoundField DataField="ZhongLeiName" HeaderText="种类" SortExpression="C.Name" />
                <asp:BoundField DataField="JieDuanName" HeaderText="病情" SortExpression="B.Name" />
                <asp:BoundField DataField="SetTimes" HeaderText="录入日" SortExpression="A.SetTimes" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundField DataField="UpdateTimes" HeaderText="修改日" SortExpression="A.UpdateTimes" DataFormatString="{0:yyyy-MM-dd}" />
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
