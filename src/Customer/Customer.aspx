<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Customer.aspx.cs" Inherits="mivetia.Customer.Customer" EnableEventValidation="false" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>客户资料</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // The date box is read-only: the date is asked for (yyyy-MM-dd); an empty answer clears it.
        function pickdate(box) {
            var d = prompt("请输入日期（yyyy-MM-dd）：", box.value);
            if (d != null) box.value = d;
        }
        // The customer's detail page (contacts, care records, notes, ...): the page class of PublicPage/CustomerMx.aspx.
        function openkhxx(id) {
            window.open("/Customer/Customer_show.aspx?id=" + id, "khxx", "width=900,height=650,scrollbars=yes,resizable=yes");
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr>
                <td class="newtd1">客户资料</td>
                <td class="newtd1" align="right">
                    <asp:Button ID="SearchData" runat="server" Text="查询" OnClick="SearchData_Click" />
                    <asp:Button ID="Button4" runat="server" Text="重置" OnClick="Button4_Click" />
                    <asp:Button ID="AddData" runat="server" Text="新增" OnClick="AddData_Click" />
                    <asp:Button ID="ShowData" runat="server" Text="查看" OnClick="ShowData_Click" OnClientClick="return updatecheck();" />
                    <asp:Button ID="UpdateData" runat="server" Text="修改" OnClick="UpdateData_Click" />
                    <asp:Button ID="DelData" runat="server" Text="删除" OnClick="DelData_Click" />
                    <asp:Button ID="Button2" runat="server" Text="刷新" OnClick="Button2_Click" />
                </td>
            </tr>
        </table>
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr>
                <td class="newtd2">客户名称：<asp:TextBox ID="Name" runat="server" Width="100"></asp:TextBox></td>
                <td class="newtd2">简称：<asp:TextBox ID="TextZJ" runat="server" Width="100"></asp:TextBox></td>
                <td class="newtd2">电话：<asp:TextBox ID="tele" runat="server" Width="100"></asp:TextBox></td>
                <td class="newtd2">种类：<asp:DropDownList ID="Dropleixing" runat="server"></asp:DropDownList></td>
            </tr>
            <tr>
                <td class="newtd2">地区：<asp:DropDownList ID="DropQuyu" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropQuyu_SelectedIndexChanged"></asp:DropDownList>
                    <asp:DropDownList ID="DropDiqu" runat="server" OnSelectedIndexChanged="DropDiqu_SelectedIndexChanged"></asp:DropDownList></td>
                <td class="newtd2">年龄：<asp:DropDownList ID="DropNianling1" runat="server"></asp:DropDownList> 至
                    <asp:DropDownList ID="DropNianling2" runat="server"></asp:DropDownList></td>
                <td class="newtd2">性别：<asp:Label ID="sex" runat="server"></asp:Label>
                    <asp:Button ID="Button3" runat="server" Text="切换" OnClick="Button3_Click" /></td>
                <td class="newtd2">医生：<asp:DropDownList ID="DropYisheng" runat="server"></asp:DropDownList></td>
            </tr>
            <tr>
                <td class="newtd2">病种：<asp:DropDownList ID="DropBingzl" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropBingzl_SelectedIndexChanged"></asp:DropDownList>
                    病情：<asp:DropDownList ID="JieDuan" runat="server"></asp:DropDownList></td>
                <td class="newtd2">录入日：<asp:TextBox ID="Starttime" runat="server" Width="80" onclick="pickdate(this)"></asp:TextBox> 至
                    <asp:TextBox ID="Endtime" runat="server" Width="80" onclick="pickdate(this)"></asp:TextBox></td>
                <td class="newtd2">咨询日：<asp:TextBox ID="TextZi1" runat="server" Width="80" onclick="pickdate(this)"></asp:TextBox> 至
                    <asp:TextBox ID="TextZi2" runat="server" Width="80" onclick="pickdate(this)"></asp:TextBox></td>
                <td class="newtd2">
                    <asp:RadioButton ID="RadioCF1" runat="server" GroupName="cfzhen" Text="初诊" />
                    <asp:RadioButton ID="RadioCF2" runat="server" GroupName="cfzhen" Text="复诊" /></td>
            </tr>
            <tr>
                <td class="newtd2">电话状态：
                    <asp:RadioButton ID="RadioButton2" runat="server" GroupName="dianhua" Text="正常" OnCheckedChanged="RadioButton2_CheckedChanged1" />
                    <asp:RadioButton ID="RadioButton3" runat="server" GroupName="dianhua" Text="停机" OnCheckedChanged="RadioButton3_CheckedChanged" />
                    <asp:RadioButton ID="RadioButton1" runat="server" GroupName="dianhua" Text="空号" OnCheckedChanged="RadioButton1_CheckedChanged1" /></td>
                <td class="newtd2">认可度：
                    <asp:RadioButton ID="RadioButton4" runat="server" GroupName="bingqi" Text="认可" OnCheckedChanged="RadioButton4_CheckedChanged" />
                    <asp:RadioButton ID="RadioButton5" runat="server" GroupName="bingqi" Text="一般" OnCheckedChanged="RadioButton5_CheckedChanged" />
                    <asp:RadioButton ID="RadioButton6" runat="server" GroupName="bingqi" Text="不认可" OnCheckedChanged="RadioButton6_CheckedChanged" /></td>
                <td class="newtd2" colspan="2">服药状态：
                    <asp:RadioButton ID="RadioButton7" runat="server" GroupName="bishu" Text="未服" OnCheckedChanged="RadioButton7_CheckedChanged" />
                    <asp:RadioButton ID="RadioButton10" runat="server" GroupName="bishu" Text="吃药" OnCheckedChanged="RadioButton10_CheckedChanged" />
                    <asp:RadioButton ID="RadioButton8" runat="server" GroupName="bishu" Text="停服" OnCheckedChanged="RadioButton8_CheckedChanged" />
                    停服日<asp:TextBox ID="Texttingfu" runat="server" Width="80" onclick="pickdate(this)" OnTextChanged="Texttingfu_TextChanged"></asp:TextBox> 至
                    <asp:TextBox ID="Texttingfu2" runat="server" Width="80" onclick="pickdate(this)" OnTextChanged="Texttingfu2_TextChanged"></asp:TextBox>
                    <asp:RadioButton ID="RadioButton9" runat="server" GroupName="bishu" Text="怀孕" OnCheckedChanged="RadioButton9_CheckedChanged" />
                    怀孕日<asp:TextBox ID="Texthuaiyun" runat="server" Width="80" onclick="pickdate(this)"></asp:TextBox> 至
                    <asp:TextBox ID="Texthuaiyun2" runat="server" Width="80" onclick="pickdate(this)"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">合同数量：<asp:TextBox ID="Textshu1" runat="server" Width="50" OnTextChanged="Textshu1_TextChanged"></asp:TextBox> 至
                    <asp:TextBox ID="Textshu2" runat="server" Width="50"></asp:TextBox></td>
                <td class="newtd2" colspan="3">购买日：<asp:TextBox ID="Textgouq" runat="server" Width="80" onclick="pickdate(this)"></asp:TextBox> 至
                    <asp:TextBox ID="Textgouh" runat="server" Width="80" onclick="pickdate(this)" OnTextChanged="Textgouh_TextChanged"></asp:TextBox>
                    　合计金额：<asp:Label ID="Labelzj" runat="server"></asp:Label>
                    　合计数量：<asp:Label ID="Labelzs" runat="server"></asp:Label>
                    　合计赠品：<asp:Label ID="Labelzp" runat="server"></asp:Label></td>
            </tr>
        </table>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="15" AllowSorting="True"
            Width="100%" PagerSettings-Visible="false" OnRowDataBound="GridView1_RowDataBound" OnSorting="GridView1_Sorting"
            OnSelectedIndexChanged="GridView1_SelectedIndexChanged">
            <Columns>
                <asp:TemplateField HeaderText="选择">
                    <ItemTemplate>
                        <asp:CheckBox ID="CheckSelect" runat="server" />
                        <asp:Label ID="LabVisible" runat="server" Text='<%# Eval("id") %>' Visible="false"></asp:Label>
                        <asp:Label ID="LabNameVisible" runat="server" Text='<%# Eval("Name") %>' Visible="false"></asp:Label>
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="客户名称" SortExpression="Name">
                    <ItemTemplate><a href="javascript:void(0)" class="LinkLine" onclick='openkhxx(<%# Eval("id") %>)'><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("Name"))) %></a></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="ZhuJiJc" HeaderText="简称" SortExpression="ZhuJiJc" />
                <asp:BoundField DataField="suishu" HeaderText="年龄" SortExpression="suishu" />
                <asp:BoundField DataField="Kehudianhua" HeaderText="电话" SortExpression="Kehudianhua" />
                <asp:BoundField DataField="ZhongLeiName" HeaderText="种类" SortExpression="ZhongLeiName" />
                <asp:BoundField DataField="Dizi" HeaderText="地区" SortExpression="Dizi" />
                <asp:BoundField DataField="JieDuanName" HeaderText="病情" SortExpression="JieDuanName" />
                <asp:BoundField DataField="zixunri" HeaderText="咨询日" SortExpression="zixunri" />
                <asp:BoundField DataField="Jine" HeaderText="金额" SortExpression="Jine" />
                <asp:BoundField DataField="Hetonghao" HeaderText="数量" SortExpression="Hetonghao" />
                <asp:BoundField DataField="Zbnummber" HeaderText="赠品" SortExpression="Zbnummber" />
                <asp:BoundField DataField="SetTimes" HeaderText="录入日" SortExpression="SetTimes" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundField DataField="cfzhen" HeaderText="初/复诊" SortExpression="cfzhen" />
                <asp:BoundField DataField="Zhuangtai" HeaderText="服药状态" SortExpression="Zhuangtai" />
                <asp:BoundField DataField="JiaZhiPg" HeaderText="电话状态" SortExpression="JiaZhiPg" />
                <asp:BoundField DataField="XinYongDj" HeaderText="认可度" SortExpression="XinYongDj" />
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
                    <asp:Button ID="Button1" runat="server" Text="跳转" OnClick="Button1_Click1" OnClientClick="return chkyema();" />
                    <input type="hidden" id="SortText" runat="server" />
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
