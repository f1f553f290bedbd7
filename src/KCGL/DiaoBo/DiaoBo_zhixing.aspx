<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DiaoBo_zhixing.aspx.cs" Inherits="mivetia.KCGL.DiaoBo.DiaoBo_zhixing" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>执行库存调拨</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        function sc() {
            return confirm("确认放弃此调拨吗？");
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">执行库存调拨</td></tr>
            <tr>
                <td class="newtd2" width="15%">产品：</td>
                <td class="newtd2"><asp:Label ID="CpName" runat="server"></asp:Label><asp:TextBox ID="CpId" runat="server" Visible="false"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">调出库房：</td>
                <td class="newtd2"><asp:Label ID="DcCkId" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">调入库房：</td>
                <td class="newtd2"><asp:Label ID="DrCkId" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">调拨数量：</td>
                <td class="newtd2"><asp:Label ID="Shuliang" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">日期：</td>
                <td class="newtd2"><asp:Label ID="Riqi" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">状态：</td>
                <td class="newtd2"><asp:Label ID="Zhuangtai" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">调出库管确认：</td>
                <td class="newtd2"><asp:Label ID="DcName" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">调入库管确认：</td>
                <td class="newtd2"><asp:Label ID="DrName" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">备注：</td>
                <td class="newtd2"><asp:Label ID="Beizhu" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td colspan="2" class="newtd2" align="center">
                    <asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click">调出库管确认</asp:LinkButton>
                    <asp:LinkButton ID="LinkButton2" runat="server" OnClick="LinkButton2_Click">调入库管确认</asp:LinkButton>
                    <asp:LinkButton ID="LinkButton3" runat="server" OnClick="LinkButton3_Click">执行调拨</asp:LinkButton>
                    <asp:LinkButton ID="LinkButton4" runat="server" OnClick="LinkButton4_Click">放弃调拨</asp:LinkButton>
                    <asp:Button ID="Button1" runat="server" Text="返回" OnClick="Button1_Click" />
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
