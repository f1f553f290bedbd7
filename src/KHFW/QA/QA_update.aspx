<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="QA_update.aspx.cs" Inherits="mivetia.KHFW.QA.QA_update" %>
<%@ Register TagPrefix="FCKeditorV2" Namespace="FredCK.FCKeditorV2" Assembly="FredCK.FCKeditorV2" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>修改常见问题</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // The author's name shows the author's login name.
        function senduser(username) {
            alert("录入人用户名：" + username);
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">修改常见问题</td></tr>
            <tr>
                <td class="newtd2" width="15%">问题：</td>
                <td class="newtd2"><asp:TextBox ID="Wenti" runat="server" CssClass="required" ToolTip="问题" Width="400"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2">解答：</td>
                <td class="newtd2"><FCKeditorV2:FCKeditor ID="Content" runat="server"></FCKeditorV2:FCKeditor></td>
            </tr>
            <tr>
                <td class="newtd2">说明：</td>
                <td class="newtd2"><asp:TextBox ID="Neirong" runat="server" TextMode="MultiLine" Rows="3" Columns="60"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">问题分类：</td>
                <td class="newtd2"><asp:DropDownList ID="Feilei" runat="server" CssClass="required" ToolTip="问题分类"></asp:DropDownList> *</td>
            </tr>
            <tr>
                <td class="newtd2">状态：</td>
                <td class="newtd2">
                    <asp:RadioButtonList ID="Zhuangtai" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
                        <asp:ListItem Value="1" Selected="True">正常</asp:ListItem>
                        <asp:ListItem Value="2">停用</asp:ListItem>
                    </asp:RadioButtonList>
                </td>
            </tr>
            <tr>
                <td class="newtd2">点击次数：</td>
                <td class="newtd2"><asp:Label ID="Dianjilv" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">录入人：</td>
                <td class="newtd2"><asp:Label ID="Realname" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">更新时间：</td>
                <td class="newtd2"><asp:Label ID="NowTimes" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td colspan="2" class="newtd2" align="center">
                    <asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click" />
                    <asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" />
                    <asp:TextBox ID="Number" runat="server" Visible="false"></asp:TextBox>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
