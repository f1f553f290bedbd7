<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Ruku_add.aspx.cs" Inherits="mivetia.CGGL.CaiGou.Ruku_add" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>新增采购入库</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        function pickdate(box) {
            var d = prompt("请输入日期（yyyy-MM-dd）：", box.value);
            if (d != null) box.value = d;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="4" class="newtd1">新增采购入库</td></tr>
            <tr>
                <td class="newtd2" width="15%">入库标题：</td>
                <td class="newtd2" width="35%"><asp:TextBox ID="Biaoti" runat="server" CssClass="required" ToolTip="入库标题" Width="200"></asp:TextBox> *</td>
                <td class="newtd2" width="15%">采购单：</td>
                <td class="newtd2"><asp:Label ID="CgName" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">仓库：</td>
                <td class="newtd2" width="35%"><asp:DropDownList ID="CkId" runat="server" CssClass="required" ToolTip="仓库"></asp:DropDownList> *</td>
                <td class="newtd2" width="15%">入库日期：</td>
                <td class="newtd2"><asp:TextBox ID="Riqi" runat="server" CssClass="required" ToolTip="入库日期" Width="120" onclick="pickdate(this)"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">备注：</td>
                <td class="newtd2" colspan="3"><asp:TextBox ID="Beizhu" runat="server" TextMode="MultiLine" Rows="4" Columns="60"></asp:TextBox></td>
            </tr>
            <tr>
                <td colspan="4" class="newtd2" align="center">
                    <asp:Button ID="Button1" runat="server" Text="提交并添加明细" OnClick="Button1_Click" />
                    <asp:Button ID="Button3" runat="server" Text="提交" OnClick="Button3_Click" />
                    <input type="button" value="关闭" onclick="window.close()" />
                    <asp:TextBox ID="CgId" runat="server" style="display:none"></asp:TextBox>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
