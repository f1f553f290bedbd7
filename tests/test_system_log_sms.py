# System management, part C: short messages, the system log, attachments (upload and file_del.aspx).
import datetime
import re
import time
import urllib.parse
import urllib.request
import uuid

from conftest import BASE, alerts, attr

TODAY = datetime.date.today().isoformat()


def menu_page(browser, title):
    """Opens the page that the system menu links as title."""
    menu = browser.open("/meun/System.aspx")
    return browser.open(re.search(r'href="([^"]+)"[^>]*>%s<' % title, menu).group(1))


def count(text):
    return int(re.search(r'id="CountsLabel">(\d+)<', text).group(1))


def rows(text):
    """The grid's data rows as lists of cell texts (the check box cell first)."""
    return [re.findall(r"<td>\s*(.*?)\s*</td>", row, re.S)
            for row in re.findall(r"<tr[^>]*>(.*?)</tr>", text, re.S) if "CheckSelect" in row]


def upload(browser, button, field, filename, content, **changes):
    """Posts the current form as multipart/form-data with a file in field and button pressed."""
    data = browser.fields()
    data.update(changes)
    data[button] = "x"
    boundary = uuid.uuid4().hex
    body = b"".join(('--%s\r\nContent-Disposition: form-data; name="%s"\r\n\r\n%s\r\n' % (boundary, k, v)).encode()
                    for k, v in data.items())
    body += ('--%s\r\nContent-Disposition: form-data; name="%s"; filename="%s"\r\n'
             'Content-Type: application/octet-stream\r\n\r\n' % (boundary, field, filename)).encode()
    body += content + ("\r\n--%s--\r\n" % boundary).encode()
    action = attr(re.search(r"<form[^>]*>", browser.text, re.I).group(0), "action")
    request = urllib.request.Request(urllib.parse.urljoin(browser.url, action), body,
                                     {"Content-Type": "multipart/form-data; boundary=" + boundary})
    with browser.opener.open(request, timeout=120) as r:
        browser.url = r.geturl()
        browser.text = r.read().decode("utf-8", "replace")
    return browser.text


def test_send_message_goes_to_the_outbox_and_the_log(admin):
    # No page lists the outbox (the SMS gateway is not rebuilt): the send shows in the system log.
    tel = "139%08d" % (int(time.time() * 1000) % 10 ** 8)
    page = admin.open("/PublicPage/SeadMessage.aspx?sms=" + tel)
    assert 'value="%s"' % tel in page
    assert alerts(admin.post("Button1", Msg="会议改到下午三点")) == ["提交成功！"]
    menu_page(admin, "系统日志")
    page = admin.post("SearchData", Name="发送手机短信[%s]" % tel, Realname="admin", Username="admin")
    assert count(page) == 1 and rows(page)[0][1:4] == ["发送手机短信[%s]" % tel, "销售平台", "admin"]


def test_login_is_logged_found_and_deleted(admin):
    menu_page(admin, "系统日志")
    admin.post("SearchData", Name="登陆系统", Realname="admin", Username="admin", Nowtimes=TODAY)
    page = admin.postback("GridView1", "Sort$Nowtimes")  # newest first
    newest = rows(page)[0]
    assert newest[1:4] == ["登陆系统", "登陆系统", "admin"]
    assert newest[6].startswith(datetime.date.today().strftime("%Y/%-m/%-d"))
    same_time = [r[6] for r in rows(page)].count(newest[6])
    page = admin.post("DelData", **{"GridView1$ctl02$CheckSelect": "on"})
    assert [r[6] for r in rows(page)].count(newest[6]) == same_time - 1


def test_sent_and_failed_message_lists_search_and_delete_with_nothing_ticked(admin):
    for title in ("已发短信", "发送失败短信"):
        page = menu_page(admin, title)
        assert "GridView1" in page and "DelData" in page
        found = count(admin.post("SearchData", Realname="admin", Settimes=TODAY))
        page = admin.post("DelData")
        assert count(page) == found and "Exception" not in page


def test_attachment_upload_open_and_delete(admin):
    admin.open("/CGGL/CaiGou/CaiGou_add.aspx")
    upload(admin, "Button4", "uploadFile", "", b"")  # no file chosen: nothing is saved
    assert "<option" not in re.search(r'<select name="fjlb".*?</select>', admin.text, re.S).group(0)
    page = upload(admin, "Button4", "uploadFile", "报价单.txt", "单价 12.50".encode())
    newname = re.search(r'<option value="(CGGL/CaiGou/File/\d+\.txt)">报价单.txt</option>', page).group(1)
    with admin.opener.open(BASE + "/" + newname) as r:
        assert r.read().decode() == "单价 12.50"
    form, url = admin.text, admin.url
    assert alerts(admin.open("/file_del.aspx?number=" + urllib.parse.quote(newname))) == ["删除成功！"]
    assert alerts(admin.open("/file_del.aspx?number=" + urllib.parse.quote(newname))) == ["删除失败！"]
    admin.text, admin.url = form, url
    assert newname not in admin.post("Button3", fjlb=newname)  # the page's list after the delete


def test_pages_refuse_a_visitor_without_session(browser):
    for path in ("/SystemManage/SystemLog.aspx", "/SystemManage/Sms_SeadedOut.aspx",
                 "/PublicPage/SeadMessage.aspx", "/file_del.aspx?number=x"):
        assert alerts(browser.open(path)) == ["登陆超时！"], path
