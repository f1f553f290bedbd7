<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MyHeTongMx_show.aspx.cs" Inherits="mivetia.HTDD.HeTong.MyHeTongMx_show" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>查看合同明细</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">查看合同明细</td></tr>
            <tr>
                <td class="newtd2" width="20%">合同：</td>
                <td class="newtd2"><asp:Label ID="HtDdName" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">产品：</td>
                <td class="newtd2"><asp:Label ID="CpName" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">计划交付日期：</td>
                <td class="newtd2"><asp:Label ID="ShijianJh" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">交付：</td>
                <td class="newtd2"><asp:Label ID="JfJL" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">单价：</td>
                <td class="newtd2"><asp:Label ID="Danjia" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">数量：</td>
                <td class="newtd2"><asp:Label ID="Shuliang" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">折扣：</td>
                <td class="newtd2"><asp:Label ID="Zhekou" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">总价：</td>
                <td class="newtd2"><asp:Label ID="Zongjia" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">备注：</td>
                <td class="newtd2"><asp:Label ID="Beizhu" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">录入人：</td>
                <td class="newtd2"><asp:Label ID="Realname" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">录入时间：</td>
                <td class="newtd2"><asp:Label ID="NowTimes" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td colspan="2" class="newtd2" align="center">
                    <asp:Button ID="UpdateData" runat="server" Text="修改" OnClick="UpdateData_Click" />
                    <asp:Button ID="DelData" runat="server" Text="删除" OnClick="DelData_Click" />
                    <input type="button" value="关闭" onclick="window.close()" />
                    <asp:TextBox ID="HtDd" runat="server" Visible="false"></asp:TextBox>
                    <asp:TextBox ID="CpId" runat="server" Visible="false"></asp:TextBox>
                    <asp:TextBox ID="CpIdS" runat="server" Visible="false"></asp:TextBox>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
