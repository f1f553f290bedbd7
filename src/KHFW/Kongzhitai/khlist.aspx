<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="khlist.aspx.cs" Inherits="mivetia.KHFW.Kongzhitai.khlist" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>客户列表</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // Opened from a form's customer box (window.opener has KhId/KhName): the clicked customer fills it
        // and the window closes. In the service console the link opens the customer's service page.
        function pick(a) {
            var o = window.opener;
            if (o && !o.closed && o.document.getElementById("KhId")) {
                o.document.getElementById("KhId").value = a.getAttribute("data-id");
                o.document.getElementById("KhName").value = a.getAttribute("data-name");
                window.close();
                return false;
            }
            return true;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" Width="100%">
            <Columns>
                <asp:TemplateField HeaderText="客户名称">
                    <ItemTemplate>
                        <a href='khlist_show.aspx?id=<%# Eval("id") %>' target="kfmain" class="LinkLine" data-id='<%# Eval("id") %>'
                            data-name='<%# HttpUtility.HtmlAttributeEncode(Convert.ToString(Eval("Name"))) %>' onclick="return pick(this)"><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("Name"))) %></a>
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="操作">
                    <ItemTemplate>
                        <a href='khlist_show.aspx?id=<%# Eval("id") %>' target="kfmain">客服</a>
                        <a href='khlist_lxr.aspx?id=<%# Eval("id") %>' target="kfmain">联系人</a>
                        <a href='khlist_sy.aspx?id=<%# Eval("id") %>' target="kfmain">待办</a>
                        <a href='khlist_ts.aspx?id=<%# Eval("id") %>' target="kfmain">投诉</a>
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
            <EmptyDataTemplate>没有找到客户</EmptyDataTemplate>
        </asp:GridView>
    </form>
</body>
</html>
