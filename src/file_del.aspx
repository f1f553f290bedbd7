<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="file_del.aspx.cs" Inherits="mivetia.file_del" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>删除附件</title>
</head>
<body>
</body>
</html>
