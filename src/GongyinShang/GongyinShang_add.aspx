<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GongyinShang_add.aspx.cs" Inherits="mivetia.GongyinShang.GongyinShang_add" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>新增供应商</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="4" class="newtd1">新增供应商</td></tr>
            <tr>
                <td class="newtd2" width="15%">供应商简称：</td>
                <td class="newtd2" width="35%"><asp:TextBox ID="ZhuJi" runat="server" CssClass="required" ToolTip="供应商简称" Width="200"></asp:TextBox> *</td>
                <td class="newtd2" width="15%">供应商名称：</td>
                <td class="newtd2"><asp:TextBox ID="Mingcheng" runat="server" CssClass="required" ToolTip="供应商名称" Width="200"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">供应商分类：</td>
                <td class="newtd2" width="35%"><asp:DropDownList ID="Fenlei" runat="server" CssClass="required" ToolTip="供应商分类"></asp:DropDownList> *</td>
                <td class="newtd2" width="15%">供应商等级：</td>
                <td class="newtd2"><asp:DropDownList ID="Dengji" runat="server" CssClass="required" ToolTip="供应商等级"></asp:DropDownList> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">国家：</td>
                <td class="newtd2" width="35%"><asp:TextBox ID="GuoJia" runat="server" Width="200"></asp:TextBox></td>
                <td class="newtd2" width="15%">省份：</td>
                <td class="newtd2"><asp:TextBox ID="Shengfen" runat="server" Width="200"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">城市：</td>
                <td class="newtd2" width="35%"><asp:TextBox ID="Chengshi" runat="server" Width="200"></asp:TextBox></td>
                <td class="newtd2" width="15%">邮编：</td>
                <td class="newtd2"><asp:TextBox ID="YouBian" runat="server" Width="200"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">电话：</td>
                <td class="newtd2" width="35%"><asp:TextBox ID="Dianhua" runat="server" Width="200"></asp:TextBox></td>
                <td class="newtd2" width="15%">传真：</td>
                <td class="newtd2"><asp:TextBox ID="Chuanzheng" runat="server" Width="200"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">网址：</td>
                <td class="newtd2" width="35%"><asp:TextBox ID="Wangzhi" runat="server" Width="200"></asp:TextBox></td>
                <td class="newtd2" width="15%">地址：</td>
                <td class="newtd2"><asp:TextBox ID="Dizhi" runat="server" Width="200"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">供应商简介：</td>
                <td class="newtd2" colspan="3"><asp:TextBox ID="JianJie" runat="server" TextMode="MultiLine" Rows="4" Columns="60"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">备注：</td>
                <td class="newtd2" colspan="3"><asp:TextBox ID="Remark" runat="server" TextMode="MultiLine" Rows="4" Columns="60"></asp:TextBox></td>
            </tr>
            <tr>
                <td colspan="4" class="newtd2" align="center">
                    <asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click" />
                    <asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" />
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
