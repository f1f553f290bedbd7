<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="OpenHeTongJk.aspx.cs" Inherits="mivetia.OpenWindows.OpenHeTongJk" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>选择合同（监控）</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // 把所选的 id 和名称填回打开本窗口的页面：requeststr 为 "id框,名称框"
        function choose(id, name) {
            var f = (document.getElementById("requeststr").value || "").split(",");
            var w = window.opener;
            if (w && !w.closed) {
                if (f[0] && w.document.getElementById(f[0])) w.document.getElementById(f[0]).value = id;
                if (f[1] && w.document.getElementById(f[1])) w.document.getElementById(f[1]).value = name;
            }
            window.close();
            return false;
        }
    </script>
</head>
<body>
    <form id="Form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td class="newtd1">选择合同（监控）</td></tr>
            <tr>
                <td class="newtd2">
                    主题：<asp:TextBox ID="Zhuti" runat="server" Width="120"></asp:TextBox>
                    客户：<asp:TextBox ID="KhName" runat="server" Width="100"></asp:TextBox><asp:TextBox ID="KhId" runat="server" style="display:none"></asp:TextBox>
                    <asp:Button ID="Button4" runat="server" Text="查询" OnClick="Button4_Click" />
                    <asp:Button ID="Button5" runat="server" Text="清空" OnClick="Button5_Click" />
                    <asp:TextBox ID="requeststr" runat="server" style="display:none"></asp:TextBox>
                </td>
            </tr>
        </table>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" Width="100%" AllowPaging="True" PageSize="15" OnPageIndexChanging="GridView1_PageIndexChanging">
            <Columns>
                <asp:TemplateField HeaderText="选择">
                    <ItemTemplate><a href="#" onclick='return choose(<%# Eval("id") %>, <%# HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(Eval("Zhuti").ToString(), true)) %>)'>选择</a></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="Zhuti" HeaderText="合同主题" />
                <asp:BoundField DataField="KhName" HeaderText="客户" />
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
    </form>
</body>
</html>
