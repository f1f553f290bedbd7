<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="mivetia.KHFW.Default" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>客服控制台</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // Finds customers by name: the list opens in the left frame; a customer's pages open on the right.
        function findkh() {
            document.getElementById("khlist").src = "Kongzhitai/khlist.aspx?kh=" + encodeURIComponent(document.getElementById("KeHuName").value);
        }
        // Searches the Q&A knowledge base (questions and answers in use).
        function findqa() {
            document.getElementById("qalist").src = "Kongzhitai/qalist.aspx?qa=" + encodeURIComponent(document.getElementById("QAName").value);
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr>
                <td class="newtd1">客服控制台</td>
                <td class="newtd1" align="right">
                    客户名称：<asp:TextBox ID="KeHuName" runat="server" Width="120"></asp:TextBox>
                    <input type="button" id="Button3" name="Button3" value="查找客户" onclick="findkh()" />
                    问题：<asp:TextBox ID="QAName" runat="server" Width="120"></asp:TextBox>
                    <input type="button" id="Button1" name="Button1" value="查找问题" onclick="findqa()" />
                </td>
            </tr>
        </table>
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr>
                <td width="260" valign="top">
                    <iframe name="khlist" id="khlist" src="about:blank" width="260" height="300" frameborder="0"></iframe>
                    <iframe name="qalist" id="qalist" src="about:blank" width="260" height="300" frameborder="0"></iframe>
                </td>
                <td valign="top"><iframe name="kfmain" id="kfmain" src="about:blank" width="100%" height="600" frameborder="0"></iframe></td>
            </tr>
        </table>
    </form>
</body>
</html>
