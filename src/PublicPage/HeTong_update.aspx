<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="HeTong_update.aspx.cs" Inherits="mivetia.PublicPage.HeTong_update" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>修改合同/订单</title>
    <link href="/css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/js/public.js"></script>
    <script type="text/javascript">
        // 日期框只读：按 yyyy-MM-dd 输入日期
        function pickdate(box) {
            var d = prompt("请输入日期（yyyy-MM-dd）：", box.value);
            if (d != null) box.value = d;
        }
        // 上传附件：须先选择文件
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
        // 打开选中的附件（NewName 为站点根下的路径）
        function openfile() {
            var file = selectedfile();
            if (file != null) window.open("/" + file.replace(/^\/+/, ""));
            return false;
        }
        // 通过 /file_del.aspx 删除选中的附件，再回发刷新列表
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
            <tr><td colspan="4" class="newtd1">修改合同/订单</td></tr>
            <tr>
                <td class="newtd2" width="15%">客户：</td>
                <td class="newtd2" width="35%"><asp:Label ID="KhName" runat="server"></asp:Label></td>
                <td class="newtd2" width="15%">合同主题：</td>
                <td class="newtd2" width="35%"><asp:TextBox ID="Zhuti" runat="server" CssClass="required" ToolTip="合同主题" Width="250"></asp:TextBox> *</td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">盒数：</td>
                <td class="newtd2" width="35%"><asp:TextBox ID="Hetonghao" runat="server" Width="120"></asp:TextBox></td>
                <td class="newtd2" width="15%">赠品数：</td>
                <td class="newtd2" width="35%"><asp:TextBox ID="TextZp" runat="server" Width="120"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">付款方式：</td>
                <td class="newtd2" width="35%"><asp:DropDownList ID="Fangshi" runat="server"></asp:DropDownList></td>
                <td class="newtd2" width="15%">金额：</td>
                <td class="newtd2" width="35%"><asp:TextBox ID="Jine" runat="server" Width="120"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">合同分类：</td>
                <td class="newtd2" width="35%"><asp:DropDownList ID="Fenlei" runat="server"></asp:DropDownList></td>
                <td class="newtd2" width="15%">状态：</td>
                <td class="newtd2" width="35%"><asp:RadioButtonList ID="Zhuangtai" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1" Selected="True">执行中</asp:ListItem><asp:ListItem Value="2">结束</asp:ListItem><asp:ListItem Value="3">意外终止</asp:ListItem></asp:RadioButtonList></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">开始日期：</td>
                <td class="newtd2" width="35%"><asp:TextBox ID="KaishiRi" runat="server" Width="120" onclick="pickdate(this)"></asp:TextBox></td>
                <td class="newtd2" width="15%">结束日期：</td>
                <td class="newtd2" width="35%"><asp:TextBox ID="JieshuRi" runat="server" Width="120" onclick="pickdate(this)"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">签约时间：</td>
                <td class="newtd2" width="35%"><asp:TextBox ID="QyShijian" runat="server" Width="120" onclick="pickdate(this)"></asp:TextBox></td>
                <td class="newtd2" width="15%">仓库：</td>
                <td class="newtd2" width="35%"><asp:DropDownList ID="DropDidian" runat="server"></asp:DropDownList></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">签约客户方：</td>
                <td class="newtd2" width="35%"><asp:TextBox ID="QianYueKH" runat="server" Width="200"></asp:TextBox></td>
                <td class="newtd2" width="15%">签约我方：</td>
                <td class="newtd2" width="35%"><asp:TextBox ID="QianYueWF" runat="server" Width="120"></asp:TextBox> <asp:DropDownList ID="normalcontent" runat="server" onchange="if (this.value != '') document.getElementById('QianYueWF').value = this.value;"></asp:DropDownList></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">备注：</td>
                <td class="newtd2" colspan="3"><asp:TextBox ID="Beizhu" runat="server" TextMode="MultiLine" Rows="4" Columns="70"></asp:TextBox></td>
            </tr>
            <tr>
                <td class="newtd2" width="15%">附件：</td>
                <td class="newtd2" colspan="3"><asp:DropDownList ID="fjlb" runat="server" Width="250"></asp:DropDownList>
                    <asp:Button ID="Button12" runat="server" Text="查看附件" />
                    <asp:Button ID="Button3" runat="server" Text="删除附件" />
                    <br />
                    <input type="file" id="uploadFile" runat="server" />
                    <asp:Button ID="Button4" runat="server" Text="上传" OnClick="Button4_Click" /></td>
            </tr>
            <tr>
                <td colspan="4" class="newtd2" align="center">
                    <asp:Button ID="Button6" runat="server" Text="提交" OnClick="Button6_Click" />
                    <input type="button" value="关闭" onclick="window.close()" />
                    <asp:TextBox ID="KhId" runat="server" style="display:none"></asp:TextBox>
                    <asp:TextBox ID="Number" runat="server" Visible="false"></asp:TextBox>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
