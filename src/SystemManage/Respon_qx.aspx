<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Respon_qx.aspx.cs" Inherits="mivetia.SystemManage.Respon_qx" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>角色授权</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="2" class="newtd1">角色授权</td></tr>
            <tr>
                <td class="newtd2" width="15%">角色名称：</td>
                <td class="newtd2"><asp:Label ID="Name" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td class="newtd2">备注：</td>
                <td class="newtd2"><asp:Label ID="remark" runat="server"></asp:Label></td>
            </tr>
        </table>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView1_RowDataBound">
            <Columns>
                <asp:BoundField DataField="Name" HeaderText="功能" />
                <asp:TemplateField HeaderText="全部">
                    <ItemTemplate>
                        <asp:CheckBox ID="quanbu" runat="server" Visible='<%# Eval("quanbu").ToString() != "0" %>' />
                        <asp:Label ID="quanbuid" runat="server" Text='<%# Eval("quanbu") %>' Visible="false"></asp:Label>
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="新增">
                    <ItemTemplate>
                        <asp:CheckBox ID="xinzeng" runat="server" Visible='<%# Eval("xinzeng").ToString() != "0" %>' />
                        <asp:Label ID="xinzengid" runat="server" Text='<%# Eval("xinzeng") %>' Visible="false"></asp:Label>
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="查看">
                    <ItemTemplate>
                        <asp:CheckBox ID="chakan" runat="server" Visible='<%# Eval("chakan").ToString() != "0" %>' />
                        <asp:Label ID="chakanid" runat="server" Text='<%# Eval("chakan") %>' Visible="false"></asp:Label>
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="修改">
                    <ItemTemplate>
                        <asp:CheckBox ID="xiguai" runat="server" Visible='<%# Eval("xiguai").ToString() != "0" %>' />
                        <asp:Label ID="xiguaiid" runat="server" Text='<%# Eval("xiguai") %>' Visible="false"></asp:Label>
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="删除">
                    <ItemTemplate>
                        <asp:CheckBox ID="shanchu" runat="server" Visible='<%# Eval("shanchu").ToString() != "0" %>' />
                        <asp:Label ID="shanchuid" runat="server" Text='<%# Eval("shanchu") %>' Visible="false"></asp:Label>
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="导出">
                    <ItemTemplate>
                        <asp:CheckBox ID="daochu" runat="server" Visible='<%# Eval("daochu").ToString() != "0" %>' />
                        <asp:Label ID="daochuid" runat="server" Text='<%# Eval("daochu") %>' Visible="false"></asp:Label>
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="审批">
                    <ItemTemplate>
                        <asp:CheckBox ID="shenpi" runat="server" Visible='<%# Eval("shenpi").ToString() != "0" %>' />
                        <asp:Label ID="shenpiid" runat="server" Text='<%# Eval("shenpi") %>' Visible="false"></asp:Label>
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="授权">
                    <ItemTemplate>
                        <asp:CheckBox ID="shouquan" runat="server" Visible='<%# Eval("shouquan").ToString() != "0" %>' />
                        <asp:Label ID="shouquanid" runat="server" Text='<%# Eval("shouquan") %>' Visible="false"></asp:Label>
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="查询">
                    <ItemTemplate>
                        <asp:CheckBox ID="chaxun" runat="server" Visible='<%# Eval("chaxun").ToString() != "0" %>' />
                        <asp:Label ID="chaxunid" runat="server" Text='<%# Eval("chaxun") %>' Visible="false"></asp:Label>
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
            <EmptyDataTemplate>没有数据</EmptyDataTemplate>
        </asp:GridView>
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr>
                <td class="newtd2" align="center">
                    <asp:CheckBox ID="CheckBox1" runat="server" Text="同时修改此角色下所有用户的权限" />
                    <asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click" />
                    <asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" />
                    <asp:TextBox ID="Number" runat="server" Visible="false"></asp:TextBox>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
