<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="OpenCaiGouJk.aspx.cs" Inherits="mivetia.OpenWindows.OpenCaiGouJk" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>选择采购单</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        function opengys() {
            window.open("/OpenWindows/OpenGongyinShang.aspx?requeststr=GysId,GysName", "pick", "width=600,height=450,scrollbars=yes");
        }
        // Fills the opener's fields named in requeststr ("IdField,NameField") and closes.
        function pick(a) {
            var names = document.getElementById("requeststr").value.split(",");
            var doc = window.opener.document;
            if (doc.getElementById(names[0])) doc.getElementById(names[0]).value = a.getAttribute("data-id");
            if (names.length > 1 && doc.getElementById(names[1])) doc.getElementById(names[1]).value = a.getAttribute("data-name");
            window.close();
            return false;
        }
    </script>
</head>
<body>
    <form id="Form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0"><tr><td class="newtd1">选择采购单</td><td class="newtd1" align="right">主题：<asp:TextBox ID="Zhuti" runat="server" Width="120"></asp:TextBox> 供应商：<asp:TextBox ID="GysName" runat="server" Width="120" onclick="opengys()"></asp:TextBox><asp:TextBox ID="GysId" runat="server" style="display:none"></asp:TextBox> <asp:Button ID="Button4" runat="server" Text="查询" OnClick="Button4_Click" /> <asp:Button ID="Button5" runat="server" Text="全部" OnClick="Button5_Click" /><asp:TextBox ID="requeststr" runat="server" style="display:none"></asp:TextBox></td></tr></table>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" Width="100%" AllowPaging="True" PageSize="15" OnPageIndexChanging="GridView1_PageIndexChanging">
            <Columns>
                <asp:BoundField DataField="Zhuti" HeaderText="采购主题" />
                <asp:BoundField DataField="GysName" HeaderText="供应商" />
                <asp:TemplateField HeaderText="选择"><ItemTemplate><a href="#" data-id='<%# Eval("id") %>' data-name='<%# HttpUtility.HtmlAttributeEncode(Convert.ToString(Eval("Zhuti"))) %>' onclick="return pick(this);">选择</a></ItemTemplate></asp:TemplateField>
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
    </form>
</body>
</html>
