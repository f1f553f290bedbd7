<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CustomerLxr.aspx.cs" Inherits="mivetia.Customer.CustomerLxr" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>客户联系人</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // 手机号码打开发送短信的窗口
        function sendsms(tel) {
            window.open("/PublicPage/SeadMessage.aspx?sms=" + encodeURIComponent(tel), "sms", "width=500,height=300,scrollbars=yes");
            return false;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr>
                <td class="newtd1">客户联系人</td>
                <td class="newtd1" align="right">
                    姓名：<asp:TextBox ID="XingMing" runat="server" Width="100"></asp:TextBox>
                    客户名称：<asp:TextBox ID="KhName" runat="server" Width="100"></asp:TextBox>
                    <asp:Button ID="SearchData" runat="server" Text="查询" OnClick="SearchData_Click" />
                    <asp:Button ID="AddData" runat="server" Text="新增" OnClick="AddData_Click" />
                    <asp:Button ID="ShowData" runat="server" Text="查看" OnClick="ShowData_Click" />
                    <asp:Button ID="UpdateData" runat="server" Text="修改" OnClick="UpdateData_Click" />
                    <asp:Button ID="DelData" runat="server" Text="删除" OnClick="DelData_Click" />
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
                        <asp:Label ID="LabNameVisible" runat="server" Text='<%# Eval("XingMing") %>' Visible="false"></asp:Label>
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="XingMing" HeaderText="姓名" SortExpression="A.XingMing" />
                <asp:BoundField DataField="KhName" HeaderText="客户名称" SortExpression="C.Name" />
                <asp:BoundField DataField="XingBie" HeaderText="性别" SortExpression="A.XingBie" />
                <asp:BoundField DataField="Zhiwu" HeaderText="职务" SortExpression="A.Zhiwu" />
                <asp:BoundField DataField="Dianhu" HeaderText="电话" SortExpression="A.Dianhu" />
                <asp:TemplateField HeaderText="手机" SortExpression="A.YidongDH">
                    <ItemTemplate><a href="#" onclick='return sendsms(<%# HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(Convert.ToString(Eval("YidongDH")), true)) %>)'><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("YidongDH"))) %></a></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="Youjian" HeaderText="邮件" SortExpression="A.Youjian" />
                <asp:TemplateField HeaderText="类型" SortExpression="A.Leixing">
                    <ItemTemplate><%# Convert.ToString(Eval("Leixing")) == "2" ? "主联系人" : "联系人" %></ItemTemplate>
                </asp:TemplateField>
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
