<%@ Page Language="C#" AutoEventWireup="true" Inherits="mivetia.CGGL.Jiankong.CaiGou" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>采购单</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        function pickdate(box) {
            var d = prompt("请输入日期（yyyy-MM-dd）：", box.value);
            if (d != null) box.value = d;
        }
        function opengys() {
            window.open("/OpenWindows/OpenGongyinShang.aspx?requeststr=GysId,GysName", "pick", "width=600,height=450,scrollbars=yes");
        }
        function openwin(url, id) {
            window.open(url + id, "_blank", "width=760,height=520,scrollbars=yes,resizable=yes");
            return false;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr>
                <td class="newtd1">采购单</td>
                <td class="newtd1" align="right">
                    主题：<asp:TextBox ID="Zhuti" runat="server" Width="100"></asp:TextBox>
                    供应商：<asp:TextBox ID="GysName" runat="server" Width="120" onclick="opengys()"></asp:TextBox><asp:TextBox ID="GysId" runat="server" style="display:none"></asp:TextBox>
                    分类：<asp:DropDownList ID="Fenlei" runat="server"></asp:DropDownList>
                    状态：<asp:DropDownList ID="Zhuangtai" runat="server"><asp:ListItem Value=""></asp:ListItem><asp:ListItem Value="1">执行中</asp:ListItem><asp:ListItem Value="2">结束</asp:ListItem><asp:ListItem Value="3">意外终止</asp:ListItem></asp:DropDownList>
                    日期：<asp:TextBox ID="Starttime" runat="server" Width="80" onclick="pickdate(this)"></asp:TextBox>至<asp:TextBox ID="Endtime" runat="server" Width="80" onclick="pickdate(this)"></asp:TextBox>
                    <asp:Button ID="SearchData" runat="server" Text="查询" OnClick="SearchData_Click" />
                    <asp:Button ID="Button2" runat="server" Text="刷新" OnClick="Button2_Click" />
                    <input type="button" value="新增" onclick="window.location.href='CaiGou_add.aspx'" />
                </td>
            </tr>
        </table>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" Width="100%" AllowPaging="True" PageSize="15" PagerSettings-Visible="false" AllowSorting="True" OnSorting="GridView1_Sorting" OnRowDataBound="GridView1_RowDataBound">
            <Columns>
                <asp:TemplateField HeaderText="采购主题" SortExpression="A.Zhuti"><ItemTemplate><a href="#" onclick="return openwin('CaiGouST.aspx?id=', <%# Eval("id") %>);"><%# Eval("Zhuti") %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="GysName" HeaderText="供应商" SortExpression="C.ZhuJi" />
                <asp:BoundField DataField="Riqi" HeaderText="采购日期" SortExpression="A.Riqi" DataFormatString="{0:yyyy-MM-dd}" HtmlEncode="false" />
                <asp:BoundField DataField="Jine" HeaderText="金额" SortExpression="A.Jine" />
                <asp:TemplateField HeaderText="已付款"><ItemTemplate><asp:Label ID="Lid" runat="server" Text='<%# Eval("id") %>' Visible="false"></asp:Label><asp:Label ID="Label2" runat="server"></asp:Label></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="FenleiName" HeaderText="分类" SortExpression="B.Name" />
                <asp:TemplateField HeaderText="状态" SortExpression="A.Zhuangtai"><ItemTemplate><%# Eval("Zhuangtai").ToString().Replace("1", "执行中").Replace("2", "结束").Replace("3", "意外终止") %></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="ARealname" HeaderText="录入人" SortExpression="A.Realname" />
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr>
                <td class="newtd2">合计金额：<asp:Label ID="AllMoney" runat="server"></asp:Label> 已付款：<asp:Label ID="ALLHkjine" runat="server"></asp:Label>&nbsp;&nbsp;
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
