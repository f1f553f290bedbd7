<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CaiGouMx_show.aspx.cs" Inherits="mivetia.CGGL.CaiGouMx.CaiGouMx_show" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>交付计划</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="4" class="newtd1">交付计划</td></tr>
            <tr>
                <td class="newtd2" width="15%">采购单：</td>
                <td class="newtd2" width="35%"><asp:Label ID="CgName" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">产品：</td>
                <td class="newtd2"><asp:Label ID="CpName" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">计划交付时间：</td>
                <td class="newtd2" width="35%"><asp:Label ID="ShijianJh" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">交付状态：</td>
                <td class="newtd2"><asp:Label ID="JfJL" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">单价：</td>
                <td class="newtd2" width="35%"><asp:Label ID="Danjia" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">数量：</td>
                <td class="newtd2"><asp:Label ID="Shuliang" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">折扣：</td>
                <td class="newtd2" width="35%"><asp:Label ID="Zhekou" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">总价：</td>
                <td class="newtd2"><asp:Label ID="Zongjia" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">备注：</td>
                <td class="newtd2" colspan="3"><asp:Label ID="Beizhu" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">录入人：</td>
                <td class="newtd2" width="35%"><asp:Label ID="Realname" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">录入时间：</td>
                <td class="newtd2"><asp:Label ID="NowTimes" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td colspan="4" class="newtd2" align="center">
                    <input type="button" value="返回" onclick="window.location.href='CaiGouMx.aspx'" />
                    <asp:TextBox ID="CgId" runat="server" style="display:none"></asp:TextBox><asp:TextBox ID="CpId" runat="server" style="display:none"></asp:TextBox>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
