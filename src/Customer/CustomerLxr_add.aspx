<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CustomerLxr_add.aspx.cs" Inherits="mivetia.Customer.CustomerLxr_add" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>新增联系人</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // The date box is read-only: the date is asked for (yyyy-MM-dd); an empty answer clears it.
        function pickdate(box) {
            var d = prompt("请输入日期（yyyy-MM-dd）：", box.value);
            if (d != null) box.value = d;
        }
        // The customer is chosen in the customer list (found by part of its name), which fills KhId and KhName.
        function openkh() {
            var kh = prompt("请输入客户名称（可输入部分名称）：", "");
            if (kh != null) window.open("/KHFW/Kongzhitai/khlist.aspx?kh=" + encodeURIComponent(kh), "kh", "width=500,height=400,scrollbars=yes");
        }
        // Opened from a customer's page (?id=..&name=..): that customer is filled in.
        window.onload = function () {
            var id = /[?&]id=(\d+)/.exec(location.search), name = /[?&]name=([^&]*)/.exec(location.search);
            if (id && document.getElementById("KhId").value == "") {
                document.getElementById("KhId").value = id[1];
                document.getElementById("KhName").value = name ? decodeURIComponent(name[1]) : id[1];
            }
        };
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="4" class="newtd1">新增联系人</td></tr>
            <tr><td class="newtd2" width="15%">客户：</td><td class="newtd2" width="35%"><asp:TextBox ID="KhName" runat="server" CssClass="required" ToolTip="客户" onclick="openkh()" Width="200"></asp:TextBox> * <asp:TextBox ID="KhId" runat="server" style="display:none"></asp:TextBox></td><td class="newtd2" width="15%">姓名：</td><td class="newtd2" width="35%"><asp:TextBox ID="XingMing" runat="server" CssClass="required" ToolTip="姓名" Width="150"></asp:TextBox> *</td></tr>
            <tr><td class="newtd2" width="15%">性别：</td><td class="newtd2" width="35%"><asp:DropDownList ID="XingBie" runat="server"><asp:ListItem Value="男">男</asp:ListItem><asp:ListItem Value="女">女</asp:ListItem></asp:DropDownList></td><td class="newtd2" width="15%">分类：</td><td class="newtd2" width="35%"><asp:DropDownList ID="FenLei" runat="server"></asp:DropDownList></td></tr>
            <tr><td class="newtd2" width="15%">类型：</td><td class="newtd2" width="35%"><asp:RadioButtonList ID="Leixing" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1" Selected="True">联系人</asp:ListItem><asp:ListItem Value="2">主联系人</asp:ListItem></asp:RadioButtonList></td><td class="newtd2" width="15%">称谓：</td><td class="newtd2" width="35%"><asp:TextBox ID="Chengwei" runat="server" Width="150"></asp:TextBox></td></tr>
            <tr><td class="newtd2" width="15%">业务专长：</td><td class="newtd2" width="35%"><asp:TextBox ID="Yewu" runat="server" Width="150"></asp:TextBox></td><td class="newtd2" width="15%">部门：</td><td class="newtd2" width="35%"><asp:TextBox ID="Buwen" runat="server" Width="150"></asp:TextBox></td></tr>
            <tr><td class="newtd2" width="15%">职务：</td><td class="newtd2" width="35%"><asp:TextBox ID="Zhiwu" runat="server" Width="150"></asp:TextBox></td><td class="newtd2" width="15%">电话：</td><td class="newtd2" width="35%"><asp:TextBox ID="Dianhu" runat="server" Width="150"></asp:TextBox></td></tr>
            <tr><td class="newtd2" width="15%">移动电话：</td><td class="newtd2" width="35%"><asp:TextBox ID="YidongDH" runat="server" Width="150"></asp:TextBox></td><td class="newtd2" width="15%">邮件：</td><td class="newtd2" width="35%"><asp:TextBox ID="Youjian" runat="server" Width="150"></asp:TextBox></td></tr>
            <tr><td class="newtd2" width="15%">QQ：</td><td class="newtd2" width="35%"><asp:TextBox ID="qq" runat="server" Width="150"></asp:TextBox></td><td class="newtd2" width="15%">邮编：</td><td class="newtd2" width="35%"><asp:TextBox ID="YouBian" runat="server" Width="150"></asp:TextBox></td></tr>
            <tr><td class="newtd2" width="15%">家庭地址：</td><td class="newtd2" width="35%"><asp:TextBox ID="JiatingDz" runat="server" Width="150"></asp:TextBox></td><td class="newtd2" width="15%">生日：</td><td class="newtd2" width="35%"><asp:TextBox ID="Shengri" runat="server" Width="150" onclick="pickdate(this)"></asp:TextBox></td></tr>
            <tr><td class="newtd2" width="15%">爱好：</td><td class="newtd2" width="35%"><asp:TextBox ID="AiHao" runat="server" Width="150"></asp:TextBox></td><td class="newtd2" width="15%">证件类型：</td><td class="newtd2" width="35%"><asp:TextBox ID="ZhengJianLx" runat="server" Width="150"></asp:TextBox></td></tr>
            <tr><td class="newtd2" width="15%">证件号码：</td><td class="newtd2" width="35%"><asp:TextBox ID="ZhengJianHm" runat="server" Width="150"></asp:TextBox></td><td class="newtd2"></td><td class="newtd2"></td></tr>
            <tr><td class="newtd2">备注：</td><td class="newtd2" colspan="3"><asp:TextBox ID="Beizhu" runat="server" TextMode="MultiLine" Rows="4" Columns="70"></asp:TextBox></td></tr>
            <tr><td colspan="4" class="newtd2" align="center"><asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click" /> <asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" /></td></tr>
        </table>
    </form>
</body>
</html>
