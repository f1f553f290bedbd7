<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="HeTong.aspx.cs" Inherits="mivetia.HTDD.HeTong.HeTong" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>合同/订单</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // 日期框只读：按 yyyy-MM-dd 输入日期
        function pickdate(box) {
            var d = prompt("请输入日期（yyyy-MM-dd）：", box.value);
            if (d != null) box.value = d;
        }
        // The customer list fills the read-only customer name and the hidden customer id.
        function pickkh(list) {
            document.getElementById("KhId").value = list.value;
            document.getElementById("KhName").value = list.value == "" ? "" : list.options[list.selectedIndex].text;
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
                <td class="newtd1">合同/订单</td>
                <td class="newtd1" align="right">
                    <asp:Button ID="AddData" runat="server" Text="新增" OnClick="AddData_Click" />
                    <asp:Button ID="UpdateData" runat="server" Text="修改" OnClick="UpdateData_Click" />
                    <asp:Button ID="DelData" runat="server" Text="删除" OnClick="DelData_Click" />
                </td>
            </tr>
            <tr>
                <td class="newtd2" colspan="2">
                    客户：<asp:TextBox ID="KhName" runat="server" Width="120"></asp:TextBox><asp:TextBox ID="KhId" runat="server" style="display:none"></asp:TextBox><a href="#" onclick="return clearbox('KhName','KhId')">清除</a>
                    <asp:DropDownList ID="KhList" runat="server" DataSourceID="Customers" DataTextField="Name" DataValueField="id" AppendDataBoundItems="true" onchange="pickkh(this)"><asp:ListItem Value="">选择客户</asp:ListItem></asp:DropDownList>
                    <asp:SqlDataSource ID="Customers" runat="server" ConnectionString="<%$ ConnectionStrings:ConnectionString %>"
                        SelectCommand="select id,Name from qp_crm_Customer where IfDel=0 and Username=@username order by id desc">
                        <SelectParameters><asp:SessionParameter Name="username" SessionField="username" Type="String" /></SelectParameters>
                    </asp:SqlDataSource>
                    主题：<asp:TextBox ID="Zhuti" runat="server" Width="120"></asp:TextBox>
                    分类：<asp:DropDownList ID="Fenlei" runat="server"></asp:DropDownList>
                    状态：<asp:DropDownList ID="Zhuangtai" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="1">执行中</asp:ListItem><asp:ListItem Value="2">结束</asp:ListItem><asp:ListItem Value="3">意外终止</asp:ListItem></asp:DropDownList>
                    到期：<asp:DropDownList ID="DropDownList1" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="7">7天内到期</asp:ListItem><asp:ListItem Value="15">15天内到期</asp:ListItem><asp:ListItem Value="30">30天内到期</asp:ListItem><asp:ListItem Value="过期合同">过期合同</asp:ListItem></asp:DropDownList>
                    仓库：<asp:DropDownList ID="DropDidian" runat="server"></asp:DropDownList>
                    <br />
                    开始日期：<asp:TextBox ID="Starttime" runat="server" Width="80" onclick="pickdate(this)"></asp:TextBox>至<asp:TextBox ID="Endtime" runat="server" Width="80" onclick="pickdate(this)"></asp:TextBox>
                    业务员：<asp:DropDownList ID="DropRenyuan" runat="server"></asp:DropDownList>
                    <asp:RadioButton ID="RadioW1" runat="server" GroupName="cfzhen" Text="全部" Checked="true" />
                    <asp:RadioButton ID="RadioW2" runat="server" GroupName="cfzhen" Text="初诊" />
                    <asp:RadioButton ID="RadioW3" runat="server" GroupName="cfzhen" Text="复诊" />
                    <asp:Button ID="SearchData" runat="server" Text="查询" OnClick="SearchData_Click" />
                    <asp:Button ID="Button2" runat="server" Text="显示全部" OnClick="Button2_Click" />
                </td>
            </tr>
            <tr>
                <td class="newtd2" colspan="2">合计金额：<asp:Label ID="AllMoney" runat="server"></asp:Label>　盒数：<asp:Label ID="Gouzong" runat="server"></asp:Label>　赠品数：<asp:Label ID="Zengzong" runat="server"></asp:Label></td>
            </tr>
        </table>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" Width="100%" AllowPaging="True" PageSize="15" PagerSettings-Visible="false" AllowSorting="True" OnSorting="GridView1_Sorting" OnRowDataBound="GridView1_RowDataBound">
            <Columns>
                <asp:TemplateField HeaderText="选择">
                    <ItemTemplate>
                        <asp:CheckBox ID="CheckSelect" runat="server" />
                        <asp:Label ID="LabVisible" runat="server" Text='<%# Eval("id") %>' Visible="false"></asp:Label>
                        <asp:Label ID="LabNameVisible" runat="server" Text='<%# Eval("Zhuti") %>' Visible="false"></asp:Label>
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="合同主题" SortExpression="A.Zhuti">
                    <ItemTemplate><a href="/PublicPage/HeTong_show.aspx?id=<%# Eval("id") %>" target="_blank"><%# HttpUtility.HtmlEncode(Eval("Zhuti").ToString()) %></a></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="KhName" HeaderText="客户" SortExpression="C.ZhuJiJc" />
                <asp:BoundField DataField="FenleiName" HeaderText="合同分类" SortExpression="B.Name" />
                <asp:BoundField DataField="Jine" HeaderText="金额" SortExpression="A.Jine" />
                <asp:TemplateField HeaderText="已回款">
                    <ItemTemplate><asp:Label ID="Lid" runat="server" Text='<%# Eval("id") %>' Visible="false"></asp:Label><asp:Label ID="Label2" runat="server"></asp:Label></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="Hetonghao" HeaderText="盒数" SortExpression="A.Hetonghao" />
                <asp:BoundField DataField="Zpsl" HeaderText="赠品数" SortExpression="A.Zbnummber" />
                <asp:BoundField DataField="Didian" HeaderText="仓库" SortExpression="D.Name" />
                <asp:BoundField DataField="KaishiRi" HeaderText="开始日期" SortExpression="A.KaishiRi" DataFormatString="{0:yyyy-MM-dd}" HtmlEncode="false" />
                <asp:BoundField DataField="JieshuRi" HeaderText="结束日期" SortExpression="A.JieshuRi" DataFormatString="{0:yyyy-MM-dd}" HtmlEncode="false" />
                <asp:TemplateField HeaderText="状态" SortExpression="A.Zhuangtai">
                    <ItemTemplate><%# Eval("Zhuangtai").ToString() == "1" ? "执行中" : Eval("Zhuangtai").ToString() == "2" ? "结束" : Eval("Zhuangtai").ToString() == "3" ? "意外终止" : "" %></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="ARealname" HeaderText="业务员" SortExpression="A.Realname" />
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
