<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WebHuifangjilu.aspx.cs" Inherits="mivetia.KHGZ.Jiankong.WebHuifangjilu" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>交往记录监控</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // Date boxes are read-only: the date is asked for.
        function pickdate(box) {
            var d = prompt("请输入日期（yyyy-MM-dd）：", box.value);
            if (d != null) box.value = d;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td class="newtd1">交往记录监控（只有管理员可见）</td></tr>
            <tr>
                <td class="newtd2">
                    负责人：<asp:DropDownList ID="DropRenyuan" runat="server"></asp:DropDownList>
                    交往类型：<asp:DropDownList ID="DropLeixing" runat="server"></asp:DropDownList>
                    时间：<asp:TextBox ID="Datekaishi" runat="server" onclick="pickdate(this)" Width="80" OnTextChanged="Datekaishi_TextChanged"></asp:TextBox>至<asp:TextBox ID="Datejieshu" runat="server" onclick="pickdate(this)" Width="80"></asp:TextBox>
                    <asp:Button ID="Button2" runat="server" Text="查询" OnClick="Button2_Click" />
                </td>
            </tr>
        </table>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="15"
            Width="100%" PagerSettings-Visible="false" OnRowDataBound="GridView1_RowDataBound" OnSorting="GridView1_Sorting">
            <Columns>
                <asp:TemplateField HeaderText="序号"><ItemTemplate></ItemTemplate></asp:TemplateField>
                <asp:HyperLinkField DataTextField="Zhuti" HeaderText="主题" DataNavigateUrlFields="id" DataNavigateUrlFormatString="/KHGZ/JiaoWang/JiaoWang_show.aspx?id={0}" />
                <asp:BoundField DataField="Names" HeaderText="交往类型" />
                <asp:BoundField DataField="Lxr" HeaderText="联系人" />
                <asp:BoundField DataField="Shijian" HeaderText="时间" DataFormatString="{0:yyyy-MM-dd}" HtmlEncode="false" />
                <asp:BoundField DataField="CyName" HeaderText="参与人" />
                <asp:BoundField DataField="Realname" HeaderText="负责人" />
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
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
