<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="HuiKuanJL.aspx.cs" Inherits="mivetia.HTDD.HuiKuanJL.HuiKuanJL" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>回款记录</title>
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
        function openkpxx(id) {
            window.open("/HTDD/KaiPiao/AddKaiPiao.aspx?id=" + id, "_blank", "width=800,height=500,scrollbars=yes,resizable=yes");
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr>
                <td class="newtd1">回款记录</td>
                <td class="newtd1" align="right">
                    <asp:Button ID="AddData" runat="server" Text="新增" OnClick="AddData_Click" />
                    <asp:Button ID="ShowData" runat="server" Text="查看" OnClick="ShowData_Click" />
                    <asp:Button ID="UpdateData" runat="server" Text="修改" OnClick="UpdateData_Click" />
                    <asp:Button ID="DelData" runat="server" Text="删除" OnClick="DelData_Click" />
                </td>
            </tr>
            <tr>
                <td class="newtd2" colspan="2">
                    合同：<asp:TextBox ID="HtDdName" runat="server" Width="120" onclick="openht()"></asp:TextBox><asp:TextBox ID="HtDd" runat="server" style="display:none"></asp:TextBox><a href="#" onclick="return clearbox('HtDdName','HtDd')">清除</a>
                    客户：<asp:TextBox ID="KhName" runat="server" Width="100"></asp:TextBox><asp:TextBox ID="KhId" runat="server" style="display:none"></asp:TextBox><a href="#" onclick="return clearbox('KhName','KhId')">清除</a>
                    回款日期：<asp:TextBox ID="Starttime" runat="server" Width="80" onclick="pickdate(this)"></asp:TextBox>至<asp:TextBox ID="Endtime" runat="server" Width="80" onclick="pickdate(this)"></asp:TextBox>
                    <asp:Button ID="SearchData" runat="server" Text="查询" OnClick="SearchData_Click" />
                    <asp:Button ID="Button2" runat="server" Text="显示全部" OnClick="Button2_Click" />
                </td>
            </tr>
            <tr><td class="newtd2" colspan="2">合计金额：<asp:Label ID="AllMoney" runat="server"></asp:Label></td></tr>
        </table>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" Width="100%" AllowPaging="True" PageSize="15" PagerSettings-Visible="false" AllowSorting="True" OnSorting="GridView1_Sorting" OnRowDataBound="GridView1_RowDataBound">
            <Columns>
                <asp:TemplateField HeaderText="选择">
                    <ItemTemplate>
                        <asp:CheckBox ID="CheckSelect" runat="server" />
                        <asp:Label ID="LabVisible" runat="server" Text='<%# Eval("id") %>' Visible="false"></asp:Label>
                        <asp:Label ID="LabNameVisible" runat="server" Text='<%# Eval("HtDdName") %>' Visible="false"></asp:Label>
                        <asp:Label ID="JfJL" runat="server" Text='<%# Eval("Fapiao") %>' Visible="false"></asp:Label><asp:Label ID="jfid" runat="server" Text='<%# Eval("id") %>' Visible="false"></asp:Label>
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="HtDdName" HeaderText="合同" SortExpression="D.Zhuti" />
                <asp:BoundField DataField="KhName" HeaderText="客户" SortExpression="C.ZhuJiJc" />
                <asp:BoundField DataField="HuikuanRq" HeaderText="回款日期" SortExpression="A.HuikuanRq" DataFormatString="{0:yyyy-MM-dd}" HtmlEncode="false" />
                <asp:BoundField DataField="Qici" HeaderText="期次" SortExpression="A.Qici" />
                <asp:BoundField DataField="Jine" HeaderText="金额" SortExpression="A.Jine" />
                <asp:TemplateField HeaderText="开票" SortExpression="A.Fapiao">
                    <ItemTemplate><%# Eval("Fapiao").ToString() == "1" ? "未开票" : Eval("Fapiao").ToString() == "2" ? "已开票" : Eval("Fapiao").ToString() == "3" ? "无需开票" : "" %></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="ARealname" HeaderText="录入人" SortExpression="A.Realname" />
                <asp:TemplateField HeaderText="操作">
                    <ItemTemplate><asp:Label ID="Label1" runat="server"></asp:Label></ItemTemplate>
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
