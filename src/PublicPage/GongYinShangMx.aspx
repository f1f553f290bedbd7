<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GongYinShangMx.aspx.cs" Inherits="mivetia.PublicPage.GongYinShangMx" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>供应商详细</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        function AddLxr(id) {
            window.open("GysLxr_add.aspx?id=" + id, "_blank", "width=700,height=500,scrollbars=yes,resizable=yes");
            return false;
        }
        function ShowLxr(id) {
            window.open("GysLxr_show.aspx?id=" + id, "_blank", "width=700,height=500,scrollbars=yes,resizable=yes");
            return false;
        }
        function AddHtxx(id) {
            window.open("Dingdan_add.aspx?id=" + id, "_blank", "width=700,height=500,scrollbars=yes,resizable=yes");
            return false;
        }
        function ShowHtxx(id) {
            window.open("Dingdan_show1.aspx?id=" + id, "_blank", "width=900,height=600,scrollbars=yes,resizable=yes");
            return false;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <div align="right"><asp:Button ID="UpdateData" runat="server" Text="修改" OnClick="UpdateData_Click" /> <asp:Button ID="DelData" runat="server" Text="删除" OnClick="DelData_Click" /> <input type="button" value="关闭" onclick="window.close()" /></div>
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="4" class="newtd1">供应商详细信息</td></tr>
            <tr>
                <td class="newtd2" width="15%">供应商简称：</td>
                <td class="newtd2" width="35%"><asp:Label ID="ZhuJi" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">供应商名称：</td>
                <td class="newtd2"><asp:Label ID="Mingcheng" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">供应商分类：</td>
                <td class="newtd2" width="35%"><asp:Label ID="Fenlei" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">供应商等级：</td>
                <td class="newtd2"><asp:Label ID="Dengji" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">国家：</td>
                <td class="newtd2" width="35%"><asp:Label ID="GuoJia" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">省份：</td>
                <td class="newtd2"><asp:Label ID="Shengfen" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">城市：</td>
                <td class="newtd2" width="35%"><asp:Label ID="Chengshi" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">邮编：</td>
                <td class="newtd2"><asp:Label ID="YouBian" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">电话：</td>
                <td class="newtd2" width="35%"><asp:Label ID="Dianhua" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">传真：</td>
                <td class="newtd2"><asp:Label ID="Chuanzheng" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">网址：</td>
                <td class="newtd2" width="35%"><asp:Label ID="Wangzhi" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">地址：</td>
                <td class="newtd2"><asp:Label ID="Dizhi" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">供应商简介：</td>
                <td class="newtd2" colspan="3"><asp:Label ID="JianJie" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">备注：</td>
                <td class="newtd2" colspan="3"><asp:Label ID="Remark" runat="server"></asp:Label></td>
            </tr>
        </table>
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr>
                <td class="newtd2">采购金额：<asp:Label ID="Htje" runat="server"></asp:Label></td><td class="newtd2">付款计划：<asp:Label ID="Hkjh" runat="server"></asp:Label></td>
                <td class="newtd2">已付款：<asp:Label ID="Yhk" runat="server"></asp:Label></td><td class="newtd2">已收票：<asp:Label ID="Ykp" runat="server"></asp:Label></td><td class="newtd2">已交付数量：<asp:Label ID="Yfh" runat="server"></asp:Label></td>
            </tr>
        </table>
        <table width="100%" cellpadding="0" cellspacing="0"><tr><td class="newtd1"><asp:CheckBox ID="CheckBox1" runat="server" Checked="true" Text="联系人" onclick="document.getElementById('lxr').style.display = this.checked ? '' : 'none';" /></td><td class="newtd1" align="right"><asp:LinkButton ID="AddLxr" runat="server">新增联系人</asp:LinkButton></td></tr></table>
        <div id="lxr">
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView1_RowDataBound">
            <Columns>
                <asp:BoundField DataField="XingMing" HeaderText="姓名" />
                <asp:BoundField DataField="Dianhu" HeaderText="电话" />
                <asp:BoundField DataField="YidongDH" HeaderText="移动电话" />
                <asp:BoundField DataField="Youjian" HeaderText="邮件" />
                <asp:TemplateField HeaderText="类型"><ItemTemplate><%# Eval("Leixing").ToString() == "2" ? "主联系人" : "联系人" %></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="操作"><ItemTemplate><asp:LinkButton ID="ChaKan" runat="server" CommandArgument='<%# Eval("id") %>'>查看</asp:LinkButton></ItemTemplate></asp:TemplateField>
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
        </div>
        <table width="100%" cellpadding="0" cellspacing="0"><tr><td class="newtd1"><asp:CheckBox ID="CheckBox2" runat="server" Checked="true" Text="采购单" onclick="document.getElementById('htxx').style.display = this.checked ? '' : 'none';" /></td><td class="newtd1" align="right"><asp:LinkButton ID="AddHtxx" runat="server">新增采购单</asp:LinkButton></td></tr></table>
        <div id="htxx">
        <asp:GridView ID="GridView8" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView8_RowDataBound">
            <Columns>
                <asp:BoundField DataField="Zhuti" HeaderText="采购主题" />
                <asp:BoundField DataField="GysName" HeaderText="供应商" />
                <asp:BoundField DataField="Riqi" HeaderText="采购日期" DataFormatString="{0:yyyy-MM-dd}" HtmlEncode="false" />
                <asp:BoundField DataField="Jine" HeaderText="金额" DataFormatString="{0:N}" HtmlEncode="false" />
                <asp:BoundField DataField="FenleiName" HeaderText="分类" />
                <asp:TemplateField HeaderText="状态"><ItemTemplate><%# Eval("Zhuangtai").ToString().Replace("1", "执行中").Replace("2", "结束").Replace("3", "意外终止") %></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="已付款"><ItemTemplate><asp:Label ID="Lid" runat="server" Text='<%# Eval("id") %>' Visible="false"></asp:Label><asp:Label ID="Label2" runat="server"></asp:Label></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="操作"><ItemTemplate><asp:LinkButton ID="ChaKan" runat="server" CommandArgument='<%# Eval("id") %>'>查看</asp:LinkButton></ItemTemplate></asp:TemplateField>
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
        </div>
        <asp:TextBox ID="KhId" runat="server" style="display:none"></asp:TextBox><asp:TextBox ID="Number" runat="server" style="display:none"></asp:TextBox>
    </form>
</body>
</html>
