<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ChushiDr.aspx.cs" Inherits="mivetia.KCGL.Chishihua.ChushiDr" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>导入期初库存</title>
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
            <tr><td colspan="2" class="newtd1">导入期初库存</td></tr>
            <tr>
                <td class="newtd2" width="15%">库房：</td>
                <td class="newtd2"><asp:Label ID="CkName" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">产品：</td>
                <td class="newtd2"><asp:TextBox ID="Changping" runat="server" CssClass="required" ToolTip="产品" Width="350" onclick="pickcp('ChangpingId', 'Changping')"></asp:TextBox> *
                    <asp:TextBox ID="ChangpingId" runat="server" style="display:none"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">期初数量：</td>
                <td class="newtd2"><asp:TextBox ID="Shuliang" runat="server" CssClass="required" ToolTip="期初数量" Width="120"></asp:TextBox> *（选中的每种产品的库存都设为此数量）</td>
            </tr>
            <tr>
                <td colspan="2" class="newtd2" align="center">
                    <asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click" />
                    <asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" />
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
