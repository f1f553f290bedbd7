<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="RuKu.aspx.cs" Inherits="mivetia.KCGL.RuKu.RuKu" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>入库单</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // 日期框只读：日期以 yyyy-MM-dd 输入。
        function pickdate(box) {
            var d = prompt("请输入日期（yyyy-MM-dd）：", box.value);
            if (d != null) box.value = d;
        }
        // 产品在产品选择窗口中选取，选中的产品 id 与名称填入 idBox 与 nameBox。
        function pickcp(idBox, nameBox) {
            window.open("/OpenWindows/OpenChangPin.aspx?requeststr=" + idBox + "," + nameBox,
                "changpin", "width=700,height=500,scrollbars=yes");
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr>
                <td class="newtd1">采购入库单
                    <a class='<%= ViewState["linkcss1"] %>' href='RuKu.aspx?Zhuangtai='>全部</a>
                    <a class='<%= ViewState["linkcss2"] %>' href='RuKu.aspx?Zhuangtai=1'>等待库管确认</a>
                    <a class='<%= ViewState["linkcss3"] %>' href='RuKu.aspx?Zhuangtai=2'>已入库</a>
                    <a class='<%= ViewState["linkcss4"] %>' href='RuKu.aspx?Zhuangtai=3'>已撤消</a>
                </td>
            </tr>
        </table>
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr>
                <td class="newtd2">
                    标题：<asp:TextBox ID="Biaoti" runat="server" Width="120"></asp:TextBox>
                    库房：<asp:DropDownList ID="CkId" runat="server"></asp:DropDownList>
                    状态：<asp:DropDownList ID="Zhuangtai" runat="server">
                        <asp:ListItem Value="">全部</asp:ListItem>
                        <asp:ListItem Value="1">等待库管确认</asp:ListItem>
                        <asp:ListItem Value="2">已入库</asp:ListItem>
                        <asp:ListItem Value="3">已撤消</asp:ListItem>
                    </asp:DropDownList>
                    日期：<asp:TextBox ID="Starttime" runat="server" Width="80" onclick="pickdate(this)"></asp:TextBox>至<asp:TextBox ID="Endtime" runat="server" Width="80" onclick="pickdate(this)"></asp:TextBox>
                    <asp:Button ID="SearchData" runat="server" Text="查询" OnClick="SearchData_Click" />
                    <asp:Button ID="Button2" runat="server" Text="刷新" OnClick="Button2_Click" />
                </td>
            </tr>
        </table>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView1_RowDataBound" AllowPaging="True" PageSize="15" AllowSorting="True" PagerSettings-Visible="false" OnSorting="GridView1_Sorting" OnRowCommand="GridView1_RowCommand">
            <Columns>
                <asp:TemplateField HeaderText="入库单标题" SortExpression="A.Biaoti">
                        <ItemTemplate>
                            <a href='RuKu_show.aspx?id=<%# Eval("id") %>'><%# HttpUtility.HtmlEncode(Eval("Biaoti").ToString()) %></a>
                            <asp:Label ID="Lid" runat="server" Text='<%# Eval("id") %>' Visible="false"></asp:Label>
                            <asp:Label ID="Lzt" runat="server" Text='<%# Eval("Zhuangtai") %>' Visible="false"></asp:Label>
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="CgName" HeaderText="采购单" />
                    <asp:BoundField DataField="GysName" HeaderText="供应商" />
                    <asp:BoundField DataField="CkName" HeaderText="库房" />
                    <asp:BoundField DataField="Riqi" HeaderText="入库日期" SortExpression="A.Riqi" DataFormatString="{0:yyyy-MM-dd}" HtmlEncode="false" />
                    <asp:TemplateField HeaderText="状态" SortExpression="A.Zhuangtai">
                        <ItemTemplate><%# Eval("Zhuangtai").ToString().Replace("1", "等待库管确认").Replace("2", "已入库").Replace("3", "已撤消") %></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="操作">
                        <ItemTemplate>
                            <asp:Label ID="Label1" runat="server"></asp:Label>
                            <asp:Label ID="Label2" runat="server"></asp:Label>
                            <asp:LinkButton ID="CheXiao" runat="server" CommandName="CheXiao" CommandArgument='<%# Eval("id") %>'>撤消</asp:LinkButton>
                        </ItemTemplate>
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
