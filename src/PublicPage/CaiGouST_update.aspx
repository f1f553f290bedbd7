<%@ Page Language="C#" AutoEventWireup="true" Inherits="mivetia.PublicPage.CaiGouST_update" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>修改采购单</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // The date box is read-only: the date is asked for (yyyy-MM-dd).
        function pickdate(box) {
            var d = prompt("请输入日期（yyyy-MM-dd）：", box.value);
            if (d != null) box.value = d;
        }
        // The supplier is chosen in the supplier window, which fills GysId and GysName.
        function opengys() {
            window.open("/OpenWindows/OpenGongyinShang.aspx?requeststr=GysId,GysName", "gys", "width=600,height=450,scrollbars=yes");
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
            <tr><td colspan="4" class="newtd1">修改采购单</td></tr>
            <tr>
                <td class="newtd2" width="15%">采购主题：</td>
                <td class="newtd2" width="35%"><asp:TextBox ID="Zhuti" runat="server" CssClass="required" ToolTip="采购主题" Width="250"></asp:TextBox> *</td>
                <td class="newtd2" width="15%">供应商：</td>
                <td class="newtd2"><asp:Label ID="GysName" runat="server"></asp:Label>
                    <asp:TextBox ID="GysId" runat="server" style="display:none"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">单号：</td>
                <td class="newtd2"><asp:TextBox ID="Danhao" runat="server" Width="250"></asp:TextBox></td>
                <td class="newtd2">金额：</td>
                <td class="newtd2"><asp:TextBox ID="Jine" runat="server" Width="120"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">采购分类：</td>
                <td class="newtd2"><asp:DropDownList ID="Fenlei" runat="server"></asp:DropDownList></td>
                <td class="newtd2">采购日期：</td>
                <td class="newtd2"><asp:TextBox ID="Riqi" runat="server" onclick="pickdate(this)" Width="120"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2">状态：</td>
                <td class="newtd2" colspan="3">
                    <asp:RadioButtonList ID="Zhuangtai" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
                        <asp:ListItem Value="1" Selected="True">执行中</asp:ListItem>
                        <asp:ListItem Value="2">结束</asp:ListItem>
                        <asp:ListItem Value="3">意外终止</asp:ListItem>
                    </asp:RadioButtonList>
                </td>
            </tr>
            <tr>
                <td class="newtd2">签约客户方：</td>
                <td class="newtd2"><asp:TextBox ID="QianYueKH" runat="server" Width="200"></asp:TextBox></td>
                <td class="newtd2">签约我方：</td>
                <td class="newtd2"><asp:TextBox ID="QianYueWF" runat="server" Width="120"></asp:TextBox>
                    <asp:DropDownList ID="normalcontent" runat="server" onchange="if (this.value != '') document.getElementById('QianYueWF').value = this.value;"></asp:DropDownList></td>
            </tr>
            <tr>
                <td class="newtd2">备注：</td>
                <td class="newtd2" colspan="3"><asp:TextBox ID="Beizhu" runat="server" TextMode="MultiLine" Rows="4" Columns="70"></asp:TextBox></td>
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
                    <asp:Button ID="Button6" runat="server" Text="提交" OnClick="Button6_Click" />
                    <input type="button" value="关闭" onclick="window.close()" />
                    <asp:TextBox ID="Number" runat="server" Visible="false"></asp:TextBox>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
