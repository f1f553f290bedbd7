<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ChuKuZhiJie.aspx.cs" Inherits="mivetia.KCGL.ChuKuZhiJie.ChuKuZhiJie" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>直接出库</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr>
                <td class="newtd1">直接出库</td>
                <td class="newtd1" align="right">
                    标题：<asp:TextBox ID="Biaoti" runat="server" Width="120"></asp:TextBox>
                    库房：<asp:DropDownList ID="CkId" runat="server"></asp:DropDownList>
                    状态：<asp:DropDownList ID="Zhuangtai" runat="server">
                        <asp:ListItem Value="">全部</asp:ListItem>
                        <asp:ListItem Value="1">执行中</asp:ListItem>
                        <asp:ListItem Value="2">已执行</asp:ListItem>
                        <asp:ListItem Value="3">已撤消</asp:ListItem>
                    </asp:DropDownList>
                    <asp:Button ID="SearchData" runat="server" Text="查询" OnClick="SearchData_Click" />
                    <asp:Button ID="AddData" runat="server" Text="新增" OnClick="AddData_Click" />
                    <asp:Button ID="Button2" runat="server" Text="刷新" OnClick="Button2_Click" />
                </td>
            </tr>
        </table>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView1_RowDataBound" AllowPaging="True" PageSize="15" PagerSettings-Visible="false" OnRowCommand="GridView1_RowCommand">
            <Columns>
                <asp:TemplateField HeaderText="标题">
                    <ItemTemplate>
                        <a href='ChuKuZhiJie_show.aspx?id=<%# Eval("id") %>'><%# HttpUtility.HtmlEncode(Eval("Biaoti").ToString()) %></a>
                        <asp:Label ID="Lid" runat="server" Text='<%# Eval("id") %>' Visible="false"></asp:Label>
                        <asp:Label ID="Lzt" runat="server" Text='<%# Eval("Zhuangtai") %>' Visible="false"></asp:Label>
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="LeixingName" HeaderText="类型" />
                <asp:BoundField DataField="CkName" HeaderText="库房" />
                <asp:BoundField DataField="Riqi" HeaderText="日期" DataFormatString="{0:yyyy-MM-dd}" HtmlEncode="false" />
                <asp:BoundField DataField="Realname" HeaderText="经办人" />
                <asp:TemplateField HeaderText="状态">
                    <ItemTemplate><%# Eval("Zhuangtai").ToString().Replace("1", "执行中").Replace("2", "已执行").Replace("3", "已撤消") %></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="操作">
                    <ItemTemplate>
                        <asp:Label ID="Label1" runat="server"></asp:Label>
                        <asp:LinkButton ID="ZhiXing" runat="server" CommandName="ZhiXing" CommandArgument='<%# Eval("id") %>'>执行</asp:LinkButton>
                        <asp:LinkButton ID="CheXiao" runat="server" CommandName="CheXiao" CommandArgument='<%# Eval("id") %>'>撤消</asp:LinkButton>
                        <asp:LinkButton ID="ShanChu" runat="server" CommandName="ShanChu" CommandArgument='<%# Eval("id") %>'>删除</asp:LinkButton>
                    </ItemTemplate>
                </asp:TemplateField>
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
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
