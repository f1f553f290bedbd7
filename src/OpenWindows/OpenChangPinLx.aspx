<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="OpenChangPinLx.aspx.cs" Inherits="mivetia.OpenWindows.OpenChangPinLx" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>选择产品</title>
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
        // requeststr 取自地址栏：?requeststr=id框,名称框
        window.onload = function () {
            var m = /[?&]requeststr=([^&]*)/.exec(location.search);
            document.getElementById("requeststr").value = m ? decodeURIComponent(m[1]) : "CpId,CpName";
        };
    </script>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:TextBox ID="requeststr" runat="server" style="display:none"></asp:TextBox>
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">选择产品</td></tr>
            <tr>
                <td width="35%" valign="top"><iframe name="lform" src="OpenChangPinLeft.aspx?type=1" width="100%" height="430" frameborder="0"></iframe></td>
                <td valign="top"><iframe name="rform" src="OpenChangPinMc.aspx" width="100%" height="430" frameborder="0"></iframe></td>
            </tr>
        </table>
    </form>
</body>
</html>
