<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DianpuXx.aspx.cs" Inherits="mivetia.PublicPage.DianpuXx" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>店铺信息</title>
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
            <tr>
                <td class="newtd1">店铺信息（合同客户）</td>
                <td class="newtd1" align="right">
                    开始日：<asp:TextBox ID="TextBox1" runat="server" Width="90" onclick="pickdate(this)"></asp:TextBox> 至
                    <asp:TextBox ID="TextBox2" runat="server" Width="90" onclick="pickdate(this)"></asp:TextBox>
                    <asp:Button ID="Button1" runat="server" Text="查询" OnClick="Button1_Click" />
                </td>
            </tr>
        </table>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="15" Width="100%"
            OnRowDataBound="GridView1_RowDataBound" OnPageIndexChanging="GridView1_PageIndexChanging" OnSelectedIndexChanged="GridView1_SelectedIndexChanged">
            <Columns>
                <asp:BoundField DataField="Id" HeaderText="序号" />
                <asp:BoundField DataField="Name" HeaderText="客户" />
                <asp:BoundField DataField="Dianhua" HeaderText="电话" />
                <asp:BoundField DataField="Sex" HeaderText="性别" />
                <asp:BoundField DataField="Value" HeaderText="合同主题" />
                <asp:BoundField DataField="Shuliang" HeaderText="数量" />
                <asp:BoundField DataField="Zengpin" HeaderText="赠品" />
                <asp:BoundField DataField="Jine" HeaderText="金额" />
                <asp:BoundField DataField="Kaishi" HeaderText="开始日" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundField DataField="Jieshu" HeaderText="结束日" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundField DataField="Didian" HeaderText="店铺" />
                <asp:BoundField DataField="Yisheng" HeaderText="医生" />
                <asp:BoundField DataField="Luru" HeaderText="录入日" DataFormatString="{0:yyyy-MM-dd}" />
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
    </form>
</body>
</html>
