<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TouSu.aspx.cs" Inherits="mivetia.KHFW.TouSu.TouSu" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>客户投诉</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // The date boxes are read-only: the date is asked for (yyyy-MM-dd); an empty answer clears it.
        function pickdate(box) {
            var d = prompt("请输入日期（yyyy-MM-dd）：", box.value);
            if (d != null) box.value = d;
        }
        // The customer is chosen in the customer list (found by part of its name), which fills KhId and KhName;
        // an empty answer clears the customer.
        function openkh() {
            var kh = prompt("请输入客户名称（可输入部分名称）：", "");
            if (kh == null) return;
            if (kh == "") {
                document.getElementById("KhId").value = "";
                document.getElementById("KhName").value = "";
                return;
            }
            window.open("/KHFW/Kongzhitai/khlist.aspx?kh=" + encodeURIComponent(kh), "kh", "width=500,height=400,scrollbars=yes");
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr>
                <td class="newtd1">客户投诉</td>
                <td class="newtd1" align="right">
                    <asp:Button ID="AddData" runat="server" Text="新增" OnClick="AddData_Click" />
                    <asp:Button ID="ShowData" runat="server" Text="查看" OnClick="ShowData_Click" />
                    <asp:Button ID="UpdateData" runat="server" Text="修改" OnClick="UpdateData_Click" />
                    <asp:Button ID="DelData" runat="server" Text="删除" OnClick="DelData_Click" />
                    <asp:Button ID="Button2" runat="server" Text="刷新" OnClick="Button2_Click" />
                </td>
            </tr>
            <tr>
                <td class="newtd2" colspan="2">
                    主题：<asp:TextBox ID="Zhuti" runat="server" Width="100"></asp:TextBox>
                    客户：<asp:TextBox ID="KhName" runat="server" Width="100" onclick="openkh()"></asp:TextBox>
                    <asp:TextBox ID="KhId" runat="server" style="display:none"></asp:TextBox>
                    分类：<asp:DropDownList ID="Fenlei" runat="server"></asp:DropDownList>
                    时间：<asp:TextBox ID="Starttime" runat="server" Width="80" onclick="pickdate(this)"></asp:TextBox>-<asp:TextBox ID="Endtime" runat="server" Width="80" onclick="pickdate(this)"></asp:TextBox>
                    接待人：<asp:TextBox ID="Jiedai" runat="server" Width="80"></asp:TextBox>
                    <asp:Button ID="SearchData" runat="server" Text="查询" OnClick="SearchData_Click" />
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
                        <asp:Label ID="LabNameVisible" runat="server" Text='<%# Eval("Zhuti") %>' Visible="false"></asp:Label>
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="Zhuti" HeaderText="投诉主题" SortExpression="A.Zhuti" />
                <asp:BoundField DataField="KhName" HeaderText="客户" SortExpression="C.ZhuJiJc" />
                <asp:BoundField DataField="FenleiName" HeaderText="分类" SortExpression="A.Fenlei" />
                <asp:BoundField DataField="Jiedai" HeaderText="接待人" SortExpression="A.Jiedai" />
                <asp:BoundField DataField="Shijian" HeaderText="投诉时间" SortExpression="A.Shijian" />
                <asp:TemplateField HeaderText="紧急程度" SortExpression="A.Chengdu">
                    <ItemTemplate><%# Convert.ToString(Eval("Chengdu")).Replace("3", "非常紧急").Replace("2", "紧急").Replace("1", "普通") %></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="处理结果" SortExpression="A.Jieguo">
                    <ItemTemplate><%# Convert.ToString(Eval("Jieguo")).Replace("3", "处理完成").Replace("2", "处理中").Replace("1", "未处理") %></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="Realname" HeaderText="录入人" SortExpression="A.Realname" />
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
