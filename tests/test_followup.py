# Customer follow-up (客户跟踪): to-do items with SMS reminders, contact records, sales opportunities,
# quotations, competitors, sales expenses, and the monitoring pages (Jiankong).
import datetime
import re
import time
import urllib.parse
import urllib.request
import uuid

import pytest

from conftest import ADMIN, Browser, alerts
from test_customer import add_user

TODAY = datetime.date.today()


def unique():
    return str(int(time.time() * 1000))[-9:]


def login(user=ADMIN[0], password=ADMIN[1]):
    b = Browser()
    b.open("/Default.aspx")
    b.post("Button1", Username=user, Password=password)
    return b


def menu(b, text):
    """Opens the page that the follow-up menu links as text."""
    page = b.open("/meun/Gengzong.aspx")
    return b.open(re.search(r'href="([^"]+)" target="rform">%s<' % text, page).group(1))


def option(text, select, label=None):
    """The value of the option showing label (else the first non-empty one) of the drop-down select."""
    body = re.search(r'<select name="%s".*?</select>' % select, text, re.S).group(0)
    return re.search(r'<option[^>]*value="(\d+)"[^>]*>%s<' % (re.escape(label) if label else "[^<]*"), body).group(1)


def box(text, needle):
    """The posted name of the check box in the grid row that shows needle."""
    for row in re.findall(r"<tr[^>]*>(.*?)</tr>", text, re.S):
        if needle in row and "CheckSelect" in row:
            return re.search(r'name="(GridView1\$ctl\d+\$CheckSelect)"', row).group(1)
    raise AssertionError("no row " + needle)


def cells(text, needle):
    """The cell texts of the grid row that shows needle."""
    for row in re.findall(r"<tr[^>]*>(.*?)</tr>", text, re.S):
        if needle in row and "newtd" not in row:
            return [re.sub(r"<[^>]+>", "", c).strip() for c in re.findall(r"<td[^>]*>(.*?)</td>", row, re.S)]
    return None


def multipart(b, button, **changes):
    """Posts the page's form as multipart/form-data (no file chosen) with button pressed."""
    data = b.fields()
    data.update(changes)
    data[button] = "x"
    k = uuid.uuid4().hex
    body = b"".join(('--%s\r\nContent-Disposition: form-data; name="%s"\r\n\r\n%s\r\n' % (k, n, v)).encode()
                    for n, v in data.items())
    body += ('--%s\r\nContent-Disposition: form-data; name="uploadFile"; filename=""\r\n\r\n\r\n--%s--\r\n' % (k, k)).encode()
    action = re.search(r'<form[^>]*action="([^"]*)"', b.text).group(1).replace("&amp;", "&")
    req = urllib.request.Request(urllib.parse.urljoin(b.url, action), body,
                                 {"Content-Type": "multipart/form-data; boundary=" + k})
    with b.opener.open(req, timeout=120) as r:
        b.url, b.text = r.geturl(), r.read().decode("utf-8", "replace")


@pytest.fixture(scope="module")
def env():
    """A customer of admin's and a product, made through their pages; admin monitors himself (seeded)."""
    b, s = login(), unique()
    b.open("/Customer/Customer_add.aspx")
    b.post("Button1", Name="跟踪客户" + s, ZhuJiJc="跟踪" + s, HangYe=option(b.text, "HangYe"))
    assert alerts(b.text) == ["提交成功！"]
    kh = option(b.open("/KHGZ/DuiShou/DuiShou_add.aspx"), "KhList", "跟踪客户" + s)
    b.open("/SystemManage/ChangPinLx_add.aspx?typeid=0")
    b.post("Button1", Name="跟踪类" + s)
    lx = re.search(r"ChangPinMain_list\.aspx\?typeid=(\d+)' ?target=nextrform >跟踪类%s<" % s,
                   b.open("/SystemManage/ChangPinMain_left.aspx")).group(1)
    b.open("/SystemManage/ChangPinMain_list_add.aspx?typeid=" + lx)
    multipart(b, "Button2", Mingcheng="报价品" + s, Danwei="件")
    cp = option(b.open("/KHGZ/BaoJia/BaoJia_add.aspx"), "CpList", "报价品" + s)
    return {"b": b, "s": s, "kh": kh, "cp": cp}


@pytest.fixture(scope="module")
def other(env):
    """Another user, holding every permission, who owns none of admin's customers."""
    return add_user(env["b"], "o" + env["s"], "系统管理员")


def test_todo_added_on_the_calendar_shown_updated_and_deleted(env):
    b, s = env["b"], env["s"]
    assert 'id="Calendar1"' in menu(b, "待办事宜")  # the calendar of the users admin watches (himself)
    add = re.search(r'href="(RenWu_add\.aspx\?day=[\d-]+)"', b.open("/KHGZ/RenWu/RenWu.aspx")).group(1)
    b.open(add)
    assert b.fields()["CyUser"] == "admin," and b.fields()["Shijian"].startswith(TODAY.isoformat())
    b.post("Button1", Zhuti="回访" + s, KhId=env["kh"], KhName="x", Lxr="张经理", Leixing=option(b.text, "Leixing"),
           Miaoshu="问需求", CheckBox2="on")  # the SMS reminder goes to the participants' outbox
    assert alerts(b.text) == ["提交成功！"] and "RenWu.aspx" in b.text
    link = re.search(r"href=(RenWu_show\.aspx\?id=\d+)>[^>]*>回访%s\(管理员\)" % s, b.open("/KHGZ/RenWu/RenWu.aspx")).group(1)
    page = b.open(link)
    assert "问需求" in page and "未结束" in page and "跟踪客户" + s in page
    b.post("UpdateData")
    assert "/RenWu_update.aspx?id=" in b.url and b.fields()["Zhuti"] == "回访" + s
    b.post("Button1", Zhuangtai="2", Miaoshu="已回访")
    assert alerts(b.text) == ["提交成功！"]
    page = b.open(link)
    assert "已结束" in page and "已回访" in page
    assert alerts(b.post("DelData")) == ["提交成功！"]
    assert "回访" + s not in b.open("/KHGZ/RenWu/RenWu.aspx")


def test_contact_record_added_for_the_chosen_customer_shown_updated_deleted(env):
    b, s = env["b"], env["s"]
    page = menu(b, "交往记录")
    assert "addfor(&#39;JiaoWang_add.aspx&#39;)" in page  # 新增 opens the add page of the customer chosen
    b.open("JiaoWang_add.aspx?id=" + env["kh"])
    assert "跟踪客户" + s in b.text
    b.post("Button1", Zhuti="拜访" + s, Leixing=option(b.text, "Leixing"), Lxr="李总", Miaoshu="谈价格")
    assert alerts(b.text) == ["提交成功！"]
    page = menu(b, "交往记录")
    page = b.post("SearchData", Zhuti="拜访" + s, KhId=env["kh"])
    assert cells(page, "拜访" + s)[1:5] == ["拜访" + s, "跟踪" + s, "李总", TODAY.isoformat()]
    page = b.post("ShowData", **{box(page, "拜访" + s): "on"})
    assert "/JiaoWang_show.aspx?id=" in b.url and "谈价格" in page
    page = menu(b, "交往记录")
    b.post("UpdateData", **{box(page, "拜访" + s): "on"})
    b.post("Button1", Zhuti="再访" + s)
    assert alerts(b.text) == ["提交成功！"]
    menu(b, "交往记录")
    page = b.post("SearchData", Zhuti="再访" + s)
    assert cells(b.post("DelData", **{box(page, "再访" + s): "on"}), "再访" + s) is None


def test_opportunity_added_filtered_by_state_updated_deleted(env, other):
    b, s = env["b"], env["s"]
    b.open("/KHGZ/JiHui/JiHui_add.aspx?id=" + env["kh"])
    b.post("Button1", Zhuti="机会" + s, Laiyuan=option(b.text, "Laiyuan"), QdRiqi="2030-01-15", Jine="5000",
           Jieduan=option(b.text, "Jieduan"), Keneng="3", Xuqiu="要一百台")
    assert alerts(b.text) == ["提交成功！"]
    menu(b, "销售机会")
    page = b.post("SearchData", Zhuti="机会" + s, Zhuangtai="1")
    row = cells(page, "机会" + s)
    assert row[1:3] == ["机会" + s, "跟踪" + s] and row[5:8] == ["30%", "2030-01-15", "跟踪"]
    b.post("UpdateData", **{box(page, "机会" + s): "on"})
    assert "/JiHui_update.aspx?id=" in b.url
    b.post("Button1", Zhuangtai="2", Jieduan=option(b.text, "Jieduan"))
    assert alerts(b.text) == ["提交成功！"]
    menu(b, "销售机会")
    assert cells(b.post("SearchData", Zhuti="机会" + s, Zhuangtai="1"), "机会" + s) is None
    page = b.post("SearchData", Zhuti="机会" + s, Zhuangtai="2")
    page = b.post("ShowData", **{box(page, "机会" + s): "on"})
    assert "要一百台" in page and ">成功<" in page and "5000.00" in page
    assert "要一百台" not in other.open(b.url)  # not his customer's
    menu(b, "销售机会")
    page = b.post("SearchData", Zhuti="机会" + s)
    assert cells(b.post("DelData", **{box(page, "机会" + s): "on"}), "机会" + s) is None


def test_quotation_added_shown_updated_deleted(env):
    b, s = env["b"], env["s"]
    menu(b, "报价记录")
    b.post("AddData")
    assert b.url.endswith("/BaoJia_add.aspx")
    b.post("Button1", Zhuti="报价" + s, KhId=env["kh"], KhName="x", CpId=env["cp"], CpName="x", Baojia="1200",
           Jieshouren="赵采购", Fukuan="月结")
    assert alerts(b.text) == ["提交成功！"]
    menu(b, "报价记录")
    page = b.post("SearchData", Zhuti="报价" + s, CpId=env["cp"])
    assert cells(page, "报价" + s)[1:5] == ["报价" + s, "跟踪" + s, "报价品" + s, "1200"]
    page = b.post("ShowData", **{box(page, "报价" + s): "on"})
    assert "赵采购" in page and "月结" in page
    menu(b, "报价记录")
    page = b.post("SearchData", Zhuti="报价" + s)
    b.post("UpdateData", **{box(page, "报价" + s): "on"})
    assert b.fields()["CpName"] == "报价品" + s and b.fields()["KhName"] == "跟踪客户" + s
    b.post("Button1", Baojia="1100")
    assert alerts(b.text) == ["提交成功！"]
    menu(b, "报价记录")
    page = b.post("SearchData", Zhuti="报价" + s)
    assert cells(page, "报价" + s)[4] == "1100"
    assert cells(b.post("DelData", **{box(page, "报价" + s): "on"}), "报价" + s) is None


def test_competitor_added_shown_updated_deleted(env):
    b, s = env["b"], env["s"]
    menu(b, "竞争对手")
    b.post("AddData")
    b.post("Button1", Mingcheng="对手" + s, KhId=env["kh"], KhName="x", Baojia="九折", Nengli=option(b.text, "Nengli"),
           Youshi="价格低")
    assert alerts(b.text) == ["提交成功！"]
    menu(b, "竞争对手")
    page = b.post("SearchData", Zhuti="对手" + s)
    assert cells(page, "对手" + s)[1:4] == ["对手" + s, "跟踪" + s, "九折"]
    assert "价格低" in b.post("ShowData", **{box(page, "对手" + s): "on"})
    menu(b, "竞争对手")
    page = b.post("SearchData", Zhuti="对手" + s)
    b.post("UpdateData", **{box(page, "对手" + s): "on"})
    b.post("Button1", Baojia="八折")
    assert alerts(b.text) == ["提交成功！"]
    menu(b, "竞争对手")
    page = b.post("SearchData", Zhuti="对手" + s)
    assert cells(page, "对手" + s)[3] == "八折"
    assert cells(b.post("DelData", **{box(page, "对手" + s): "on"}), "对手" + s) is None


def test_expense_added_totalled_updated_deleted_and_amount_must_be_a_number(env, other):
    b, s = env["b"], env["s"]
    menu(b, "销售费用")
    b.post("AddData")
    fields = dict(KhId=env["kh"], KhName="x", Leibie=option(b.text, "Leibie"), Yongtu="出差" + s, Piaoshu="2")
    b.post("Button1", jine="三百", **fields)
    assert alerts(b.text) == ["金额必须是数字！"]
    b.post("Button1", jine="350.5", **fields)
    assert alerts(b.text) == ["提交成功！"]
    menu(b, "销售费用")
    page = b.post("SearchData", KhId=env["kh"])
    assert cells(page, "跟踪" + s)[3:6] == ["350.50", TODAY.isoformat(), "等待审批"]
    assert re.search(r'id="AllMoney">350\.50<', page)
    page = b.post("ShowData", **{box(page, "跟踪" + s): "on"})
    assert "出差" + s in page and "出差" + s not in other.open(b.url)
    menu(b, "销售费用")
    page = b.post("SearchData", KhId=env["kh"])
    b.post("UpdateData", **{box(page, "跟踪" + s): "on"})
    assert b.fields()["jine"] == "350.50"
    b.post("Button1", jine="400")
    assert alerts(b.text) == ["提交成功！"]
    menu(b, "销售费用")
    page = b.post("SearchData", KhId=env["kh"])
    assert re.search(r'id="AllMoney">400\.00<', page)
    assert cells(b.post("DelData", **{box(page, "跟踪" + s): "on"}), "跟踪" + s) is None


def test_monitoring_pages_show_the_watched_users_records(env):
    b, s = env["b"], env["s"]
    b.open("/KHGZ/RenWu/RenWu_add.aspx?day=" + TODAY.isoformat())
    b.post("Button1", Zhuti="监控事宜" + s, KhId=env["kh"], Leixing=option(b.text, "Leixing"))
    b.open("/PublicPage/JiaoWang_add.aspx?id=" + env["kh"])
    b.post("Button1", Zhuti="监控交往" + s, Leixing=option(b.text, "Leixing"))
    b.open("/PublicPage/BaoJia_add.aspx?id=" + env["kh"])
    b.post("Button1", Zhuti="监控报价" + s, CpId=env["cp"], Baojia="99")
    menu(b, "待办事宜监控")
    page = b.post("Button2", DropRenyuan="admin", Datekaishi=TODAY.isoformat())
    link = re.search(r'href="(RenWu_show\.aspx\?id=\d+)">监控事宜%s<' % s, page).group(1)
    assert "监控事宜" + s in b.open(link)  # read-only: no update or delete here
    assert 'name="DelData"' not in b.text
    menu(b, "交往记录监控")
    assert "监控交往" + s in b.post("Button2", DropRenyuan="admin")
    page = menu(b, "报价监控")
    link = re.search(r'href="(BaoJia_show\.aspx\?id=\d+)">监控报价%s<' % s, page).group(1)
    assert "报价品" + s in b.open(link)
    page = b.open("/welvoto/menu/JiaoWang_list.aspx?Key=5&khid=" + env["kh"])
    assert "客户：跟踪客户%s" % s in page and "监控交往" + s in page
    assert "监控事宜%s(管理员)" % s in menu(b, "待办事宜")


def test_nothing_ticked_deletes_nothing_and_a_user_without_rights_sees_no_buttons(env):
    b, s = env["b"], env["s"]
    b.open("/KHGZ/JiaoWang/JiaoWang_add.aspx?id=" + env["kh"])
    b.post("Button1", Zhuti="留存" + s, Leixing=option(b.text, "Leixing"))
    menu(b, "交往记录")
    assert cells(b.post("DelData"), "留存" + s)
    assert 'name="DelData"' in b.text and 'name="AddData"' in b.text

    b.open("/SystemManage/Respon_add.aspx")
    b.post("Button1", Name="无权" + s, remark="")
    b.open("/SystemManage/username_Add.aspx")
    b.post("Button1", Username="u" + s, Password="pw", Realname="R" + s, BuMenId="1", Zhiweiid="1",
           JueseId=option(b.text, "JueseId", "无权" + s), Email="a@b.c", ShouJi="13900000000")
    assert alerts(b.text) == ["提交成功！"]
    other = login("u" + s, "pw")
    for page in ("JiaoWang/JiaoWang.aspx", "JiHui/JiHui.aspx", "BaoJia/BaoJia.aspx", "FeiYong/FeiYong.aspx"):
        text = other.open("/KHGZ/" + page)
        assert 'name="AddData"' not in text and 'name="DelData"' not in text and 'name="UpdateData"' not in text
    assert alerts(Browser().open("/KHGZ/JiaoWang/JiaoWang.aspx")) == ["登陆超时！"]
