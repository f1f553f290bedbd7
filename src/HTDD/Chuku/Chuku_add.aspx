<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Chuku_add.aspx.cs" Inherits="mivetia.HTDD.Chuku.Chuku_add" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>新增出库单</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // 日期框只读：按 yyyy-MM-dd 输入日期
        function pickdate(box) {
            var d = prompt("请输入日期（yyyy-MM-dd）：", box.value);
            if (d != null) box.value = d;
        }
        // 选择合同：合同窗口填写 HtDd 和 HtDdName
        function openht() {
            window.open("/OpenWindows/OpenHeTong.aspx?requeststr=HtDd,HtDdName", "ht", "width=650,height=450,scrollbars=yes");
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">新增出库单</td></tr>
            <tr>
                <td class="newtd2" width="20%">标题：</td>
                <td class="newtd2"><asp:TextBox ID="Biaoti" runat="server" CssClass="required" ToolTip="标题" Width="250"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">合同：</td>
                <td class="newtd2"><asp:TextBox ID="HtDdName" runat="server" Width="250" onclick="openht()" CssClass="required" ToolTip="合同"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">仓库：</td>
                <td class="newtd2"><asp:DropDownList ID="CkId" runat="server" CssClass="required" ToolTip="仓库"></asp:DropDownList> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">日期：</td>
                <td class="newtd2"><asp:TextBox ID="Riqi" runat="server" CssClass="required" ToolTip="日期" Width="120" onclick="pickdate(this)"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">备注：</td>
                <td class="newtd2"><asp:TextBox ID="Beizhu" runat="server" TextMode="MultiLine" Rows="4" Columns="70"></asp:TextBox></td>
            </tr>
            <tr>
                <td colspan="2" class="newtd2" align="center">
                    <asp:Button ID="Button1" runat="server" Text="保存并添加明细" OnClick="Button1_Click" />
                    <asp:Button ID="Button3" runat="server" Text="保存" OnClick="Button3_Click" />
                    <asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" />
                    <asp:TextBox ID="HtDd" runat="server" style="display:none"></asp:TextBox>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
