<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Bumen_left.aspx.cs" Inherits="mivetia.SystemManage.Bumen_left" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>部门列表</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // The tree lives in the frame "nexthead" of Bumen.htm, beside the form frame "nextrform".
        if (window.name != "nexthead") window.location.replace("Bumen.htm");
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td class="newtd1">部门列表</td></tr>
            <tr><td class="newtd2"><a href="Bumen_add.aspx" target="nextrform">顶级部门</a></td></tr>
            <tr><td class="newtd2"><asp:Label ID="UnitTree" runat="server"></asp:Label></td></tr>
        </table>
    </form>
</body>
</html>
