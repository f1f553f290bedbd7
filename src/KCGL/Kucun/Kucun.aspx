<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Kucun.aspx.cs" Inherits="mivetia.KCGL.Kucun.Kucun" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>库存查询</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // 日期框只读：日期以 yyyy-MM-dd 输入。
        function pickdate(box) {
            var d = prompt("请输入日期（yyyy-MM-dd）：", box.value);
            if (d != null) box.value = d;
        }
        // 产品在产品选择窗口中选取，选中的产品 id 与名称填入 idBox 与 nameBox。
        function pickcp(idBox, nameBox) {
            window.open("/OpenWindows/OpenChangPin.aspx?requeststr=" + idBox + "," + nameBox,
                "changpin", "width=700,height=500,scrollbars=yes");
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr>
                <td class="newtd1">库存查询</td>
                <td class="newtd1" align="right">
                    库房：<asp:DropDownList ID="CkId" runat="server"></asp:DropDownList>
                    产品：<asp:TextBox ID="CpName" runat="server" Width="120" onclick="pickcp('CpId', 'CpName')"></asp:TextBox><asp:TextBox ID="CpId" runat="server" style="display:none"></asp:TextBox>
                    <asp:Button ID="SearchData" runat="server" Text="查询" OnClick="SearchData_Click" />
                    <asp:Button ID="Button3" runat="server" Text="导出Excel" OnClick="Button3_Click" />
                    <asp:Button ID="Button2" runat="server" Text="刷新" OnClick="Button2_Click" />
                </td>
            </tr>
        </table>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" Width="100%" OnRowDataBound="GridView1_RowDataBound" AllowPaging="True" PageSize="15" PagerSettings-Visible="false">
            <Columns>
                <asp:BoundField DataField="CkName" HeaderText="库房" />
                <asp:BoundField DataField="CpName" HeaderText="产品" />
                <asp:BoundField DataField="Danwei" HeaderText="单位" />
                <asp:BoundField DataField="Shuliang" HeaderText="库存数量" />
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
