<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CaiGouMx.aspx.cs" Inherits="mivetia.CGGL.CaiGouMx.CaiGouMx" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>采购明细</title>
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
        function openjfxx_cg(id) {
            window.open("../CaiGouJF/AddCaiGouMxJF.aspx?id=" + id, "_blank", "width=700,height=500,scrollbars=yes,resizable=yes");
            return false;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr>
                <td class="newtd1">采购明细</td>
                <td class="newtd1" align="right">
                    采购单：<asp:TextBox ID="CgName" runat="server" Width="120" onclick="opencg()"></asp:TextBox><asp:TextBox ID="CgId" runat="server" style="display:none"></asp:TextBox>
                    供应商：<asp:TextBox ID="GysName" runat="server" Width="120" onclick="opengys()"></asp:TextBox><asp:TextBox ID="GysId" runat="server" style="display:none"></asp:TextBox>
                    产品：<asp:TextBox ID="CpName" runat="server" Width="100" onclick="opencp()"></asp:TextBox><asp:TextBox ID="CpId" runat="server" style="display:none"></asp:TextBox>
                    状态：<asp:DropDownList ID="JfJL" runat="server"><asp:ListItem Value=""></asp:ListItem><asp:ListItem Value="1">未交付</asp:ListItem><asp:ListItem Value="2">已交付</asp:ListItem><asp:ListItem Value="3">不提醒</asp:ListItem><asp:ListItem Value="4">意外终止</asp:ListItem></asp:DropDownList>
                    日期：<asp:TextBox ID="Starttime" runat="server" Width="80" onclick="pickdate(this)"></asp:TextBox>至<asp:TextBox ID="Endtime" runat="server" Width="80" onclick="pickdate(this)"></asp:TextBox>
                    <asp:Button ID="SearchData" runat="server" Text="查询" OnClick="SearchData_Click" />
                    <asp:Button ID="AddData" runat="server" Text="新增" OnClick="AddData_Click" />
                    <asp:Button ID="ShowData" runat="server" Text="查看" OnClick="ShowData_Click" />
                    <asp:Button ID="UpdateData" runat="server" Text="修改" OnClick="UpdateData_Click" />
                    <asp:Button ID="DelData" runat="server" Text="删除" OnClick="DelData_Click" />
                    <asp:Button ID="Button2" runat="server" Text="刷新" OnClick="Button2_Click" />
                </td>
            </tr>
        </table>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" Width="100%" AllowPaging="True" PageSize="15" PagerSettings-Visible="false" AllowSorting="True" OnSorting="GridView1_Sorting" OnRowDataBound="GridView1_RowDataBound">
            <Columns>
                <asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckSelect" runat="server" /><asp:Label ID="LabVisible" runat="server" Text='<%# Eval("id") %>' Visible="false"></asp:Label><asp:Label ID="LabNameVisible" runat="server" Text='<%# Eval("CpName") %>' Visible="false"></asp:Label></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="CgName" HeaderText="采购单" SortExpression="D.Zhuti" />
                <asp:BoundField DataField="GysName" HeaderText="供应商" SortExpression="C.ZhuJi" />
                <asp:BoundField DataField="CpName" HeaderText="产品" SortExpression="B.Mingcheng" />
                <asp:BoundField DataField="ShijianJh" HeaderText="计划交付时间" SortExpression="A.ShijianJh" DataFormatString="{0:yyyy-MM-dd}" HtmlEncode="false" />
                <asp:BoundField DataField="Danjia" HeaderText="单价" SortExpression="A.Danjia" />
                <asp:BoundField DataField="Shuliang" HeaderText="数量" SortExpression="A.Shuliang" />
                <asp:BoundField DataField="Zongjia" HeaderText="总价" SortExpression="A.Zongjia" />
                <asp:TemplateField HeaderText="状态" SortExpression="A.JfJL"><ItemTemplate><%# Eval("JfJL").ToString().Replace("1", "未交付").Replace("2", "已交付").Replace("3", "不提醒").Replace("4", "意外终止") %></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="操作"><ItemTemplate><asp:Label ID="JfJL" runat="server" Text='<%# Eval("JfJL") %>' Visible="false"></asp:Label><asp:Label ID="jfid" runat="server" Text='<%# Eval("id") %>' Visible="false"></asp:Label><asp:Label ID="Label1" runat="server"></asp:Label></ItemTemplate></asp:TemplateField>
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
