<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="OpenChangPinMc.aspx.cs" Inherits="mivetia.OpenWindows.OpenChangPinMc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>产品</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // 选中的产品填回（由外层的选择窗口 OpenChangPin 完成）
        function pick() {
            var id = document.getElementById("gncdid").value;
            if (id == "") { alert("请在左边的树形菜单中选择产品"); return; }
            parent.choose(id, document.getElementById("Name").value);
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">产品</td></tr>
            <tr>
                <td class="newtd2" width="15%"></td>
                <td class="newtd2" colspan="3"><asp:Label ID="Label1" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">产品名称：</td>
                <td class="newtd2" colspan="3"><asp:Label ID="Mingcheng" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">产品分类：</td>
                <td class="newtd2" colspan="3"><asp:Label ID="typename" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">编号/条码：</td>
                <td class="newtd2" colspan="3"><asp:Label ID="BianHao" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">规格：</td>
                <td class="newtd2" colspan="3"><asp:Label ID="Guige" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">型号：</td>
                <td class="newtd2" colspan="3"><asp:Label ID="Xinghao" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">单位：</td>
                <td class="newtd2" colspan="3"><asp:Label ID="Danwei" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">状态：</td>
                <td class="newtd2" colspan="3"><asp:Label ID="ZhuangTai" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">图片：</td>
                <td class="newtd2" colspan="3"><asp:Image ID="TuPian" runat="server" Width="120" /></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">库存：</td>
                <td class="newtd2" colspan="3"><asp:Label ID="KuCun" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%"></td>
                <td class="newtd2" colspan="3"><asp:TextBox ID="Name" runat="server" Width="200"></asp:TextBox><asp:TextBox ID="gncdid" runat="server" style="display:none"></asp:TextBox> <input type="button" value="选择此产品" onclick="pick()" /></td>
            </tr>
        </table>
    </form>
</body>
</html>
