<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="RenWu.aspx.cs" Inherits="mivetia.KHGZ.Jiankong.RenWu" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>待办事宜</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr>
                <td class="newtd1">待办事宜（监控人员）</td>
                <td class="newtd1" align="right">
                    <asp:DropDownList ID="years" runat="server">
                        <asp:ListItem>2020</asp:ListItem><asp:ListItem>2021</asp:ListItem><asp:ListItem>2022</asp:ListItem>
                        <asp:ListItem>2023</asp:ListItem><asp:ListItem>2024</asp:ListItem><asp:ListItem>2025</asp:ListItem>
                        <asp:ListItem>2026</asp:ListItem><asp:ListItem>2027</asp:ListItem><asp:ListItem>2028</asp:ListItem>
                        <asp:ListItem>2029</asp:ListItem><asp:ListItem>2030</asp:ListItem>
                    </asp:DropDownList>年
                    <asp:DropDownList ID="months" runat="server">
                        <asp:ListItem>1</asp:ListItem><asp:ListItem>2</asp:ListItem><asp:ListItem>3</asp:ListItem>
                        <asp:ListItem>4</asp:ListItem><asp:ListItem>5</asp:ListItem><asp:ListItem>6</asp:ListItem>
                        <asp:ListItem>7</asp:ListItem><asp:ListItem>8</asp:ListItem><asp:ListItem>9</asp:ListItem>
                        <asp:ListItem>10</asp:ListItem><asp:ListItem>11</asp:ListItem><asp:ListItem>12</asp:ListItem>
                    </asp:DropDownList>月
                    <asp:Button ID="Button1" runat="server" Text="查看" OnClick="Button1_Click" />
                </td>
            </tr>
        </table>
        <asp:Calendar ID="Calendar1" runat="server" Width="100%" ShowNextPrevMonth="true" FirstDayOfWeek="Monday"
            SelectionMode="None" OnDayRender="Calendar1_DayRender" DayNameFormat="Full"></asp:Calendar>
    </form>
</body>
</html>
