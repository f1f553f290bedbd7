# The start: login, the shell with its menus, logout.
import re

from conftest import alerts


def test_login_opens_the_shell_with_every_module_menu(admin):
    assert "管理员" in admin.text and "总经理" in admin.text
    menus = re.findall(r'href="meun/(\w+)\.aspx" target="lform"', admin.text)
    assert {"Customer", "Gengzong", "Hetong", "Fuwu", "Caigou", "Kucun", "Gongying", "Caiwu",
            "Shichang", "Fenxi", "System", "Desk"} <= set(menus)
    for menu in menus:
        page = admin.open("/meun/%s.aspx" % menu)
        assert "登陆超时" not in page
        assert re.search(r'href="/[^"]+\.aspx[^"]*" target="rform"', page), menu


def test_empty_or_wrong_password_is_refused(browser):
    browser.open("/Default.aspx")
    browser.post("Button1", Username="admin", Password="")
    assert alerts(browser.text) == ["用户名和密码不能为空！"]
    browser.post("Button1", Username="admin", Password="wrong")
    assert alerts(browser.text) == ["用户名或密码错误！"]
    assert browser.url.endswith("/Default.aspx")


def test_logout_ends_the_session(admin):
    admin.post(None, **{"ImageButton1.x": "1", "ImageButton1.y": "1"})
    assert admin.url.endswith("/Default.aspx")
    page = admin.open("/meun/System.aspx")
    assert "登陆超时" in page and "/main_d.aspx" in page
    assert "用户名" in admin.open("/main_d.aspx")
