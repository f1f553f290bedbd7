<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ScHuodong_add.aspx.cs" Inherits="mivetia.ShiChang.ScHuodong.ScHuodong_add" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>新增市场活动</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // The date box is read-only: the date is asked for (yyyy-MM-dd).
        function pickdate(box) {
            var d = prompt("请输入日期（yyyy-MM-dd）：", box.value);
            if (d != null) box.value = d;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">新增市场活动</td></tr>
            <tr>
                <td class="newtd2" width="15%">活动主题：</td>
                <td class="newtd2"><asp:TextBox ID="Zhuti" runat="server" CssClass="required" ToolTip="活动主题" Width="250"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">活动类型：</td>
                <td class="newtd2"><asp:DropDownList ID="LeiXing" runat="server" CssClass="required" ToolTip="活动类型"></asp:DropDownList> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">负责人：</td>
                <td class="newtd2"><asp:TextBox ID="Fuzeren" runat="server" Width="150"></asp:TextBox> <asp:DropDownList ID="normalcontent" runat="server" onchange="if (this.value != '') document.getElementById('Fuzeren').value = this.value;"></asp:DropDownList></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">费用：</td>
                <td class="newtd2"><asp:TextBox ID="Feiyong" runat="server" CssClass="required" ToolTip="费用" Width="120"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">地点：</td>
                <td class="newtd2"><asp:TextBox ID="Didian" runat="server" Width="250"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">时间：</td>
                <td class="newtd2"><asp:TextBox ID="Shijian" runat="server" Width="120" onclick="pickdate(this)"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">活动计划：</td>
                <td class="newtd2"><asp:TextBox ID="Jihua" runat="server" TextMode="MultiLine" Rows="4" Columns="60"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">执行情况：</td>
                <td class="newtd2"><asp:TextBox ID="QingKuan" runat="server" TextMode="MultiLine" Rows="4" Columns="60"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">活动总结：</td>
                <td class="newtd2"><asp:TextBox ID="Zongjie" runat="server" TextMode="MultiLine" Rows="4" Columns="60"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">效果评估：</td>
                <td class="newtd2"><asp:TextBox ID="PingGu" runat="server" TextMode="MultiLine" Rows="4" Columns="60"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">备注：</td>
                <td class="newtd2"><asp:TextBox ID="Beizhu" runat="server" TextMode="MultiLine" Rows="4" Columns="60"></asp:TextBox></td>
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
