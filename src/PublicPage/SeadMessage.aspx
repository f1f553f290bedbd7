<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SeadMessage.aspx.cs" Inherits="mivetia.PublicPage.SeadMessage" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>发送手机短信</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">发送手机短信</td></tr>
            <tr>
                <td class="newtd2" width="15%">手机号码：</td>
                <td class="newtd2"><asp:TextBox ID="MoveTel" runat="server" CssClass="required" ToolTip="手机号码" Width="300"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2">短信内容：</td>
                <td class="newtd2"><asp:TextBox ID="Msg" runat="server" TextMode="MultiLine" Rows="5" Columns="50" CssClass="required" ToolTip="短信内容"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td colspan="2" class="newtd2" align="center">
                    <asp:Button ID="Button1" runat="server" Text="发送" OnClick="Button1_Click" />
                    <asp:Button ID="Button2" runat="server" Text="关闭" />
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
