<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CustomerLxr_show.aspx.cs" Inherits="mivetia.Customer.Jiankong.CustomerLxr_show" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>查看联系人</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="4" class="newtd1">查看联系人</td></tr>
            <tr><td class="newtd2" width="15%">客户：</td><td class="newtd2" width="35%"><asp:Label ID="KhName" runat="server"></asp:Label> <asp:TextBox ID="KhId" runat="server" style="display:none"></asp:TextBox></td><td class="newtd2" width="15%">姓名：</td><td class="newtd2" width="35%"><asp:Label ID="XingMing" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2" width="15%">性别：</td><td class="newtd2" width="35%"><asp:Label ID="XingBie" runat="server"></asp:Label></td><td class="newtd2" width="15%">分类：</td><td class="newtd2" width="35%"><asp:Label ID="FenLei" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2" width="15%">类型：</td><td class="newtd2" width="35%"><asp:Label ID="Leixing" runat="server"></asp:Label></td><td class="newtd2" width="15%">称谓：</td><td class="newtd2" width="35%"><asp:Label ID="Chengwei" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2" width="15%">业务专长：</td><td class="newtd2" width="35%"><asp:Label ID="Yewu" runat="server"></asp:Label></td><td class="newtd2" width="15%">部门：</td><td class="newtd2" width="35%"><asp:Label ID="Buwen" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2" width="15%">职务：</td><td class="newtd2" width="35%"><asp:Label ID="Zhiwu" runat="server"></asp:Label></td><td class="newtd2" width="15%">电话：</td><td class="newtd2" width="35%"><asp:Label ID="Dianhu" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2" width="15%">移动电话：</td><td class="newtd2" width="35%"><asp:Label ID="YidongDH" runat="server"></asp:Label></td><td class="newtd2" width="15%">家庭电话：</td><td class="newtd2" width="35%"><asp:Label ID="JiatingDH" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2" width="15%">邮件：</td><td class="newtd2" width="35%"><asp:Label ID="Youjian" runat="server"></asp:Label></td><td class="newtd2" width="15%">QQ：</td><td class="newtd2" width="35%"><asp:Label ID="qq" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2" width="15%">MSN：</td><td class="newtd2" width="35%"><asp:Label ID="msn" runat="server"></asp:Label></td><td class="newtd2" width="15%">传真：</td><td class="newtd2" width="35%"><asp:Label ID="Chuanzhen" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2" width="15%">邮编：</td><td class="newtd2" width="35%"><asp:Label ID="YouBian" runat="server"></asp:Label></td><td class="newtd2" width="15%">家庭地址：</td><td class="newtd2" width="35%"><asp:Label ID="JiatingDz" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2" width="15%">生日：</td><td class="newtd2" width="35%"><asp:Label ID="Shengri" runat="server"></asp:Label></td><td class="newtd2" width="15%">爱好：</td><td class="newtd2" width="35%"><asp:Label ID="AiHao" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2" width="15%">证件类型：</td><td class="newtd2" width="35%"><asp:Label ID="ZhengJianLx" runat="server"></asp:Label></td><td class="newtd2" width="15%">证件号码：</td><td class="newtd2" width="35%"><asp:Label ID="ZhengJianHm" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2">备注：</td><td class="newtd2" colspan="3"><asp:Label ID="Beizhu" runat="server"></asp:Label></td></tr>
            <tr><td colspan="4" class="newtd2" align="center"><input type="button" value="关闭" onclick="window.close()" /></td></tr>
        </table>
    </form>
</body>
</html>
