<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="HeTongJF_add.aspx.cs" Inherits="mivetia.HTDD.HeTong.HeTongJF_add" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>新增交付记录</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // 日期框只读：按 yyyy-MM-dd 输入日期
        function pickdate(box) {
            var d = prompt("请输入日期（yyyy-MM-dd）：", box.value);
            if (d != null) box.value = d;
        }
        // 选择产品：产品窗口填写 CpId 和 CpName
        function opencp() {
            window.open("/OpenWindows/OpenChangPin.aspx?type=&requeststr=CpId,CpName", "cp", "width=760,height=500,scrollbars=yes");
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">新增交付记录</td></tr>
            <tr>
                <td class="newtd2" width="20%">合同：</td>
                <td class="newtd2"><asp:Label ID="HtDdName" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">产品：</td>
                <td class="newtd2"><asp:TextBox ID="CpName" runat="server" Width="250" onclick="opencp()" CssClass="required" ToolTip="产品"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">交付日期：</td>
                <td class="newtd2"><asp:TextBox ID="ShijianJh" runat="server" CssClass="required" ToolTip="交付日期" Width="120" onclick="pickdate(this)"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">数量：</td>
                <td class="newtd2"><asp:TextBox ID="Shuliang" runat="server" CssClass="required" ToolTip="数量" Width="120"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">接收人：</td>
                <td class="newtd2"><asp:TextBox ID="Jieshouren" runat="server" Width="120"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">备注：</td>
                <td class="newtd2"><asp:TextBox ID="Beizhu" runat="server" TextMode="MultiLine" Rows="4" Columns="70"></asp:TextBox></td>
            </tr>
            <tr>
                <td colspan="2" class="newtd2" align="center">
                    <asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click" />
                    <input type="button" value="关闭" onclick="window.close()" />
                    <asp:TextBox ID="CpId" runat="server" style="display:none"></asp:TextBox>
                    <asp:TextBox ID="HtDd" runat="server" Visible="false"></asp:TextBox>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
