<%@ Page Language="C#" AutoEventWireup="true" Inherits="mivetia.CGGL.Jiankong.CaiGouJF" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>交付记录</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        function pickdate(box) {
            var d = prompt("请输入日期（yyyy-MM-dd）：", box.value);
            if (d != null) box.value = d;
        }
        function opencg() {
            window.open("/OpenWindows/OpenCaiGouJk.aspx?requeststr=CgId,CgName", "pick", "width=700,height=500,scrollbars=yes");
        }
        function opengys() {
            window.open("/OpenWindows/OpenGongyinShang.aspx?requeststr=GysId,GysName", "pick", "width=600,height=450,scrollbars=yes");
        }
        function opencp() {
            window.open("/OpenWindows/OpenChangPin.aspx?requeststr=CpId,CpName", "pick", "width=750,height=500,scrollbars=yes");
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
                <td class="newtd1">交付记录</td>
                <td class="newtd1" align="right">
                    采购单：<asp:TextBox ID="CgName" runat="server" Width="120" onclick="opencg()"></asp:TextBox><asp:TextBox ID="CgId" runat="server" style="display:none"></asp:TextBox>
                    供应商：<asp:TextBox ID="GysName" runat="server" Width="120" onclick="opengys()"></asp:TextBox><asp:TextBox ID="GysId" runat="server" style="display:none"></asp:TextBox>
                    产品：<asp:TextBox ID="CpName" runat="server" Width="100" onclick="opencp()"></asp:TextBox><asp:TextBox ID="CpId" runat="server" style="display:none"></asp:TextBox>
                    日期：<asp:TextBox ID="Starttime" runat="server" Width="80" onclick="pickdate(this)"></asp:TextBox>至<asp:TextBox ID="Endtime" runat="server" Width="80" onclick="pickdate(this)"></asp:TextBox>
                    <asp:Button ID="SearchData" runat="server" Text="查询" OnClick="SearchData_Click" />
                    <asp:Button ID="Button2" runat="server" Text="刷新" OnClick="Button2_Click" />
                    <input type="button" value="新增" onclick="window.location.href='CaiGouJF_add.aspx'" />
                </td>
            </tr>
        </table>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" Width="100%" AllowPaging="True" PageSize="15" PagerSettings-Visible="false" AllowSorting="True" OnSorting="GridView1_Sorting" OnRowDataBound="GridView1_RowDataBound">
            <Columns>
                <asp:TemplateField HeaderText="产品" SortExpression="B.Mingcheng"><ItemTemplate><a href="#" onclick="return openwin('../CaiGou/CaiGouJF_show.aspx?id=', <%# Eval("id") %>);"><%# Eval("CpName") %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="CgName" HeaderText="采购单" SortExpression="D.Zhuti" />
                <asp:BoundField DataField="GysName" HeaderText="供应商" SortExpression="C.ZhuJi" />
                <asp:BoundField DataField="ShijianJh" HeaderText="交付时间" SortExpression="A.ShijianJh" DataFormatString="{0:yyyy-MM-dd}" HtmlEncode="false" />
                <asp:BoundField DataField="Shuliang" HeaderText="数量" SortExpression="A.Shuliang" />
                <asp:BoundField DataField="Jieshouren" HeaderText="接收人" SortExpression="A.Jieshouren" />
                <asp:BoundField DataField="Realname" HeaderText="采购人" SortExpression="D.Realname" />
                <asp:TemplateField HeaderText="操作"><ItemTemplate><a href="CaiGouJF_update.aspx?id=<%# Eval("id") %>">修改</a></ItemTemplate></asp:TemplateField>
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
