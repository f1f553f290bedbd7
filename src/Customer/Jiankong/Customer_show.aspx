<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CustomerMx.aspx.cs" Inherits="mivetia.PublicPage.CustomerMx" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>客户详细资料</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // Opens a record's page in its own window; false keeps the link from posting back.
        function openwin(url) {
            window.open(url, "_blank", "width=800,height=600,scrollbars=yes,resizable=yes");
            return false;
        }
        // Shows or hides a part of the page.
        function toggle(box, id) {
            var input = box.tagName == "INPUT" ? box : box.getElementsByTagName("input")[0];
            document.getElementById(id).style.display = input.checked ? "" : "none";
        }
        function AddLxr(id) { return openwin("/Customer/CustomerLxr_add.aspx?id=" + id + "&name=" + encodeURIComponent(document.getElementById("Name").textContent)); }
        function ShowLxr(id) { return openwin("/PublicPage/Lxr_show.aspx?id=" + id); }
        function AddDbsy(id) { return openwin("/PublicPage/RenWu_add.aspx?id=" + id); }
        function ShowDbsy(id) { return openwin("/PublicPage/RenWu_show.aspx?id=" + id); }
        function AddJwjl(id) { return openwin("/PublicPage/JiaoWang_add.aspx?id=" + id); }
        function ShowJwjl(id) { return openwin("/PublicPage/JiaoWang_show.aspx?id=" + id); }
        function AddHtxx(id) { return openwin("/PublicPage/HeTong_add.aspx?id=" + id); }
        function ShowHtxx(id) { return openwin("/PublicPage/HeTong_show.aspx?id=" + id); }
        function AddKhgh(id) { return openwin("/PublicPage/GuanHuai_add.aspx?id=" + id); }
        function ShowKhgh(id) { return openwin("/PublicPage/GuanHuai_show.aspx?id=" + id); }
        function AddJsb(id) { return openwin("/PublicPage/Jsb_add.aspx?id=" + id); }
        function ShowJsb(id) { return openwin("/PublicPage/jsb_show.aspx?id=" + id); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr>
                <td class="newtd1">客户详细资料</td>
                <td class="newtd1" align="right"><asp:Button ID="UpdateData" runat="server" Text="修改" OnClick="UpdateData_Click" /> <asp:Button ID="DelData" runat="server" Text="删除" OnClick="DelData_Click" /></td>
            </tr>
        </table>
        <div id="part0">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td class="newtd2" width="15%">客户名称：</td><td class="newtd2" width="35%"><asp:Label ID="Name" runat="server"></asp:Label></td><td class="newtd2" width="15%">简称：</td><td class="newtd2" width="35%"><asp:Label ID="ZhuJiJc" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2" width="15%">性别：</td><td class="newtd2" width="35%"><asp:Label ID="sex" runat="server"></asp:Label></td><td class="newtd2" width="15%">年龄：</td><td class="newtd2" width="35%"><asp:Label ID="Nianling" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2" width="15%">生日：</td><td class="newtd2" width="35%"><asp:Label ID="GuiMo" runat="server"></asp:Label></td><td class="newtd2" width="15%">初/复诊：</td><td class="newtd2" width="35%"><asp:Label ID="Cfzhen" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2" width="15%">电话：</td><td class="newtd2" width="35%"><asp:Label ID="Dianhua" runat="server"></asp:Label></td><td class="newtd2" width="15%">传真：</td><td class="newtd2" width="35%"><asp:Label ID="Chuanzheng" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2" width="15%">电话状态：</td><td class="newtd2" width="35%"><asp:Label ID="JiaZhiPg" runat="server"></asp:Label></td><td class="newtd2" width="15%">认可度：</td><td class="newtd2" width="35%"><asp:Label ID="XinYongDj" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2" width="15%">客户种类：</td><td class="newtd2" width="35%"><asp:Label ID="ZhongLei" runat="server"></asp:Label></td><td class="newtd2" width="15%">地区：</td><td class="newtd2" width="35%"><asp:Label ID="HangYe" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2" width="15%">客户等级：</td><td class="newtd2" width="35%"><asp:Label ID="DengJi" runat="server"></asp:Label></td><td class="newtd2" width="15%">客户来源：</td><td class="newtd2" width="35%"><asp:Label ID="LaiYuan" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2" width="15%">病情：</td><td class="newtd2" width="35%"><asp:Label ID="JieDuan" runat="server"></asp:Label></td><td class="newtd2" width="15%">服药状态：</td><td class="newtd2" width="35%"><asp:Label ID="Goumaici" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2" width="15%">停服/怀孕日：</td><td class="newtd2" width="35%"><asp:Label ID="Goussdate" runat="server"></asp:Label></td><td class="newtd2" width="15%">工作：</td><td class="newtd2" width="35%"><asp:Label ID="GuoJia" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2" width="15%">省份：</td><td class="newtd2" width="35%"><asp:Label ID="Shengfen" runat="server"></asp:Label></td><td class="newtd2" width="15%">城市：</td><td class="newtd2" width="35%"><asp:Label ID="Chengshi" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2" width="15%">网址：</td><td class="newtd2" width="35%"><asp:Label ID="Wangzhi" runat="server"></asp:Label></td><td class="newtd2" width="15%">地址：</td><td class="newtd2" width="35%"><asp:Label ID="Dizhi" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2" width="15%">医生：</td><td class="newtd2" width="35%"><asp:Label ID="ysname" runat="server"></asp:Label></td><td class="newtd2" width="15%">录入日：</td><td class="newtd2" width="35%"><asp:Label ID="Zairudate" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2" width="15%">咨询日：</td><td class="newtd2" width="35%"><asp:Label ID="Zixundate" runat="server"></asp:Label></td><td class="newtd2"></td><td class="newtd2"></td></tr>
            <tr><td class="newtd2">简介：</td><td class="newtd2" colspan="3"><asp:Label ID="JianJie" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2">备注：</td><td class="newtd2" colspan="3"><asp:Label ID="Remark" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2">附件：</td><td class="newtd2" colspan="3"><asp:Label ID="fujian" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2" colspan="4">合同金额：<asp:Label ID="Htje" runat="server"></asp:Label>　累计数量：<asp:Label ID="Ljshuliang" runat="server"></asp:Label>　累计赠品：<asp:Label ID="Ljzengp" runat="server"></asp:Label></td></tr>
        </table>
        </div>
        <asp:CheckBox ID="CheckBox2" runat="server" Checked="true" Text="显示联系人" onclick="toggle(this, 'part1')" />
        <div id="part1">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td class="newtd1">联系人 <asp:LinkButton ID="AddLxr" runat="server">新增</asp:LinkButton></td></tr>
        </table>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView1_RowDataBound">
            <Columns>
                <asp:TemplateField HeaderText="姓名"><ItemTemplate><asp:LinkButton ID="ChaKan" runat="server" CommandArgument='<%# Eval("ID") %>' Text='<%# HttpUtility.HtmlEncode(Convert.ToString(Eval("XingMing"))) %>'></asp:LinkButton></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="Guanxi" HeaderText="业务" />
                <asp:BoundField DataField="Dianhu" HeaderText="电话" />
                <asp:BoundField DataField="YidongDH" HeaderText="手机" />
                <asp:BoundField DataField="Youjian" HeaderText="邮件" />
                <asp:TemplateField HeaderText="类型"><ItemTemplate><%# Convert.ToString(Eval("Leixing")) == "2" ? "主联系人" : "联系人" %></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="ARealname" HeaderText="录入人" />
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
        </div>
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td class="newtd1">待办事宜 <asp:LinkButton ID="AddDbsy" runat="server" OnClick="AddDbsy_Click">新增</asp:LinkButton></td></tr>
        </table>
        <asp:GridView ID="GridView4" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView4_RowDataBound">
            <Columns>
                <asp:TemplateField HeaderText="主题"><ItemTemplate><asp:LinkButton ID="ChaKan" runat="server" CommandArgument='<%# Eval("id") %>' Text='<%# HttpUtility.HtmlEncode(Convert.ToString(Eval("Zhuti"))) %>'></asp:LinkButton></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="LeixingName" HeaderText="类型" />
                <asp:BoundField DataField="Lxr" HeaderText="联系人" />
                <asp:BoundField DataField="Shijian" HeaderText="时间" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundField DataField="Zhuangtai" HeaderText="状态" />
                <asp:BoundField DataField="ARealname" HeaderText="录入人" />
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
        <asp:CheckBox ID="CheckBox4" runat="server" Checked="true" Text="显示交往记录" onclick="toggle(this, 'part5')" />
        <div id="part5">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td class="newtd1">交往记录 <asp:LinkButton ID="AddJwjl" runat="server">新增</asp:LinkButton></td></tr>
        </table>
        <asp:GridView ID="GridView5" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView5_RowDataBound">
            <Columns>
                <asp:TemplateField HeaderText="主题"><ItemTemplate><asp:LinkButton ID="ChaKan" runat="server" CommandArgument='<%# Eval("ID") %>' Text='<%# HttpUtility.HtmlEncode(Convert.ToString(Eval("Zhuti"))) %>'></asp:LinkButton></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="Lxr" HeaderText="联系人" />
                <asp:BoundField DataField="Shijian" HeaderText="时间" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundField DataField="CyName" HeaderText="参与人" />
                <asp:BoundField DataField="ARealname" HeaderText="录入人" />
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
        </div>
        <asp:CheckBox ID="CheckBox5" runat="server" Checked="true" Text="显示合同订单" onclick="toggle(this, 'part8')" />
        <div id="part8">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td class="newtd1">合同订单 <asp:LinkButton ID="AddHtxx" runat="server" OnClick="AddHtxx_Click">新增</asp:LinkButton></td></tr>
        </table>
        <asp:GridView ID="GridView8" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView8_RowDataBound">
            <Columns>
                <asp:TemplateField HeaderText="主题"><ItemTemplate><asp:LinkButton ID="ChaKan" runat="server" CommandArgument='<%# Eval("id") %>' Text='<%# HttpUtility.HtmlEncode(Convert.ToString(Eval("Zhuti"))) %>'></asp:LinkButton><asp:Label ID="Lid" runat="server" Text='<%# Eval("id") %>' Visible="false"></asp:Label></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="FenleiName" HeaderText="分类" />
                <asp:BoundField DataField="KaishiRi" HeaderText="开始日" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundField DataField="JieshuRi" HeaderText="结束日" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundField DataField="Jine" HeaderText="金额" />
                <asp:BoundField DataField="Hetonghao" HeaderText="数量" />
                <asp:BoundField DataField="Zbnummber" HeaderText="赠品" />
                <asp:BoundField DataField="Didian" HeaderText="地点" />
                <asp:BoundField DataField="ARealname" HeaderText="录入人" />
                <asp:TemplateField HeaderText="已回款"><ItemTemplate><asp:Label ID="Label2" runat="server"></asp:Label></ItemTemplate></asp:TemplateField>
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
        </div>
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td class="newtd1">客户关怀 <asp:LinkButton ID="AddKhgh" runat="server">新增</asp:LinkButton></td></tr>
        </table>
        <asp:GridView ID="GridView11" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView11_RowDataBound">
            <Columns>
                <asp:TemplateField HeaderText="主题"><ItemTemplate><asp:LinkButton ID="ChaKan" runat="server" CommandArgument='<%# Eval("id") %>' Text='<%# HttpUtility.HtmlEncode(Convert.ToString(Eval("Zhuti"))) %>'></asp:LinkButton></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="Lxr" HeaderText="联系人" />
                <asp:BoundField DataField="Shijian" HeaderText="时间" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundField DataField="Zhixingren" HeaderText="执行人" />
                <asp:BoundField DataField="ARealname" HeaderText="录入人" />
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td class="newtd1">记事本 <asp:LinkButton ID="AddJsb" runat="server">新增</asp:LinkButton></td></tr>
        </table>
        <asp:GridView ID="GridView12" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView12_RowDataBound">
            <Columns>
                <asp:TemplateField HeaderText="时间"><ItemTemplate><asp:LinkButton ID="ChaKan" runat="server" CommandArgument='<%# Eval("id") %>' Text='<%# String.Format("{0:yyyy-MM-dd}", Eval("Shijian")) %>'></asp:LinkButton></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="Neirong" HeaderText="内容" />
                <asp:BoundField DataField="ARealname" HeaderText="录入人" />
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
        <asp:TextBox ID="KhId" runat="server" style="display:none"></asp:TextBox>
        <asp:TextBox ID="Number" runat="server" style="display:none"></asp:TextBox>
    </form>
</body>
</html>
