<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ChangPinMain_list.aspx.cs" Inherits="mivetia.SystemManage.ChangPinMain_list" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>产品管理</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        function del() { return confirm("确定要删除此分类及其下级分类吗？") && showwait(); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr>
                <td class="newtd1">产品分类：<asp:Label ID="Leibie" runat="server"></asp:Label></td>
                <td class="newtd1" align="right">
                    <asp:Button ID="Button3" runat="server" Text="增加分类" OnClick="Button3_Click" />
                    <asp:Button ID="Button5" runat="server" Text="修改分类" OnClick="Button5_Click" />
                    <asp:Button ID="Button4" runat="server" Text="删除分类" OnClick="Button4_Click" />
                </td>
            </tr>
            <tr>
                <td class="newtd2" colspan="2">
                    编号：<asp:TextBox ID="BianHao" runat="server" Width="90"></asp:TextBox>
                    名称：<asp:TextBox ID="Mingcheng" runat="server" Width="90"></asp:TextBox>
                    型号：<asp:TextBox ID="Xinghao" runat="server" Width="90"></asp:TextBox>
                    状态：<asp:DropDownList ID="ZhuangTai" runat="server">
                        <asp:ListItem Value="">全部</asp:ListItem>
                        <asp:ListItem>正常</asp:ListItem>
                        <asp:ListItem>停用</asp:ListItem>
                    </asp:DropDownList>
                    <asp:Button ID="SearchData" runat="server" Text="查询" OnClick="SearchData_Click" />
                    <asp:Button ID="AddData" runat="server" Text="新增" OnClick="AddData_Click" />
                    <asp:Button ID="UpdateData" runat="server" Text="修改" OnClick="UpdateData_Click" />
                    <asp:Button ID="DelData" runat="server" Text="删除" OnClick="DelData_Click" />
                    <asp:Button ID="Button2" runat="server" Text="刷新" OnClick="Button2_Click" />
                </td>
            </tr>
        </table>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="15" AllowSorting="True"
            Width="100%" PagerSettings-Visible="false" OnRowDataBound="GridView1_RowDataBound" OnSorting="GridView1_Sorting">
            <Columns>
                <asp:TemplateField HeaderText="选择">
                    <ItemTemplate>
                        <asp:CheckBox ID="CheckSelect" runat="server" />
                        <asp:Label ID="LabVisible" runat="server" Text='<%# Eval("id") %>' Visible="false"></asp:Label>
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="BianHao" HeaderText="编号/条码" SortExpression="BianHao" />
                <asp:HyperLinkField DataTextField="Mingcheng" HeaderText="名称" SortExpression="Mingcheng"
                    DataNavigateUrlFields="id" DataNavigateUrlFormatString="ChangPinMain_list_show.aspx?id={0}" />
                <asp:BoundField DataField="Xinghao" HeaderText="型号" SortExpression="Xinghao" />
                <asp:BoundField DataField="Guige" HeaderText="规格" SortExpression="Guige" />
                <asp:BoundField DataField="Danwei" HeaderText="单位" SortExpression="Danwei" />
                <asp:BoundField DataField="Jiage" HeaderText="价格" SortExpression="Jiage" />
                <asp:BoundField DataField="ZhuangTai" HeaderText="状态" SortExpression="ZhuangTai" />
                <asp:BoundField DataField="CLeixing" HeaderText="分类" />
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr>
                <td class="newtd2">
                    共<asp:Label ID="CountsLabel" runat="server"></asp:Label>条记录
                    第<asp:Label ID="CurrentlyPageLabel" runat="server"></asp:Label>/<asp:Label ID="AllPageLabel" runat="server"></asp:Label>页
                    <asp:LinkButton ID="btnFirst" runat="server" OnClick="PagerButtonClick">首页</asp:LinkButton>
                    <asp:LinkButton ID="btnPrev" runat="server" OnClick="PagerButtonClick">上一页</asp:LinkButton>
                    <asp:LinkButton ID="btnNext" runat="server" OnClick="PagerButtonClick">下一页</asp:LinkButton>
                    <asp:LinkButton ID="btnLast" runat="server" OnClick="PagerButtonClick">尾页</asp:LinkButton>
                    转到<asp:TextBox ID="GoPage" runat="server" Width="30"></asp:TextBox>页
                    <asp:Button ID="Button1" runat="server" Text="跳转" OnClick="Button1_Click1" />
                    <input type="hidden" id="SortText" runat="server" />
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
