<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ChangPinMain_list_update.aspx.cs" Inherits="mivetia.SystemManage.ChangPinMain_list_update" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>修改产品</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="4" class="newtd1">修改产品</td></tr>
            <tr>
                <td class="newtd2" width="15%">产品名称：</td>
                <td class="newtd2" width="35%"><asp:TextBox ID="Mingcheng" runat="server" CssClass="required" ToolTip="产品名称"></asp:TextBox> *</td>
                <td class="newtd2" width="15%">产品分类：</td>
                <td class="newtd2"><asp:TextBox ID="typename" runat="server" CssClass="required" ToolTip="产品分类"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2">编号/条码：</td>
                <td class="newtd2"><asp:TextBox ID="BianHao" runat="server"></asp:TextBox></td>
                <td class="newtd2">规格：</td>
                <td class="newtd2"><asp:TextBox ID="Guige" runat="server"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">型号：</td>
                <td class="newtd2"><asp:TextBox ID="Xinghao" runat="server"></asp:TextBox></td>
                <td class="newtd2">单位：</td>
                <td class="newtd2"><asp:TextBox ID="Danwei" runat="server"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">价格：</td>
                <td class="newtd2"><asp:TextBox ID="Jiage" runat="server"></asp:TextBox></td>
                <td class="newtd2">成本价格：</td>
                <td class="newtd2"><asp:TextBox ID="CbJiage" runat="server"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">状态：</td>
                <td class="newtd2"><asp:RadioButtonList ID="ZhuangTai" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
                    <asp:ListItem Selected="True">正常</asp:ListItem><asp:ListItem>停用</asp:ListItem></asp:RadioButtonList></td>
                <td class="newtd2">计算库存：</td>
                <td class="newtd2"><asp:RadioButtonList ID="JSKucun" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
                    <asp:ListItem Value="1" Selected="True">是</asp:ListItem><asp:ListItem Value="2">否</asp:ListItem></asp:RadioButtonList></td>
            </tr>
            <tr>
                <td class="newtd2">零售价策略：</td>
                <td class="newtd2"><asp:TextBox ID="CeLueLS" runat="server"></asp:TextBox></td>
                <td class="newtd2">集团价策略：</td>
                <td class="newtd2"><asp:TextBox ID="CeLueJT" runat="server"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">政府价策略：</td>
                <td class="newtd2"><asp:TextBox ID="CeLueZF" runat="server"></asp:TextBox></td>
                <td class="newtd2">VIP价策略：</td>
                <td class="newtd2"><asp:TextBox ID="CeLueVIP" runat="server"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">产品图片：</td>
                <td class="newtd2" colspan="3"><input type="file" id="uploadFile" runat="server" /></td>
            </tr>
            <tr>
                <td class="newtd2">折扣说明：</td>
                <td class="newtd2" colspan="3"><asp:TextBox ID="ZheKou" runat="server" TextMode="MultiLine" Rows="3" Columns="70"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">产品说明：</td>
                <td class="newtd2" colspan="3"><asp:TextBox ID="ShuoMing" runat="server" TextMode="MultiLine" Rows="3" Columns="70"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">技术参数：</td>
                <td class="newtd2" colspan="3"><asp:TextBox ID="JiShu" runat="server" TextMode="MultiLine" Rows="3" Columns="70"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">常见问题：</td>
                <td class="newtd2" colspan="3"><asp:TextBox ID="ChangJian" runat="server" TextMode="MultiLine" Rows="3" Columns="70"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">备注：</td>
                <td class="newtd2" colspan="3"><asp:TextBox ID="BeiZhu" runat="server" Width="400"></asp:TextBox></td>
            </tr>
            <tr>
                <td colspan="4" class="newtd2" align="center">
                    <asp:Button ID="Button2" runat="server" Text="提交" OnClick="Button2_Click" />
                    <asp:Button ID="Button1" runat="server" Text="返回" OnClick="Button1_Click" />
                    <asp:TextBox ID="Number" runat="server" Visible="false"></asp:TextBox>
                    <asp:TextBox ID="typeid" runat="server" Visible="false"></asp:TextBox>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
