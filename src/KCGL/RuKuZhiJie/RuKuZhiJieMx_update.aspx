<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="RuKuZhiJieMx_update.aspx.cs" Inherits="mivetia.KCGL.RuKuZhiJie.RuKuZhiJieMx_update" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>修改直接入库明细</title>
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
            <tr><td colspan="2" class="newtd1">修改直接入库明细</td></tr>
            <tr>
                <td class="newtd2" width="20%">产品：</td>
                <td class="newtd2"><asp:TextBox ID="CpName" runat="server" CssClass="required" ToolTip="产品" Width="250" onclick="pickcp('CpId', 'CpName')"></asp:TextBox> *<asp:TextBox ID="CpId" runat="server" style="display:none"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">入库数量：</td>
                <td class="newtd2"><asp:TextBox ID="ShuLiang" runat="server" CssClass="required" ToolTip="入库数量" Width="120"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2">备注：</td>
                <td class="newtd2"><asp:TextBox ID="Beizhu" runat="server" Width="300"></asp:TextBox></td>
            </tr>
            <tr><td colspan="2" class="newtd2" align="center"><asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click" /></td></tr>
        </table>
    </form>
</body>
</html>
