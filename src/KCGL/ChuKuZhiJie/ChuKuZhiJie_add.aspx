<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ChuKuZhiJie_add.aspx.cs" Inherits="mivetia.KCGL.ChuKuZhiJie.ChuKuZhiJie_add" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>新增直接出库</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // 日期框只读：日期以 yyyy-MM-dd 输入。
        function pickdate(box) {
            var d = prompt("请输入日期（yyyy-MM-dd）：", box.value);
            if (d != null) box.value = d;
        }
        // 产品在产品选择窗口中选取，选中的产品 id 与名称填入 idBox 与 nameBox。
        function pickcp(idBox, nameBox) {
            window.open("/OpenWindows/OpenChangPin.aspx?requeststr=" + idBox + "," + nameBox,
                "changpin", "width=700,height=500,scrollbars=yes");
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">新增直接出库</td></tr>
            <tr>
                <td class="newtd2" width="15%">出库标题：</td>
                <td class="newtd2"><asp:TextBox ID="Biaoti" runat="server" CssClass="required" ToolTip="出库标题" Width="300"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2">出库类型：</td>
                <td class="newtd2"><asp:DropDownList ID="Leixing" runat="server" CssClass="required" ToolTip="出库类型"></asp:DropDownList> *</td>
            </tr>
            <tr>
                <td class="newtd2">库房：</td>
                <td class="newtd2"><asp:DropDownList ID="CkId" runat="server" CssClass="required" ToolTip="库房"></asp:DropDownList> *</td>
            </tr>
            <tr>
                <td class="newtd2">出库日期：</td>
                <td class="newtd2"><asp:TextBox ID="Riqi" runat="server" CssClass="required" ToolTip="出库日期" Width="120" onclick="pickdate(this)"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2">备注：</td>
                <td class="newtd2"><asp:TextBox ID="Beizhu" runat="server" TextMode="MultiLine" Rows="4" Columns="60"></asp:TextBox><asp:TextBox ID="CpId" runat="server" style="display:none"></asp:TextBox></td>
            </tr>
            <tr>
                <td colspan="2" class="newtd2" align="center">
                    <asp:Button ID="Button1" runat="server" Text="保存并填写明细" OnClick="Button1_Click" />
                    <asp:Button ID="Button3" runat="server" Text="保存" OnClick="Button3_Click" />
                    <asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" />
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
