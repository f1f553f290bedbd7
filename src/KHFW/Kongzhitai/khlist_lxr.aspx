<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="khlist_lxr.aspx.cs" Inherits="mivetia.KHFW.Kongzhitai.khlist_lxr" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>新增联系人</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="4" class="newtd1">新增联系人：<asp:Label ID="KhName" runat="server"></asp:Label>
                <asp:TextBox ID="KhId" runat="server" style="display:none"></asp:TextBox></td></tr>
            <tr>
                <td class="newtd2" width="15%">姓名：</td>
                <td class="newtd2" width="35%"><asp:TextBox ID="XingMing" runat="server" CssClass="required" ToolTip="姓名"></asp:TextBox> *</td>
                <td class="newtd2" width="15%">性别：</td>
                <td class="newtd2"><asp:DropDownList ID="XingBie" runat="server">
                    <asp:ListItem Value="男">男</asp:ListItem>
                    <asp:ListItem Value="女">女</asp:ListItem>
                </asp:DropDownList></td>
            </tr>
            <tr>
                <td class="newtd2">分类：</td>
                <td class="newtd2"><asp:DropDownList ID="FenLei" runat="server"></asp:DropDownList></td>
                <td class="newtd2">类型：</td>
                <td class="newtd2"><asp:DropDownList ID="Leixing" runat="server">
                    <asp:ListItem Value="1">联系人</asp:ListItem>
                    <asp:ListItem Value="2">主联系人</asp:ListItem>
                </asp:DropDownList></td>
            </tr>
            <tr>
                <td class="newtd2">负责业务：</td>
                <td class="newtd2"><asp:TextBox ID="Yewu" runat="server"></asp:TextBox></td>
                <td class="newtd2">称谓：</td>
                <td class="newtd2"><asp:TextBox ID="Chengwei" runat="server"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">部门：</td>
                <td class="newtd2"><asp:TextBox ID="Buwen" runat="server"></asp:TextBox></td>
                <td class="newtd2">职务：</td>
                <td class="newtd2"><asp:TextBox ID="Zhiwu" runat="server"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">办公电话：</td>
                <td class="newtd2"><asp:TextBox ID="Dianhu" runat="server"></asp:TextBox></td>
                <td class="newtd2">电子邮件：</td>
                <td class="newtd2"><asp:TextBox ID="Youjian" runat="server"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">移动电话：</td>
                <td class="newtd2"><asp:TextBox ID="YidongDH" runat="server"></asp:TextBox></td>
                <td class="newtd2">家庭电话：</td>
                <td class="newtd2"><asp:TextBox ID="JiatingDH" runat="server"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">QQ：</td>
                <td class="newtd2"><asp:TextBox ID="qq" runat="server"></asp:TextBox></td>
                <td class="newtd2">MSN：</td>
                <td class="newtd2"><asp:TextBox ID="msn" runat="server"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">传真：</td>
                <td class="newtd2"><asp:TextBox ID="Chuanzhen" runat="server"></asp:TextBox></td>
                <td class="newtd2">邮编：</td>
                <td class="newtd2"><asp:TextBox ID="YouBian" runat="server"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">家庭地址：</td>
                <td class="newtd2"><asp:TextBox ID="JiatingDz" runat="server" Width="250"></asp:TextBox></td>
                <td class="newtd2">生日：</td>
                <td class="newtd2"><asp:TextBox ID="Shengri" runat="server"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">爱好：</td>
                <td class="newtd2"><asp:TextBox ID="AiHao" runat="server" Width="250"></asp:TextBox></td>
                <td class="newtd2">证件类型：</td>
                <td class="newtd2"><asp:TextBox ID="ZhengJianLx" runat="server"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">证件号码：</td>
                <td class="newtd2" colspan="3"><asp:TextBox ID="ZhengJianHm" runat="server" Width="250"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">备注：</td>
                <td class="newtd2" colspan="3"><asp:TextBox ID="Beizhu" runat="server" TextMode="MultiLine" Rows="3" Columns="60"></asp:TextBox></td>
            </tr>
            <tr>
                <td colspan="4" class="newtd2" align="center">
                    <asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click" />
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
