# System management, part A: departments, posts, roles and permissions, users; the desk (own password,
# own permissions) and a person's page.
import html
import re
import time

from conftest import Browser, alerts


def unique(prefix):
    return "%s%d" % (prefix, time.time() * 1000000 % 10 ** 10)


def login(browser, username, password):
    browser.open("/Default.aspx")
    browser.post("Button1", Username=username, Password=password)
    return browser


def row_field(page, text, field):
    """The posted name of control `field` in the grid row that shows `text` in a cell."""
    for row in page.split("<tr")[1:]:
        if re.search(r"<td>%s</td>" % re.escape(html.escape(text, quote=False)), row):
            return re.search(r'name="([^"]*\$%s)"' % field, row).group(1)
    raise AssertionError("no row " + text)


def search(browser, list_page, name):
    browser.open("/SystemManage/%s" % list_page)
    return browser.post("SearchData", Name=name)


def tick_and(browser, list_page, name, button):
    """Searches the list for name, ticks its row and presses button."""
    page = search(browser, list_page, name)
    return browser.post(button, **{row_field(page, name, "CheckSelect"): "on"})


def add_user(admin, username, password, role_id="1", **more):
    admin.open("/SystemManage/username.aspx")
    admin.post("AddData")
    assert admin.url.endswith("/SystemManage/username_Add.aspx")
    fields = dict(Username=username, Password=password, Realname="R" + username, BuMenId="1", JueseId=role_id,
                  Zhiweiid="1", Email="a@b.c", ShouJi="13800000000")
    fields.update(more)
    admin.post("Button1", **fields)
    return alerts(admin.text)


def test_department_added_under_another_shows_in_the_tree(admin):
    assert 'href="/SystemManage/Bumen_add.aspx"' in admin.open("/meun/System.aspx")
    assert 'location.replace("Bumen.htm")' in admin.open("/SystemManage/Bumen_add.aspx")
    frames = admin.open("/SystemManage/Bumen.htm")
    assert 'name="nexthead" id="nexthead" src="Bumen_left.aspx"' in frames and 'name="nextrform"' in frames
    tree = admin.open("/SystemManage/Bumen_left.aspx")
    top = re.search(r'href="(Bumen_add\.aspx\?id=(\d+))" target="nextrform">\|-总部<', tree)
    child, grandchild = unique("部门"), unique("小组")
    admin.open(top.group(1))
    assert re.search(r'selected="selected" value="%s"' % top.group(2), admin.text)
    admin.post("Button1", Name=child, remark="r")
    assert alerts(admin.text) == ["提交成功！"]
    tree = admin.open("/SystemManage/Bumen_left.aspx")
    link = re.search(r'href="(Bumen_add\.aspx\?id=\d+)" target="nextrform">\|---%s<' % child, tree).group(1)
    admin.open(link)
    admin.post("Button1", Name=grandchild, CheckBox1="on")
    assert alerts(admin.text) == ["提交成功！"]
    tree = admin.open("/SystemManage/Bumen_left.aspx")
    assert tree.index("|-总部") < tree.index("|---" + child) < tree.index("|-------" + grandchild)


def test_post_add_show_update_and_delete(admin):
    assert 'href="/SystemManage/PostName.aspx"' in admin.open("/meun/System.aspx")
    name = unique("职位")
    admin.open("/SystemManage/PostName.aspx")
    admin.post("AddData")
    assert admin.url.endswith("/SystemManage/PostName_add.aspx")
    admin.post("Button1", Name=name, remark="备注一")
    assert alerts(admin.text) == ["提交成功！"]
    page = tick_and(admin, "PostName.aspx", name, "ShowData")
    assert "/SystemManage/PostName_show.aspx?id=" in admin.url and name in page and "备注一" in page
    tick_and(admin, "PostName.aspx", name, "UpdateData")
    admin.post("Button1", Name=name + "改", remark="备注二")
    assert alerts(admin.text) == ["提交成功！"]
    assert "备注二" in search(admin, "PostName.aspx", name + "改")
    admin.post("DelData")  # nothing ticked: nothing deleted
    assert name + "改" in admin.text
    page = tick_and(admin, "PostName.aspx", name + "改", "DelData")
    assert "<td>%s" % name not in page and "没有数据" in page


def test_role_and_user_permissions_decide_what_the_user_sees(admin):
    role, user = unique("角色"), unique("u")
    admin.open("/SystemManage/Respon.aspx")
    admin.post("AddData")
    admin.post("Button1", Name=role, remark="少量权限")
    assert alerts(admin.text) == ["提交成功！"]
    page = tick_and(admin, "Respon.aspx", role, "ShowData")
    assert "/Respon_show.aspx?id=" in admin.url and "少量权限" in page
    tick_and(admin, "Respon.aspx", role, "UpdateData")
    admin.post("Button1", Name=role, remark="只能看职位")
    assert alerts(admin.text) == ["提交成功！"] and "只能看职位" in search(admin, "Respon.aspx", role)
    page = tick_and(admin, "Respon.aspx", role, "ShouquanData")
    role_id = re.search(r"Respon_qx\.aspx\?id=(\d+)", admin.url).group(1)
    admin.post("Button1", **{row_field(page, "职位管理", "chakan"): "on", row_field(page, "修改密码", "chakan"): "on"})
    assert alerts(admin.text)[0].startswith("提交成功")
    assert add_user(admin, user, "pw1", role_id) == ["提交成功！"]

    browser = login(Browser(), user, "pw1")
    assert browser.url.endswith("/main.aspx")
    menu = browser.open("/meun/System.aspx")
    assert "PostName.aspx" in menu and "Respon.aspx" not in menu and "username.aspx" not in menu
    desk = browser.open("/meun/Desk.aspx")
    assert "mima.aspx" in desk and "MyQx.aspx" not in desk
    page = browser.open("/SystemManage/PostName.aspx")
    assert 'name="AddData"' not in page and 'name="DelData"' not in page and "总经理" in page
    page = browser.open("/Desk/MyQx.aspx")
    assert len(re.findall(r'type="checkbox"[^>]*checked', page)) == 2
    assert re.search(r'name="%s"[^>]*checked' % re.escape(row_field(page, "职位管理", "chakan")), page)

    # the user's own permissions (username_qx): add 新增 of 职位管理
    page = tick_and(admin, "username.aspx", user, "ShouquanData")
    admin.post("Button1", **{row_field(page, "职位管理", "xinzeng"): "on"})
    assert alerts(admin.text)[0].startswith("提交成功")
    assert 'name="AddData"' in login(Browser(), user, "pw1").open("/SystemManage/PostName.aspx")

    # a role in use is not deleted
    page = tick_and(admin, "Respon.aspx", role, "DelData")
    assert alerts(page) == ["删除失败，其中存在正在使用的角色，请在用户管理中查看！"]


def test_user_add_show_update_search_and_delete(admin):
    user = unique("u")
    assert 'href="/SystemManage/username.aspx"' in admin.open("/meun/System.aspx")
    assert add_user(admin, user, "secret", Sex="女") == ["提交成功！"]
    assert add_user(admin, user, "other") == ["此用户名在用户管理中已经存在，不能重复！"]
    page = tick_and(admin, "username.aspx", "R" + user, "ShowData")
    assert "/username_show.aspx?id=" in admin.url
    assert all(v in page for v in (user, "R" + user, "总部", "系统管理员", "总经理", "女", "13800000000"))
    tick_and(admin, "username.aspx", user, "UpdateData")
    admin.post("Button1", Realname="改" + user, Remark="新备注")
    assert alerts(admin.text) == ["提交成功！"]
    page = search(admin, "username.aspx", user)
    assert "改" + user in page and "<td>允许登陆</td>" in page
    assert login(Browser(), user, "secret").url.endswith("/main.aspx")  # the stored hash matches the login's
    page = tick_and(admin, "username.aspx", user, "DelData")
    assert "<td>%s</td>" % user not in page and "没有数据" in page


def test_user_not_allowed_to_log_in_is_refused(admin):
    user = unique("u")
    assert add_user(admin, user, "pw", Iflogin="0") == ["提交成功！"]
    assert "不允许登陆" in search(admin, "username.aspx", user)
    browser = login(Browser(), user, "pw")
    assert alerts(browser.text) == ["此用户不允许登陆！"] and browser.url.endswith("/Default.aspx")


def test_post_in_use_is_not_deleted(admin):
    name = unique("职位")
    admin.open("/SystemManage/PostName_add.aspx")
    admin.post("Button1", Name=name, remark="")
    tick_and(admin, "PostName.aspx", name, "ShowData")
    post_id = re.search(r"id=(\d+)", admin.url).group(1)
    assert add_user(admin, unique("u"), "pw", Zhiweiid=post_id) == ["提交成功！"]
    page = tick_and(admin, "PostName.aspx", name, "DelData")
    assert alerts(page) == ["删除失败，其中存在正在使用的职位，请在用户管理中查看！"]


def test_own_password_change(admin):
    user = unique("u")
    add_user(admin, user, "old1")
    browser = login(Browser(), user, "old1")
    assert 'href="/Desk/mima.aspx"' in browser.open("/meun/Desk.aspx")
    browser.open("/Desk/mima.aspx")
    browser.post("Button1", Password="wrong", NewPassword="new1", NewPassword_c="new1")
    assert alerts(browser.text) == ["旧密码输入错误！"]
    browser.post("Button1", Password="old1", NewPassword="new1", NewPassword_c="new1")
    assert alerts(browser.text) == ["提交成功！"]
    assert alerts(login(Browser(), user, "old1").text) == ["用户名或密码错误！"]
    assert login(Browser(), user, "new1").url.endswith("/main.aspx")


def test_person_page_opens_from_the_user_list(admin):
    page = search(admin, "username.aspx", "admin")
    link = re.search(r'href="(\.\./PublicPage/RenXx\.aspx\?id=\d+)"', page).group(1)
    page = admin.open(link)
    assert "人员业绩" in page and 'id="Zjine">' in page
