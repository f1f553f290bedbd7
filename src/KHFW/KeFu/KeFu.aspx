<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="KeFu.aspx.cs" Inherits="mivetia.KHFW.KeFu.KeFu" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>客户服务</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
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
                <td class="newtd1">客户服务</td>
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
                    状态：<asp:DropDownList ID="Zhuangtai" runat="server">
                        <asp:ListItem Value="">全部</asp:ListItem>
                        <asp:ListItem Value="1">无需处理</asp:ListItem>
                        <asp:ListItem Value="2">未处理</asp:ListItem>
                        <asp:ListItem Value="3">处理中</asp:ListItem>
                        <asp:ListItem Value="4">处理完成</asp:ListItem>
                    </asp:DropDownList>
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
                <asp:BoundField DataField="Zhuti" HeaderText="服务主题" SortExpression="A.Zhuti" />
                <asp:BoundField DataField="KhName" HeaderText="客户" SortExpression="C.ZhuJiJc" />
                <asp:BoundField DataField="FenleiName" HeaderText="分类" SortExpression="A.Fenlei" />
                <asp:BoundField DataField="FangshiName" HeaderText="方式" SortExpression="A.Fangshi" />
                <asp:BoundField DataField="KaishiSj" HeaderText="开始时间" SortExpression="A.KaishiSj" />
                <asp:BoundField DataField="Zhixingren" HeaderText="执行人" SortExpression="A.Zhixingren" />
                <asp:TemplateField HeaderText="状态" SortExpression="A.Zhuangtai">
                    <ItemTemplate><%# Convert.ToString(Eval("Zhuangtai")).Replace("1", "无需处理").Replace("2", "未处理").Replace("3", "处理中").Replace("4", "处理完成") %></ItemTemplate>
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
