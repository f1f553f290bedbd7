<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="qalist.aspx.cs" Inherits="mivetia.KHFW.Kongzhitai.qalist" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>常见问题</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" Width="100%">
            <Columns>
                <asp:TemplateField HeaderText="问题">
                    <ItemTemplate>
                        <a href='QA_show.aspx?id=<%# Eval("id") %>&amp;qa=<%# HttpUtility.UrlEncode(Convert.ToString(Request.QueryString["qa"])) %>' target="kfmain" class="LinkLine"><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("Wenti"))) %></a>
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
            <EmptyDataTemplate>没有找到问题</EmptyDataTemplate>
        </asp:GridView>
    </form>
</body>
</html>
