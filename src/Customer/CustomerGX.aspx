<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CustomerGX.aspx.cs" Inherits="mivetia.Customer.CustomerGX" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>客户关系</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // The date box is read-only: the date is asked for (yyyy-MM-dd); an empty answer clears it.
        function pickdate(box) {
            var d = prompt("请输入日期（yyyy-MM-dd）：", box.value);
            if (d != null) box.value = d;
        }
        // A customer shared with me read-only.
        function openkhxxgx_zd(id) {
            window.open("/PublicPage/CustomerMxGX_zd.aspx?id=" + id, "khxxgx", "width=900,height=650,scrollbars=yes,resizable=yes");
        }
        // A customer shared with me to work on.
        function openkhxxgx_kx(id) {
            window.open("/PublicPage/CustomerMxGX_kx.aspx?id=" + id, "khxxgx", "width=900,height=650,scrollbars=yes,resizable=yes");
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr>
                <td class="newtd1">客户关系（共享给我的客户）</td>
                <td class="newtd1" align="right">
                    客户名称：<asp:TextBox ID="Name" runat="server" Width="100"></asp:TextBox>
                    阶段：<asp:DropDownList ID="JieDuan" runat="server"></asp:DropDownList>
                    录入日：<asp:TextBox ID="Starttime" runat="server" Width="80" onclick="pickdate(this)"></asp:TextBox> 至
                    <asp:TextBox ID="Endtime" runat="server" Width="80" onclick="pickdate(this)"></asp:TextBox>
                    <asp:Button ID="SearchData" runat="server" Text="查询" OnClick="SearchData_Click" />
                    <asp:Button ID="Button2" runat="server" Text="刷新" OnClick="Button2_Click" />
                </td>
            </tr>
        </table>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="15" AllowSorting="True"
            Width="100%" PagerSettings-Visible="false" OnRowDataBound="GridView1_RowDataBound" OnSorting="GridView1_Sorting">
            <Columns>
                <asp:TemplateField HeaderText="客户名称" SortExpression="A.Name">
                    <ItemTemplate>
                        <asp:Label ID="Label3" runat="server"></asp:Label><asp:Label ID="Label4" runat="server"></asp:Label>
                        <asp:Label ID="Lid" runat="server" Text='<%# Eval("id") %>' Visible="false"></asp:Label>
                        <asp:Label ID="Name" runat="server" Text='<%# HttpUtility.HtmlEncode(Convert.ToString(Eval("Name"))) %>' Visible="false"></asp:Label>
                        <asp:Label ID="Labzd" runat="server" Text='<%# Eval("SharingUserZd") %>' Visible="false"></asp:Label>
                        <asp:Label ID="Labkx" runat="server" Text='<%# Eval("SharingUserKx") %>' Visible="false"></asp:Label>
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="简称" SortExpression="A.ZhuJiJc">
                    <ItemTemplate>
                        <asp:Label ID="Label1" runat="server"></asp:Label><asp:Label ID="Label2" runat="server"></asp:Label>
                        <asp:Label ID="ZhuJiJc" runat="server" Text='<%# HttpUtility.HtmlEncode(Convert.ToString(Eval("ZhuJiJc"))) %>' Visible="false"></asp:Label>
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="ZhongLeiName" HeaderText="种类" SortExpression="C.Name" />
                <asp:BoundField DataField="JieDuanName" HeaderText="阶段" SortExpression="B.Name" />
                <asp:BoundField DataField="Realname" HeaderText="共享人" SortExpression="A.Realname" />
                <asp:BoundField DataField="SetTimes" HeaderText="录入日" SortExpression="A.SetTimes" DataFormatString="{0:yyyy-MM-dd}" />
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
