<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WebFile.aspx.cs" Inherits="mivetia.SystemManage.Didianyi.WebFile" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>地区管理</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr>
                <td class="newtd1">地区管理</td>
                <td class="newtd1" align="right">
                    <asp:Button ID="Button1" runat="server" Text="新增" OnClick="Button1_Click" />
                    <asp:Button ID="Button2" runat="server" Text="修改" OnClick="Button2_Click" />
                    <asp:Button ID="Button3" runat="server" Text="删除" OnClick="Button3_Click" OnClientClick="return delcheck();" />
                </td>
            </tr>
        </table>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" AllowPaging="False" Width="100%"
            OnRowDataBound="GridView1_RowDataBound" OnSorting="GridView1_Sorting">
            <Columns>
                <asp:TemplateField HeaderText="选择">
                    <ItemTemplate>
                        <asp:CheckBox ID="CheckSelect" runat="server" />
                        <asp:Label ID="LabVisible" runat="server" Text='<%# Eval("did") %>' Visible="false"></asp:Label>
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="Names" HeaderText="地区名称" />
                <asp:BoundField DataField="daihao" HeaderText="代号" />
                <asp:BoundField DataField="remark" HeaderText="备注" />
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
    </form>
</body>
</html>
