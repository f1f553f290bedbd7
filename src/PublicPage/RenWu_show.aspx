<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="RenWu_show.aspx.cs" Inherits="mivetia.PublicPage.RenWu_show" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>查看待办事宜</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // Opens a new contact record for this to-do item's customer (the button does it in the browser:
        // a call written by the server would come before this function).
        function AddJwjl(id) {
            window.open("JiaoWang_add.aspx?id=" + document.getElementById("KhId").value, "_blank", "width=800,height=600,scrollbars=yes");
            return false;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="4" class="newtd1">查看待办事宜</td></tr>
            <tr>
                <td class="newtd2" width="15%">主题：</td>
                <td class="newtd2" width="35%"><asp:Label ID="Zhuti" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">客户：</td>
                <td class="newtd2"><asp:Label ID="KhName" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">联系人：</td>
                <td class="newtd2"><asp:Label ID="Lxr" runat="server"></asp:Label></td>
                <td class="newtd2">类型：</td>
                <td class="newtd2"><asp:Label ID="Leixing" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">事务时间：</td>
                <td class="newtd2"><asp:Label ID="Shijian" runat="server"></asp:Label></td>
                <td class="newtd2">状态：</td>
                <td class="newtd2"><asp:Label ID="Zhuangtai" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">参与人：</td>
                <td class="newtd2" colspan="3"><asp:Label ID="CyName" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">描述：</td>
                <td class="newtd2" colspan="3"><asp:Label ID="Miaoshu" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td colspan="4" class="newtd2" align="center">
                    <asp:Button ID="UpdateData" runat="server" Text="修改" OnClick="UpdateData_Click" />
                    <asp:Button ID="DelData" runat="server" Text="删除" OnClick="DelData_Click" />
                    <asp:Button ID="Button1" runat="server" Text="添加交往记录" OnClientClick="return AddJwjl();" OnClick="Button1_Click" />
                    <input type="button" value="关闭" onclick="window.close()" />
                    <asp:TextBox ID="KhId" runat="server" style="display:none"></asp:TextBox>
                    <asp:TextBox ID="CyUser" runat="server" style="display:none"></asp:TextBox>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
