<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="FkFapiao.aspx.cs" Inherits="mivetia.Caiwu.FkFapiao.FkFapiao" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>付款发票</title>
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
                <td class="newtd1">付款发票</td>
                <td class="newtd1" align="right">
                    采购单：<asp:TextBox ID="CgName" runat="server" Width="100"></asp:TextBox>
                    供应商：<asp:TextBox ID="GysName" runat="server" Width="100"></asp:TextBox>
                    内容：<asp:TextBox ID="Neirong" runat="server" Width="100"></asp:TextBox>
                    日期：<asp:TextBox ID="Starttime" runat="server" Width="80" onclick="pickdate(this)"></asp:TextBox>-<asp:TextBox ID="Endtime" runat="server" Width="80" onclick="pickdate(this)"></asp:TextBox>
                    <asp:Button ID="SearchData" runat="server" Text="查询" OnClick="SearchData_Click" />
                    <asp:Button ID="Button2" runat="server" Text="刷新" OnClick="Button2_Click" />
                </td>
            </tr>
        </table>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="15" AllowSorting="True"
            Width="100%" PagerSettings-Visible="false" OnRowDataBound="GridView1_RowDataBound" OnSorting="GridView1_Sorting">
            <Columns>
                <asp:TemplateField HeaderText="发票内容" SortExpression="A.Neirong">
                    <ItemTemplate><a href='FkFapiao_show.aspx?id=<%# Eval("id") %>' class="LinkLine"><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("Neirong"))) %></a></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="CgName" HeaderText="采购单" SortExpression="D.Zhuti" />
                <asp:BoundField DataField="GysName" HeaderText="供应商" SortExpression="C.ZhuJi" />
                <asp:BoundField DataField="LeixingName" HeaderText="发票类型" SortExpression="A.Leixing" />
                <asp:BoundField DataField="Haoma" HeaderText="发票号码" SortExpression="A.Haoma" />
                <asp:BoundField DataField="Jine" HeaderText="金额" SortExpression="A.Jine" />
                <asp:BoundField DataField="Riqi" HeaderText="日期" SortExpression="A.Riqi" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:TemplateField HeaderText="付款" SortExpression="A.Huikuan">
                    <ItemTemplate><%# Convert.ToString(Eval("Huikuan")).Replace("1", "未付款").Replace("2", "已付款") %></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="ARealname" HeaderText="录入人" SortExpression="A.Realname" />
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
