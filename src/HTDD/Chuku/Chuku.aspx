<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Chuku.aspx.cs" Inherits="mivetia.HTDD.Chuku.Chuku" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>出库单</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // 日期框只读：按 yyyy-MM-dd 输入日期
        function pickdate(box) {
            var d = prompt("请输入日期（yyyy-MM-dd）：", box.value);
            if (d != null) box.value = d;
        }
        // 选择合同：合同窗口填写 HtDd 和 HtDdName
        function openht() {
            window.open("/OpenWindows/OpenHeTong.aspx?requeststr=HtDd,HtDdName", "ht", "width=650,height=450,scrollbars=yes");
        }
        // 选择产品：产品窗口填写 CpId 和 CpName
        function opencp() {
            window.open("/OpenWindows/OpenChangPin.aspx?type=&requeststr=CpId,CpName", "cp", "width=760,height=500,scrollbars=yes");
        }
        // 清除某个查询条件（只读的名称框和它的 id 框）
        function clearbox(nameId, idId) {
            document.getElementById(nameId).value = "";
            document.getElementById(idId).value = "";
            return false;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr>
                <td class="newtd1">出库单</td>
                <td class="newtd1" align="right">
                    <asp:Button ID="AddData" runat="server" Text="新增" OnClick="AddData_Click" />
                </td>
            </tr>
            <tr>
                <td class="newtd2" colspan="2">
                    合同：<asp:TextBox ID="HtDdName" runat="server" Width="120" onclick="openht()"></asp:TextBox><asp:TextBox ID="HtDd" runat="server" style="display:none"></asp:TextBox><a href="#" onclick="return clearbox('HtDdName','HtDd')">清除</a>
                    客户：<asp:TextBox ID="KhName" runat="server" Width="100"></asp:TextBox><asp:TextBox ID="KhId" runat="server" style="display:none"></asp:TextBox><a href="#" onclick="return clearbox('KhName','KhId')">清除</a>
                    标题：<asp:TextBox ID="Biaoti" runat="server" Width="100"></asp:TextBox>
                    仓库：<asp:DropDownList ID="CkId" runat="server"></asp:DropDownList>
                    日期：<asp:TextBox ID="Starttime" runat="server" Width="80" onclick="pickdate(this)"></asp:TextBox>至<asp:TextBox ID="Endtime" runat="server" Width="80" onclick="pickdate(this)"></asp:TextBox>
                    <asp:Button ID="SearchData" runat="server" Text="查询" OnClick="SearchData_Click" />
                    <asp:Button ID="Button2" runat="server" Text="显示全部" OnClick="Button2_Click" />
                </td>
            </tr>
        </table>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" Width="100%" AllowPaging="True" PageSize="15" PagerSettings-Visible="false" AllowSorting="True" OnSorting="GridView1_Sorting" OnRowDataBound="GridView1_RowDataBound" OnRowCommand="GridView1_RowCommand">
            <Columns>
                <asp:TemplateField HeaderText="标题" SortExpression="A.Biaoti">
                    <ItemTemplate><a href="Chuku_show.aspx?id=<%# Eval("id") %>"><%# HttpUtility.HtmlEncode(Eval("Biaoti").ToString()) %></a></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="HtDdName" HeaderText="合同" SortExpression="D.Zhuti" />
                <asp:BoundField DataField="KhName" HeaderText="客户" SortExpression="C.ZhuJiJc" />
                <asp:BoundField DataField="CkName" HeaderText="仓库" SortExpression="B.Name" />
                <asp:BoundField DataField="Riqi" HeaderText="日期" SortExpression="A.Riqi" DataFormatString="{0:yyyy-MM-dd}" HtmlEncode="false" />
                <asp:TemplateField HeaderText="状态" SortExpression="A.Zhuangtai">
                    <ItemTemplate><%# Eval("Zhuangtai").ToString() == "1" ? "等待库管确认" : Eval("Zhuangtai").ToString() == "2" ? "已出库" : Eval("Zhuangtai").ToString() == "3" ? "已撤消" : "" %></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="ARealname" HeaderText="录入人" SortExpression="A.Realname" />
                <asp:TemplateField HeaderText="操作">
                    <ItemTemplate><asp:Label ID="Lzt" runat="server" Text='<%# Eval("Zhuangtai") %>' Visible="false"></asp:Label><asp:Label ID="Lid" runat="server" Text='<%# Eval("id") %>' Visible="false"></asp:Label><asp:Label ID="Label2" runat="server"></asp:Label>
                        <asp:LinkButton ID="ShanChu" runat="server" CommandName="ShanChu" CommandArgument='<%# Eval("id") %>'>删除</asp:LinkButton></ItemTemplate>
                </asp:TemplateField>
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
