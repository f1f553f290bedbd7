<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CustomerLxr_update.aspx.cs" Inherits="mivetia.Customer.CustomerLxr_update" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>修改联系人</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // The date box is read-only: the date is asked for (yyyy-MM-dd); an empty answer clears it.
        function pickdate(box) {
            var d = prompt("请输入日期（yyyy-MM-dd）：", box.value);
            if (d != null) box.value = d;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="4" class="newtd1">修改联系人</td></tr>
            <tr><td class="newtd2" width="15%">客户：</td><td class="newtd2" width="35%"><asp:TextBox ID="KhName" runat="server" CssClass="required" ToolTip="客户" Width="200"></asp:TextBox> * <asp:TextBox ID="KhId" runat="server" style="display:none"></asp:TextBox></td><td class="newtd2" width="15%">姓名：</td><td class="newtd2" width="35%"><asp:TextBox ID="XingMing" runat="server" CssClass="required" ToolTip="姓名" Width="150"></asp:TextBox> *</td></tr>
            <tr><td class="newtd2" width="15%">性别：</td><td class="newtd2" width="35%"><asp:DropDownList ID="XingBie" runat="server"><asp:ListItem Value="男">男</asp:ListItem><asp:ListItem Value="女">女</asp:ListItem></asp:DropDownList></td><td class="newtd2" width="15%">分类：</td><td class="newtd2" width="35%"><asp:DropDownList ID="FenLei" runat="server"></asp:DropDownList></td></tr>
            <tr><td class="newtd2" width="15%">类型：</td><td class="newtd2" width="35%"><asp:RadioButtonList ID="Leixing" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1" Selected="True">联系人</asp:ListItem><asp:ListItem Value="2">主联系人</asp:ListItem></asp:RadioButtonList></td><td class="newtd2" width="15%">称谓：</td><td class="newtd2" width="35%"><asp:TextBox ID="Chengwei" runat="server" Width="150"></asp:TextBox></td></tr>
            <tr><td class="newtd2" width="15%">业务专长：</td><td class="newtd2" width="35%"><asp:TextBox ID="Yewu" runat="server" Width="150"></asp:TextBox></td><td class="newtd2" width="15%">部门：</td><td class="newtd2" width="35%"><asp:TextBox ID="Buwen" runat="server" Width="150"></asp:TextBox></td></tr>
            <tr><td class="newtd2" width="15%">职务：</td><td class="newtd2" width="35%"><asp:TextBox ID="Zhiwu" runat="server" Width="150"></asp:TextBox></td><td class="newtd2" width="15%">电话：</td><td class="newtd2" width="35%"><asp:TextBox ID="Dianhu" runat="server" Width="150"></asp:TextBox></td></tr>
            <tr><td class="newtd2" width="15%">移动电话：</td><td class="newtd2" width="35%"><asp:TextBox ID="YidongDH" runat="server" Width="150"></asp:TextBox></td><td class="newtd2" width="15%">家庭电话：</td><td class="newtd2" width="35%"><asp:TextBox ID="JiatingDH" runat="server" Width="150"></asp:TextBox></td></tr>
            <tr><td class="newtd2" width="15%">邮件：</td><td class="newtd2" width="35%"><asp:TextBox ID="Youjian" runat="server" Width="150"></asp:TextBox></td><td class="newtd2" width="15%">QQ：</td><td class="newtd2" width="35%"><asp:TextBox ID="qq" runat="server" Width="150"></asp:TextBox></td></tr>
            <tr><td class="newtd2" width="15%">MSN：</td><td class="newtd2" width="35%"><asp:TextBox ID="msn" runat="server" Width="150"></asp:TextBox></td><td class="newtd2" width="15%">传真：</td><td class="newtd2" width="35%"><asp:TextBox ID="Chuanzhen" runat="server" Width="150"></asp:TextBox></td></tr>
            <tr><td class="newtd2" width="15%">邮编：</td><td class="newtd2" width="35%"><asp:TextBox ID="YouBian" runat="server" Width="150"></asp:TextBox></td><td class="newtd2" width="15%">家庭地址：</td><td class="newtd2" width="35%"><asp:TextBox ID="JiatingDz" runat="server" Width="150"></asp:TextBox></td></tr>
            <tr><td class="newtd2" width="15%">生日：</td><td class="newtd2" width="35%"><asp:TextBox ID="Shengri" runat="server" Width="150" onclick="pickdate(this)"></asp:TextBox></td><td class="newtd2" width="15%">爱好：</td><td class="newtd2" width="35%"><asp:TextBox ID="AiHao" runat="server" Width="150"></asp:TextBox></td></tr>
            <tr><td class="newtd2" width="15%">证件类型：</td><td class="newtd2" width="35%"><asp:TextBox ID="ZhengJianLx" runat="server" Width="150"></asp:TextBox></td><td class="newtd2" width="15%">证件号码：</td><td class="newtd2" width="35%"><asp:TextBox ID="ZhengJianHm" runat="server" Width="150"></asp:TextBox></td></tr>
            <tr><td class="newtd2">备注：</td><td class="newtd2" colspan="3"><asp:TextBox ID="Beizhu" runat="server" TextMode="MultiLine" Rows="4" Columns="70"></asp:TextBox></td></tr>
            <tr><td colspan="4" class="newtd2" align="center"><asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click" /> <asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" /></td></tr>
        </table>
    </form>
</body>
</html>
