// Script functions that the pages call from their controls' attributes.

// Marks the page busy while it posts back.
function showwait() {
    document.body.style.cursor = "wait";
    return true;
}

function setMouseOverColor(row) {
    row.style.backgroundColor = "#e6f0fa";
}

function setMouseOutColor(row) {
    row.style.backgroundColor = "";
}

// Fields with class "required" must be filled in.
function chknull() {
    var fields = document.querySelectorAll(".required");
    for (var i = 0; i < fields.length; i++) {
        if (fields[i].value.replace(/\s/g, "") == "") {
            alert((fields[i].title || "带*的项") + "不能为空！");
            fields[i].focus();
            return false;
        }
    }
    return showwait();
}

// The ticked row checkboxes of the list (the template field CheckSelect).
function checkedRows() {
    var boxes = document.getElementsByTagName("input"), n = 0;
    for (var i = 0; i < boxes.length; i++) {
        if (boxes[i].type == "checkbox" && boxes[i].id.indexOf("CheckSelect") >= 0 && boxes[i].checked) {
            n++;
        }
    }
    return n;
}

function updatecheck() {
    var n = checkedRows();
    if (n != 1) {
        alert(n == 0 ? "请选择要操作的记录！" : "只能选择一条记录！");
        return false;
    }
    return showwait();
}

function delcheck() {
    if (checkedRows() == 0) {
        alert("请选择要删除的记录！");
        return false;
    }
    return confirm("确定要删除选中的记录吗？") && showwait();
}

// The page number typed into GoPage must lie between 1 and the page count.
function chkyema() {
    var page = document.getElementById("GoPage"), all = document.getElementById("AllPageLabel");
    var n = parseInt(page.value, 10), max = all ? parseInt(all.innerHTML, 10) : n;
    if (isNaN(n) || n < 1 || n > max) {
        alert("请输入正确的页码！");
        page.focus();
        return false;
    }
    return showwait();
}

function zx() {
    return confirm("确定要执行此操作吗？");
}
