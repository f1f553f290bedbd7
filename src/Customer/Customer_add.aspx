<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Customer_add.aspx.cs" Inherits="mivetia.Customer.Customer_add" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>新增客户</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // The date box is read-only: the date is asked for (yyyy-MM-dd); an empty answer clears it.
        function pickdate(box) {
            var d = prompt("请输入日期（yyyy-MM-dd）：", box.value);
            if (d != null) box.value = d;
        }
        // Upload: a file must be chosen.
        function checkForm() {
            if (document.getElementById("uploadFile").value == "") {
                alert("请选择要上传的附件！");
                return false;
            }
            return showwait();
        }
        function selectedfile() {
            var list = document.getElementById("fjlb");
            if (list.selectedIndex < 0 || list.value == "") {
                alert("请选择附件！");
                return null;
            }
            return list.value;
        }
        // Opens the chosen attachment (its NewName is the path under the site root).
        function openfile() {
            var file = selectedfile();
            if (file != null) window.open("/" + file.replace(/^\/+/, ""));
            return false;
        }
        // Deletes the chosen attachment through /file_del.aspx, then posts back to refresh the list.
        function delfj() {
            var file = selectedfile();
            if (file == null || !confirm("确定要删除选中的附件吗？")) return false;
            var x = new XMLHttpRequest();
            x.open("GET", "/file_del.aspx?number=" + encodeURIComponent(file), false);
            x.send();
            var m = /alert\('([^']*)'\)/.exec(x.responseText);
            if (m) alert(m[1]);
            return showwait();
        }
    </script>
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr><td colspan="4" class="newtd1">新增客户</td></tr>
            <tr>
                <td class="newtd2" width="15%">客户名称：</td>
                <td class="newtd2" width="35%"><asp:TextBox ID="Name" runat="server" CssClass="required" ToolTip="客户名称" Width="200"></asp:TextBox> *</td>
                <td class="newtd2" width="15%">性别：</td>
                <td class="newtd2">
                    <asp:RadioButton ID="RadioButton1" runat="server" GroupName="sex" Text="男" Checked="true" AutoPostBack="true" OnCheckedChanged="RadioButton1_CheckedChanged" />
                    <asp:RadioButton ID="RadioButton2" runat="server" GroupName="sex" Text="女" AutoPostBack="true" OnCheckedChanged="RadioButton2_CheckedChanged" />
                    <asp:Button ID="Button6" runat="server" Text="切换" OnClick="Button6_Click" />
                </td>
            </tr>
            <tr>
                <td class="newtd2">简称：</td>
                <td class="newtd2"><asp:TextBox ID="ZhuJiJc" runat="server" Width="200"></asp:TextBox></td>
                <td class="newtd2">咨询日：</td>
                <td class="newtd2"><asp:TextBox ID="zxsj" runat="server" Width="100" onclick="pickdate(this)"></asp:TextBox>
                    <asp:RadioButton ID="RadioCF1" runat="server" GroupName="cfzhen" Text="初诊" Checked="true" />
                    <asp:RadioButton ID="RadioCF2" runat="server" GroupName="cfzhen" Text="复诊" /></td>
            </tr>
            <tr>
                <td class="newtd2">电话状态：</td>
                <td class="newtd2">
                    <asp:RadioButtonList ID="JiaZhiPg" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" OnSelectedIndexChanged="JiaZhiPg_SelectedIndexChanged">
                        <asp:ListItem Value="1" Selected="True">正常</asp:ListItem>
                        <asp:ListItem Value="2">停机</asp:ListItem>
                        <asp:ListItem Value="3">空号</asp:ListItem>
                    </asp:RadioButtonList></td>
                <td class="newtd2">认可度：</td>
                <td class="newtd2">
                    <asp:RadioButtonList ID="XinYongDj" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" OnSelectedIndexChanged="XinYongDj_SelectedIndexChanged">
                        <asp:ListItem Value="1" Selected="True">认可</asp:ListItem>
                        <asp:ListItem Value="2">一般</asp:ListItem>
                        <asp:ListItem Value="3">不认可</asp:ListItem>
                    </asp:RadioButtonList></td>
            </tr>
            <tr>
                <td class="newtd2">客户种类：</td>
                <td class="newtd2"><asp:DropDownList ID="ZhongLei" runat="server" CssClass="required" ToolTip="客户种类" OnSelectedIndexChanged="ZhongLei_SelectedIndexChanged"></asp:DropDownList> *</td>
                <td class="newtd2">电话：</td>
                <td class="newtd2"><asp:TextBox ID="Dianhua" runat="server" Width="150"></asp:TextBox>
                    传真：<asp:TextBox ID="Chuanzheng" runat="server" Width="100"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">地区：</td>
                <td class="newtd2"><asp:DropDownList ID="DropQuyu" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropQuyu_SelectedIndexChanged"></asp:DropDownList>
                    <asp:DropDownList ID="HangYe" runat="server" CssClass="required" ToolTip="地点"></asp:DropDownList> *</td>
                <td class="newtd2">客户等级：</td>
                <td class="newtd2"><asp:DropDownList ID="DengJi" runat="server" CssClass="required" ToolTip="客户等级"></asp:DropDownList> *</td>
            </tr>
            <tr>
                <td class="newtd2">生日：</td>
                <td class="newtd2"><asp:TextBox ID="Text2x" runat="server" Width="100" onclick="pickdate(this)" OnTextChanged="Text2x_TextChanged"></asp:TextBox>
                    年龄：<asp:DropDownList ID="DropNianling" runat="server"></asp:DropDownList></td>
                <td class="newtd2">客户来源：</td>
                <td class="newtd2"><asp:DropDownList ID="LaiYuan" runat="server" CssClass="required" ToolTip="客户来源"></asp:DropDownList> *</td>
            </tr>
            <tr>
                <td class="newtd2">工作：</td>
                <td class="newtd2"><asp:TextBox ID="GuoJia" runat="server" Width="200"></asp:TextBox></td>
                <td class="newtd2">服药状态：</td>
                <td class="newtd2">
                    <asp:RadioButton ID="RadioButton3" runat="server" GroupName="ztf" Text="未服" Checked="true" OnCheckedChanged="RadioButton3_CheckedChanged" />
                    <asp:RadioButton ID="RadioButton6" runat="server" GroupName="ztf" Text="吃药" OnCheckedChanged="RadioButton6_CheckedChanged" />
                    <asp:RadioButton ID="RadioButton4" runat="server" GroupName="ztf" Text="停服" OnCheckedChanged="RadioButton4_CheckedChanged" />
                    <asp:TextBox ID="Texttingfu" runat="server" Width="80" onclick="pickdate(this)"></asp:TextBox>
                    <asp:RadioButton ID="RadioButton5" runat="server" GroupName="ztf" Text="怀孕" OnCheckedChanged="RadioButton5_CheckedChanged" />
                    <asp:TextBox ID="Texthuaiyun" runat="server" Width="80" onclick="pickdate(this)"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">病种：</td>
                <td class="newtd2"><asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged"></asp:DropDownList></td>
                <td class="newtd2">病情：</td>
                <td class="newtd2"><asp:DropDownList ID="JieDuan" runat="server" CssClass="required" ToolTip="病情" OnSelectedIndexChanged="JieDuan_SelectedIndexChanged"></asp:DropDownList> *</td>
            </tr>
            <tr>
                <td class="newtd2">简介：</td>
                <td class="newtd2" colspan="3"><asp:TextBox ID="JianJie" runat="server" TextMode="MultiLine" Rows="3" Columns="70"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">省份：</td>
                <td class="newtd2"><asp:TextBox ID="Shengfen" runat="server" Width="120"></asp:TextBox>
                    城市：<asp:TextBox ID="Chengshi" runat="server" Width="100"></asp:TextBox></td>
                <td class="newtd2">邮编：</td>
                <td class="newtd2"><asp:TextBox ID="YouBian" runat="server" Width="100"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">地址：</td>
                <td class="newtd2" colspan="3"><asp:TextBox ID="Dizhi" runat="server" Width="400"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">备注：</td>
                <td class="newtd2" colspan="3"><asp:TextBox ID="Remark" runat="server" TextMode="MultiLine" Rows="3" Columns="70"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">共享：</td>
                <td class="newtd2" colspan="3">
                    <asp:DropDownList ID="Sharing" runat="server" OnSelectedIndexChanged="Sharing_SelectedIndexChanged">
                        <asp:ListItem Value="1">不共享</asp:ListItem>
                        <asp:ListItem Value="2">共享</asp:ListItem>
                    </asp:DropDownList>
                    只读共享：姓名<asp:TextBox ID="SharingNameZd" runat="server" Width="120"></asp:TextBox>
                    用户名<asp:TextBox ID="SharingUserZd" runat="server" Width="120" ToolTip="用户名，多个以逗号分隔"></asp:TextBox>
                    可写共享：姓名<asp:TextBox ID="SharingNameKx" runat="server" Width="120"></asp:TextBox>
                    用户名<asp:TextBox ID="SharingUserKx" runat="server" Width="120" ToolTip="用户名，多个以逗号分隔"></asp:TextBox>
                </td>
            </tr>
            <tr>
                <td class="newtd2">附件：</td>
                <td class="newtd2" colspan="3">
                    <asp:DropDownList ID="fjlb" runat="server" Width="250"></asp:DropDownList>
                    <asp:Button ID="Button12" runat="server" Text="查看附件" />
                    <asp:Button ID="Button3" runat="server" Text="删除附件" />
                    <br />
                    <input type="file" id="uploadFile" runat="server" />
                    <asp:Button ID="Button4" runat="server" Text="上传" OnClick="Button4_Click" />
                </td>
            </tr>
            <tr>
                <td colspan="4" class="newtd2" align="center">
                    <asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click" />
                    <asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" />
                    <asp:TextBox ID="Number" runat="server" Visible="false"></asp:TextBox>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
