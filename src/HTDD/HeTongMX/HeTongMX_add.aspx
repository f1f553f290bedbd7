<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="HeTongMX_add.aspx.cs" Inherits="mivetia.HTDD.HeTongMX.HeTongMX_add" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>新增合同明细</title>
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
        // 选择产品：产品窗口填写 CpId 和 CpName
        function opencp() {
            window.open("/OpenWindows/OpenChangPin.aspx?type=&requeststr=CpId,CpName", "cp", "width=760,height=500,scrollbars=yes");
        }
        // 从合同页打开时（?HtDd=..&HtDdName=..）带入合同
        window.onload = function () {
            var q = {}, s = location.search.substring(1).split("&");
            for (var i = 0; i < s.length; i++) { var p = s[i].split("="); q[p[0]] = decodeURIComponent((p[1] || "").replace(/\+/g, " ")); }
            if (q.HtDd && document.getElementById("HtDd").value == "") {
                document.getElementById("HtDd").value = q.HtDd;
                document.getElementById("HtDdName").value = q.HtDdName || "";
            }
        };
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">新增合同明细</td></tr>
            <tr>
                <td class="newtd2" width="20%">合同：</td>
                <td class="newtd2"><asp:TextBox ID="HtDdName" runat="server" Width="250" onclick="openht()" CssClass="required" ToolTip="合同"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">产品：</td>
                <td class="newtd2"><asp:TextBox ID="CpName" runat="server" Width="250" onclick="opencp()" CssClass="required" ToolTip="产品"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">计划交付日期：</td>
                <td class="newtd2"><asp:TextBox ID="ShijianJh" runat="server" CssClass="required" ToolTip="计划交付日期" Width="120" onclick="pickdate(this)"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">交付：</td>
                <td class="newtd2"><asp:RadioButtonList ID="JfJL" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1" Selected="True">未交付</asp:ListItem><asp:ListItem Value="2">已交付</asp:ListItem><asp:ListItem Value="3">不提醒</asp:ListItem><asp:ListItem Value="4">意外终止</asp:ListItem></asp:RadioButtonList></td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">单价：</td>
                <td class="newtd2"><asp:TextBox ID="Danjia" runat="server" Width="120"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">数量：</td>
                <td class="newtd2"><asp:TextBox ID="Shuliang" runat="server" CssClass="required" ToolTip="数量" Width="120"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">折扣：</td>
                <td class="newtd2"><asp:TextBox ID="Zhekou" runat="server" Width="120"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">总价：</td>
                <td class="newtd2"><asp:TextBox ID="Zongjia" runat="server" Width="120"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2" width="20%">备注：</td>
                <td class="newtd2"><asp:TextBox ID="Beizhu" runat="server" TextMode="MultiLine" Rows="4" Columns="70"></asp:TextBox></td>
            </tr>
            <tr>
                <td colspan="2" class="newtd2" align="center">
                    <asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click" />
                    <asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" />
                    <asp:TextBox ID="HtDd" runat="server" style="display:none"></asp:TextBox>
                    <asp:TextBox ID="CpId" runat="server" style="display:none"></asp:TextBox>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
