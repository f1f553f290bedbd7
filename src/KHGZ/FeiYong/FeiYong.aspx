<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="FeiYong.aspx.cs" Inherits="mivetia.KHGZ.FeiYong.FeiYong" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>销售费用</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // The customer list fills the read-only customer name and the hidden customer id.
        function pickkh(list) {
            document.getElementById("KhId").value = list.value;
            document.getElementById("KhName").value = list.value == "" ? "" : list.options[list.selectedIndex].text;
        }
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
            <tr>
                <td class="newtd1">销售费用</td>
                <td class="newtd1" align="right">
                    <asp:Button ID="AddData" runat="server" Text="新增" OnClick="AddData_Click" />
                    <asp:Button ID="ShowData" runat="server" Text="查看" OnClick="ShowData_Click" />
                    <asp:Button ID="UpdateData" runat="server" Text="修改" OnClick="UpdateData_Click" />
                    <asp:Button ID="DelData" runat="server" Text="删除" OnClick="DelData_Click" />
                </td>
            </tr>
            <tr>
                <td class="newtd2" colspan="2">
                    费用类别：<asp:DropDownList ID="Leibie" runat="server"></asp:DropDownList>
                    状态：<asp:DropDownList ID="Zhuangtai" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="1">等待审批</asp:ListItem><asp:ListItem Value="2">通过审批</asp:ListItem><asp:ListItem Value="3">拒绝审批</asp:ListItem></asp:DropDownList>
                    时间：<asp:TextBox ID="Starttime" runat="server" onclick="pickdate(this)" Width="80"></asp:TextBox>至<asp:TextBox ID="Endtime" runat="server" onclick="pickdate(this)" Width="80"></asp:TextBox>
                    客户：<asp:TextBox ID="KhName" runat="server" Width="120"></asp:TextBox><asp:TextBox ID="KhId" runat="server" style="display:none"></asp:TextBox>
                    <asp:DropDownList ID="KhList" runat="server" DataSourceID="Customers" DataTextField="Name" DataValueField="id" AppendDataBoundItems="true" onchange="pickkh(this)"><asp:ListItem Value="">选择客户</asp:ListItem></asp:DropDownList>
                    <asp:SqlDataSource ID="Customers" runat="server" ConnectionString="<%$ ConnectionStrings:ConnectionString %>"
                        SelectCommand="select id,Name from qp_crm_Customer where IfDel=0 and Username=@username order by id desc">
                        <SelectParameters><asp:SessionParameter Name="username" SessionField="username" Type="String" /></SelectParameters>
                    </asp:SqlDataSource>
                    <asp:Button ID="SearchData" runat="server" Text="查询" OnClick="SearchData_Click" />
                    <asp:Button ID="Button2" runat="server" Text="重置" OnClick="Button2_Click" />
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
                        <asp:Label ID="LabNameVisible" runat="server" Text='<%# Eval("KhName") %>' Visible="false"></asp:Label>
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="KhName" HeaderText="客户" SortExpression="C.ZhuJiJc" />
                <asp:BoundField DataField="LeibieName" HeaderText="费用类别" SortExpression="B.Name" />
                <asp:BoundField DataField="jine" HeaderText="金额" SortExpression="A.jine" />
                <asp:BoundField DataField="Shijian" HeaderText="时间" SortExpression="A.Shijian" DataFormatString="{0:yyyy-MM-dd}" HtmlEncode="false" />
                <asp:TemplateField HeaderText="状态" SortExpression="A.Zhuangtai"><ItemTemplate><%# Eval("Zhuangtai").ToString().Replace("1", "等待审批").Replace("2", "通过审批").Replace("3", "拒绝审批") %></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="Piaoshu" HeaderText="票据张数" />
                <asp:BoundField DataField="SpRealname" HeaderText="审批人" />
                <asp:BoundField DataField="Realname" HeaderText="记录人" SortExpression="A.Realname" />
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
        <table width="100%" cellpadding="0" cellspacing="0"><tr><td class="newtd2" align="right">合计金额：<asp:Label ID="AllMoney" runat="server"></asp:Label> 元</td></tr></table>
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
