<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Kucun_down.cs" Inherits="mivetia.KCGL.Kucun.Kucun_down" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>库存</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:TextBox ID="CpId" runat="server" Visible="false"></asp:TextBox>
        <input type="hidden" id="SortText" runat="server" />
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False">
            <Columns>
                <asp:BoundField DataField="CkName" HeaderText="库房" />
                <asp:BoundField DataField="CpName" HeaderText="产品" />
                <asp:BoundField DataField="Shuliang" HeaderText="库存数量" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
