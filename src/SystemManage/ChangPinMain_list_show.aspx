<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ChangPinMain_list_show.aspx.cs" Inherits="mivetia.SystemManage.ChangPinMain_list_show" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>查看产品</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="4" class="newtd1">查看产品</td></tr>
            <tr>
                <td class="newtd2" width="15%">产品名称：</td>
                <td class="newtd2" width="35%"><asp:Label ID="Mingcheng" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">产品分类：</td>
                <td class="newtd2"><asp:Label ID="typename" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">编号/条码：</td>
                <td class="newtd2"><asp:Label ID="BianHao" runat="server"></asp:Label></td>
                <td class="newtd2">规格：</td>
                <td class="newtd2"><asp:Label ID="Guige" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">型号：</td>
                <td class="newtd2"><asp:Label ID="Xinghao" runat="server"></asp:Label></td>
                <td class="newtd2">单位：</td>
                <td class="newtd2"><asp:Label ID="Danwei" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">价格：</td>
                <td class="newtd2"><asp:Label ID="Jiage" runat="server"></asp:Label></td>
                <td class="newtd2">成本价格：</td>
                <td class="newtd2"><asp:Label ID="CbJiage" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">状态：</td>
                <td class="newtd2"><asp:Label ID="ZhuangTai" runat="server"></asp:Label></td>
                <td class="newtd2">计算库存：</td>
                <td class="newtd2"><asp:Label ID="JSKucun" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">零售价策略：</td>
                <td class="newtd2"><asp:Label ID="CeLueLS" runat="server"></asp:Label></td>
                <td class="newtd2">集团价策略：</td>
                <td class="newtd2"><asp:Label ID="CeLueJT" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">政府价策略：</td>
                <td class="newtd2"><asp:Label ID="CeLueZF" runat="server"></asp:Label></td>
                <td class="newtd2">VIP价策略：</td>
                <td class="newtd2"><asp:Label ID="CeLueVIP" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">产品图片：</td>
                <td class="newtd2" colspan="3"><asp:Image ID="TuPian" runat="server" /></td>
            </tr>
            <tr><td class="newtd2">折扣说明：</td><td class="newtd2" colspan="3"><asp:Label ID="ZheKou" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2">产品说明：</td><td class="newtd2" colspan="3"><asp:Label ID="ShuoMing" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2">技术参数：</td><td class="newtd2" colspan="3"><asp:Label ID="JiShu" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2">常见问题：</td><td class="newtd2" colspan="3"><asp:Label ID="ChangJian" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2">备注：</td><td class="newtd2" colspan="3"><asp:Label ID="BeiZhu" runat="server"></asp:Label></td></tr>
            <tr>
                <td colspan="4" class="newtd2" align="center">
                    <input type="button" value="返回" onclick="history.back();" />
                    <asp:TextBox ID="Number" runat="server" Visible="false"></asp:TextBox>
                    <asp:TextBox ID="typeid" runat="server" Visible="false"></asp:TextBox>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
