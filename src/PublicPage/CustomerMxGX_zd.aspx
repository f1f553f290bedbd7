<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CustomerMxGX_zd.aspx.cs" Inherits="mivetia.PublicPage.CustomerMxGX_zd" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>共享客户（只读）</title>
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
        function ShowLxr(id) { return openwin("/PublicPage/Lxr_show1.aspx?id=" + id); }
        function ShowXsfy(id) { return openwin("/PublicPage/FeiYong_show1.aspx?id=" + id); }
        function ShowJzds(id) { return openwin("/PublicPage/DuiShou_show1.aspx?id=" + id); }
        function ShowDbsy(id) { return openwin("/PublicPage/RenWu_show1.aspx?id=" + id); }
        function ShowJwjl(id) { return openwin("/PublicPage/JiaoWang_show.aspx?id=" + id); }
        function ShowXsjh(id) { return openwin("/PublicPage/JiHui_show1.aspx?id=" + id); }
        function ShowBjjl(id) { return openwin("/KHGZ/BaoJia/BaoJia_show.aspx?id=" + id); }
        function ShowHtxx(id) { return openwin("/PublicPage/HeTong_show1.aspx?id=" + id); }
        function ShowKhfw(id) { return openwin("/PublicPage/KeFu_show1.aspx?id=" + id); }
        function ShowKhts(id) { return openwin("/PublicPage/TouSu_show1.aspx?id=" + id); }
        function ShowKhgh(id) { return openwin("/PublicPage/GuanHuai_show1.aspx?id=" + id); }
        function ShowJsb(id) { return openwin("/PublicPage/Jsb_show1.aspx?id=" + id); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr>
                <td class="newtd1">共享客户（只读）</td>
            </tr>
        </table>
        <asp:CheckBox ID="CheckBox1" runat="server" Checked="true" Text="显示客户资料" onclick="toggle(this, 'part0')" />
        <div id="part0">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td class="newtd2" width="15%">客户名称：</td><td class="newtd2" width="35%"><asp:Label ID="Name" runat="server"></asp:Label></td><td class="newtd2" width="15%">简称：</td><td class="newtd2" width="35%"><asp:Label ID="ZhuJiJc" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2" width="15%">价值评估：</td><td class="newtd2" width="35%"><asp:Label ID="JiaZhiPg" runat="server"></asp:Label></td><td class="newtd2" width="15%">信用等级：</td><td class="newtd2" width="35%"><asp:Label ID="XinYongDj" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2" width="15%">客户种类：</td><td class="newtd2" width="35%"><asp:Label ID="ZhongLei" runat="server"></asp:Label></td><td class="newtd2" width="15%">所属行业：</td><td class="newtd2" width="35%"><asp:Label ID="HangYe" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2" width="15%">客户等级：</td><td class="newtd2" width="35%"><asp:Label ID="DengJi" runat="server"></asp:Label></td><td class="newtd2" width="15%">公司规模：</td><td class="newtd2" width="35%"><asp:Label ID="GuiMo" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2" width="15%">客户来源：</td><td class="newtd2" width="35%"><asp:Label ID="LaiYuan" runat="server"></asp:Label></td><td class="newtd2" width="15%">阶段：</td><td class="newtd2" width="35%"><asp:Label ID="JieDuan" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2" width="15%">国家：</td><td class="newtd2" width="35%"><asp:Label ID="GuoJia" runat="server"></asp:Label></td><td class="newtd2" width="15%">电话：</td><td class="newtd2" width="35%"><asp:Label ID="Dianhua" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2" width="15%">省份：</td><td class="newtd2" width="35%"><asp:Label ID="Shengfen" runat="server"></asp:Label></td><td class="newtd2" width="15%">传真：</td><td class="newtd2" width="35%"><asp:Label ID="Chuanzheng" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2" width="15%">城市：</td><td class="newtd2" width="35%"><asp:Label ID="Chengshi" runat="server"></asp:Label></td><td class="newtd2" width="15%">网址：</td><td class="newtd2" width="35%"><asp:Label ID="Wangzhi" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2" width="15%">邮编：</td><td class="newtd2" width="35%"><asp:Label ID="YouBian" runat="server"></asp:Label></td><td class="newtd2" width="15%">地址：</td><td class="newtd2" width="35%"><asp:Label ID="Dizhi" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2">简介：</td><td class="newtd2" colspan="3"><asp:Label ID="JianJie" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2">备注：</td><td class="newtd2" colspan="3"><asp:Label ID="Remark" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2">附件：</td><td class="newtd2" colspan="3"><asp:Label ID="fujian" runat="server"></asp:Label></td></tr>
            <tr style='<%= ViewState["Sharing"] %>'><td class="newtd2">共享：</td><td class="newtd2"><asp:Label ID="Sharing" runat="server"></asp:Label></td><td class="newtd2">共享人：</td><td class="newtd2">只读 <asp:Label ID="SharingNameZd" runat="server"></asp:Label> 可写 <asp:Label ID="SharingNameKx" runat="server"></asp:Label></td></tr>
            <tr><td class="newtd2" colspan="4">合同金额：<asp:Label ID="Htje" runat="server"></asp:Label>　回款计划：<asp:Label ID="Hkjh" runat="server"></asp:Label>　已回款：<asp:Label ID="Yhk" runat="server"></asp:Label>　已发货：<asp:Label ID="Yfh" runat="server"></asp:Label>　已开票：<asp:Label ID="Ykp" runat="server"></asp:Label></td></tr>
        </table>
        </div>
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td class="newtd1">联系人</td></tr>
        </table>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView1_RowDataBound">
            <Columns>
                <asp:TemplateField HeaderText="姓名"><ItemTemplate><a href="javascript:void(0)" class="LinkLine" onclick='ShowLxr(<%# Eval("ID") %>)'><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("XingMing"))) %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="Dianhu" HeaderText="电话" />
                <asp:BoundField DataField="YidongDH" HeaderText="手机" />
                <asp:BoundField DataField="Youjian" HeaderText="邮件" />
                <asp:TemplateField HeaderText="类型"><ItemTemplate><%# Convert.ToString(Eval("Leixing")) == "2" ? "主联系人" : "联系人" %></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="ARealname" HeaderText="录入人" />
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
        <asp:CheckBox ID="CheckBox2" runat="server" Checked="true" Text="显示销售费用" onclick="toggle(this, 'part2')" />
        <div id="part2">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td class="newtd1">销售费用</td></tr>
        </table>
        <asp:GridView ID="GridView2" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView2_RowDataBound">
            <Columns>
                <asp:TemplateField HeaderText="时间"><ItemTemplate><a href="javascript:void(0)" class="LinkLine" onclick='ShowXsfy(<%# Eval("ID") %>)'><%# String.Format("{0:yyyy-MM-dd}", Eval("Shijian")) %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="jine" HeaderText="金额" />
                <asp:BoundField DataField="Zhuangtai" HeaderText="状态" />
                <asp:BoundField DataField="ARealname" HeaderText="录入人" />
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
        </div>
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td class="newtd1">竞争对手</td></tr>
        </table>
        <asp:GridView ID="GridView3" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView3_RowDataBound">
            <Columns>
                <asp:TemplateField HeaderText="名称"><ItemTemplate><a href="javascript:void(0)" class="LinkLine" onclick='ShowJzds(<%# Eval("id") %>)'><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("Mingcheng"))) %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="Baojia" HeaderText="报价" />
                <asp:BoundField DataField="NengliName" HeaderText="竞争能力" />
                <asp:BoundField DataField="ARealname" HeaderText="录入人" />
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td class="newtd1">待办事宜</td></tr>
        </table>
        <asp:GridView ID="GridView4" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView4_RowDataBound">
            <Columns>
                <asp:TemplateField HeaderText="主题"><ItemTemplate><a href="javascript:void(0)" class="LinkLine" onclick='ShowDbsy(<%# Eval("id") %>)'><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("Zhuti"))) %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="LeixingName" HeaderText="类型" />
                <asp:BoundField DataField="Lxr" HeaderText="联系人" />
                <asp:BoundField DataField="Shijian" HeaderText="时间" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundField DataField="Zhuangtai" HeaderText="状态" />
                <asp:BoundField DataField="ARealname" HeaderText="录入人" />
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
        <asp:CheckBox ID="CheckBox3" runat="server" Checked="true" Text="显示交往记录" onclick="toggle(this, 'part5')" />
        <div id="part5">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td class="newtd1">交往记录</td></tr>
        </table>
        <asp:GridView ID="GridView5" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView5_RowDataBound">
            <Columns>
                <asp:TemplateField HeaderText="主题"><ItemTemplate><a href="javascript:void(0)" class="LinkLine" onclick='ShowJwjl(<%# Eval("ID") %>)'><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("Zhuti"))) %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="Lxr" HeaderText="联系人" />
                <asp:BoundField DataField="Shijian" HeaderText="时间" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundField DataField="CyName" HeaderText="参与人" />
                <asp:BoundField DataField="ARealname" HeaderText="录入人" />
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
        </div>
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td class="newtd1">销售机会</td></tr>
        </table>
        <asp:GridView ID="GridView6" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView6_RowDataBound">
            <Columns>
                <asp:TemplateField HeaderText="主题"><ItemTemplate><a href="javascript:void(0)" class="LinkLine" onclick='ShowXsjh(<%# Eval("id") %>)'><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("Zhuti"))) %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="QdRiqi" HeaderText="日期" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundField DataField="Keneng" HeaderText="可能性" />
                <asp:BoundField DataField="JieduanName" HeaderText="阶段" />
                <asp:BoundField DataField="JdTl" HeaderText="停留天数" />
                <asp:BoundField DataField="ARealname" HeaderText="录入人" />
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
        <asp:CheckBox ID="CheckBox4" runat="server" Checked="true" Text="显示报价记录" onclick="toggle(this, 'part7')" />
        <div id="part7">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td class="newtd1">报价记录</td></tr>
        </table>
        <asp:GridView ID="GridView7" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView7_RowDataBound">
            <Columns>
                <asp:TemplateField HeaderText="主题"><ItemTemplate><a href="javascript:void(0)" class="LinkLine" onclick='ShowBjjl(<%# Eval("id") %>)'><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("Zhuti"))) %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="CpName" HeaderText="产品" />
                <asp:BoundField DataField="Shijian" HeaderText="时间" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundField DataField="Baojia" HeaderText="报价" />
                <asp:BoundField DataField="ARealname" HeaderText="录入人" />
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
        </div>
        <asp:CheckBox ID="CheckBox5" runat="server" Checked="true" Text="显示合同订单" onclick="toggle(this, 'part8')" />
        <div id="part8">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td class="newtd1">合同订单</td></tr>
        </table>
        <asp:GridView ID="GridView8" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView8_RowDataBound">
            <Columns>
                <asp:TemplateField HeaderText="主题"><ItemTemplate><a href="javascript:void(0)" class="LinkLine" onclick='ShowHtxx(<%# Eval("id") %>)'><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("Zhuti"))) %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="FenleiName" HeaderText="分类" />
                <asp:BoundField DataField="KaishiRi" HeaderText="开始日" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundField DataField="JieshuRi" HeaderText="结束日" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundField DataField="Jine" HeaderText="金额" />
                <asp:BoundField DataField="ARealname" HeaderText="录入人" />
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
        </div>
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td class="newtd1">客户服务</td></tr>
        </table>
        <asp:GridView ID="GridView9" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView9_RowDataBound">
            <Columns>
                <asp:TemplateField HeaderText="主题"><ItemTemplate><a href="javascript:void(0)" class="LinkLine" onclick='ShowKhfw(<%# Eval("id") %>)'><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("Zhuti"))) %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="FenleiName" HeaderText="分类" />
                <asp:BoundField DataField="FangshiName" HeaderText="方式" />
                <asp:BoundField DataField="KaishiSj" HeaderText="开始" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundField DataField="Zhixingren" HeaderText="执行人" />
                <asp:BoundField DataField="ARealname" HeaderText="录入人" />
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td class="newtd1">客户投诉</td></tr>
        </table>
        <asp:GridView ID="GridView10" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView10_RowDataBound">
            <Columns>
                <asp:TemplateField HeaderText="主题"><ItemTemplate><a href="javascript:void(0)" class="LinkLine" onclick='ShowKhts(<%# Eval("id") %>)'><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("Zhuti"))) %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="FenleiName" HeaderText="分类" />
                <asp:BoundField DataField="Jiedai" HeaderText="接待人" />
                <asp:BoundField DataField="Shijian" HeaderText="时间" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundField DataField="Jieguo" HeaderText="结果" />
                <asp:BoundField DataField="ARealname" HeaderText="录入人" />
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td class="newtd1">客户关怀</td></tr>
        </table>
        <asp:GridView ID="GridView11" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView11_RowDataBound">
            <Columns>
                <asp:TemplateField HeaderText="主题"><ItemTemplate><a href="javascript:void(0)" class="LinkLine" onclick='ShowKhgh(<%# Eval("id") %>)'><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("Zhuti"))) %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="Lxr" HeaderText="联系人" />
                <asp:BoundField DataField="Shijian" HeaderText="时间" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundField DataField="Zhixingren" HeaderText="执行人" />
                <asp:BoundField DataField="ARealname" HeaderText="录入人" />
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td class="newtd1">记事本</td></tr>
        </table>
        <asp:GridView ID="GridView12" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView12_RowDataBound">
            <Columns>
                <asp:TemplateField HeaderText="时间"><ItemTemplate><a href="javascript:void(0)" class="LinkLine" onclick='ShowJsb(<%# Eval("id") %>)'><%# String.Format("{0:yyyy-MM-dd}", Eval("Shijian")) %></a></ItemTemplate></asp:TemplateField>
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
