<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="OpenChangPinList.aspx.cs" Inherits="mivetia.OpenWindows.OpenChangPinList" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>选择产品</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // 选中的产品 id 和名称（逗号分隔）填回打开本窗口的页面的 CpId、CpName
        function sendFromChild(ids, names) {
            var w = window.opener;
            if (w && !w.closed) {
                if (w.document.getElementById("CpId")) w.document.getElementById("CpId").value = ids;
                if (w.document.getElementById("CpName")) w.document.getElementById("CpName").value = names;
            }
            window.close();
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td class="newtd1">选择产品（可多选）</td></tr>
            <tr><td class="newtd2"><asp:Label ID="Label1" runat="server"></asp:Label>
                <asp:TreeView ID="ListTreeView" runat="server" ShowLines="true"></asp:TreeView></td></tr>
            <tr><td class="newtd2" align="center">
                <asp:Button ID="bbb1" runat="server" Text="确定" OnClick="Button1_Click" />
                <asp:Label ID="Message" runat="server" Visible="false"></asp:Label><asp:Label ID="Message1" runat="server" Visible="false"></asp:Label>
            </td></tr>
        </table>
    </form>
</body>
</html>
