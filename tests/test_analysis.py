# Analysis reports (统计分析): one report of each area opened from the menu, a range chosen where the report
# has one, and the figure of data made through the pages checked in the report's table (and its chart XML).
# The reports count the records of the users that the signed-in user monitors (qp_crm_JianKong), so a fresh
# user who monitors only himself makes the data and reads the reports: his figures are exact.
import datetime
import html
import re
import time

import pytest

from conftest import ADMIN, Browser, alerts
from test_system_log_sms import upload

MENU = "/meun/Fenxi.aspx"


def unique():
    return str(int(time.time() * 1000000))[-10:]


def login(username, password):
    b = Browser()
    b.open("/Default.aspx")
    b.post("Button1", Username=username, Password=password)
    assert b.url.endswith("/main.aspx")
    return b


def option(text, select, label=None):
    """The value of the option showing label (or the first real option) of the drop-down select."""
    body = re.search(r'<select name="%s"[^>]*>(.*?)</select>' % re.escape(select), text, re.S).group(1)
    if label is None:
        return re.search(r'<option[^>]*value="(\d+)"', body).group(1)
    return re.search(r'<option[^>]*value="(\d+)">%s</option>' % re.escape(label), body).group(1)


def report(b, page, **range_):
    """Opens the report through its menu link; with a range, chooses it and presses 统计."""
    link = re.search(r'href="(/Fenxi/%s)"' % re.escape(page), b.open(MENU)).group(1)
    b.open(link)
    if range_:
        b.post("Button2", **range_)
    return b.text


def figure(text, name):
    """The figure (second cell) of the report's table row named name."""
    m = re.search(r'<div align="center">%s</div></td>\s*<td class="newtd2"><div align="center">([^<]*)</div>'
                  % re.escape(name), text)
    return m and m.group(1)


def chart(text):
    """The chart XML the page shows as text."""
    return html.unescape(re.search(r'<pre id="chartxml">(.*?)</pre>', text, re.S).group(1))


def month(y, m):
    return dict(SYear=str(y), SMonth=str(m), EYear=str(y), EMonth=str(m))


def ticked(b, page, s, **range_):
    """Opens a per-person report from the menu, ticks the test user (分析<s>) and presses 统计."""
    uid = re.search(r'value="(\d+)" title="分析%s"' % s, report(b, page)).group(1)
    return b.post("Button2", FqUsername=uid + ",", **range_)


def row_figures(text, name):
    """The figures of the row named name of a per-month table: one a month, then the row's sum."""
    row = re.search(r'nowrap;">%s</td>(.*?)</tr>' % re.escape(name), text).group(1)
    return re.findall(r"'>(?:<b>)?(?:<font color=red>)?([\d.]+)<", row)


@pytest.fixture(scope="module")
def env():
    """A fresh user (the administrator role) who monitors himself; his customer, warehouse and product."""
    s = unique()
    user = "fx" + s
    admin = login(*ADMIN)
    admin.open("/SystemManage/username.aspx")
    admin.post("AddData")
    admin.post("Button1", Username=user, Password="pw", Realname="分析" + s, BuMenId="1", JueseId="1",
               Zhiweiid="1", Email="a@b.c", ShouJi="13800000000")
    assert alerts(admin.text) == ["提交成功！"]
    admin.open("/SystemManage/JianKong_add.aspx")
    admin.post("Button1", ZgUsername=user, ZgRealname="分析" + s, RyUsername=user, RyRealname="分析" + s)
    assert alerts(admin.text) == ["提交成功！"]
    b = login(user, "pw")
    b.open("/Customer/Customer_add.aspx")
    b.post("Button1", Name="分析客户" + s, ZhuJiJc="析" + s, HangYe=option(b.text, "HangYe"),
           ZhongLei=option(b.text, "ZhongLei"), JieDuan=option(b.text, "JieDuan"), JiaZhiPg="2")
    assert alerts(b.text) == ["提交成功！"]
    kh = option(b.open("/HTDD/HeTong/MyHeTong_add.aspx"), "KhId", "分析客户" + s)
    b.open("/KCGL/KuFang/KuFang_add.aspx")
    b.post("Button1", Name="分析库" + s, KcUsername="," + user + ",", KcRealname="分析" + s)
    assert alerts(b.text) == ["提交成功！"]
    ck = option(b.open("/HTDD/HeTong/MyHeTong_add.aspx"), "DropDidian", "分析库" + s)
    b.open("/SystemManage/ChangPinLx_add.aspx?typeid=0")
    b.post("Button1", Name="分析类" + s)
    lx = re.search(r"ChangPinMain_list\.aspx\?typeid=(\d+)' ?target=nextrform >分析类%s<" % s,
                   b.open("/SystemManage/ChangPinMain_left.aspx")).group(1)
    b.open("/SystemManage/ChangPinMain_list_add.aspx?typeid=" + lx)
    upload(b, "Button2", "uploadFile", "", b"", Mingcheng="分析品" + s, Danwei="个")
    cp = re.search(r'ChangPinMain_list_show\.aspx\?id=(\d+)">分析品%s<' % s,
                   b.open("/SystemManage/ChangPinMain_list.aspx?typeid=" + lx)).group(1)
    return {"b": b, "s": s, "user": user, "kh": kh, "khname": "分析客户" + s, "ck": ck, "cp": cp}


def test_customer_value_report_counts_the_users_customers(env):
    page = report(env["b"], "Customer/Jiazhi.aspx")
    assert figure(page, "停机") == "1" and figure(page, "正常") == "0"
    assert "停机(1)" in chart(page) and "openfrom('JiaZhiPg=2')" in page
    listed = env["b"].open("/Fenxi/Customer/Customer_list.aspx?JiaZhiPg=2")
    assert "价值：停机" in listed and env["khname"] in listed


def test_opportunities_by_month_counts_the_users_opportunities(env):
    b, s = env["b"], env["s"]
    b.open("/KHGZ/JiHui/JiHui_add.aspx?id=" + env["kh"])
    b.post("Button1", Zhuti="分析机会" + s, Shijian="2025-05-06", Laiyuan=option(b.text, "Laiyuan"),
           QdRiqi="2025-09-01", Jine="100", Jieduan=option(b.text, "Jieduan"), Keneng="5")
    assert alerts(b.text) == ["提交成功！"]
    page = report(b, "Gengzong/JyhuiFq.aspx", SYear="2025", SMonth="4", EYear="2025", EMonth="6")
    assert "/Gengzong/JihuiYfList.aspx?" in b.url
    assert [figure(page, "2025年%d月" % m) for m in (4, 5, 6)] == ["0", "1", "0"]
    assert "2025年5月(1)" in chart(page)
    assert "分析机会" + s in b.open("/Fenxi/Gengzong/Jihui_list.aspx?Key=1&Year=2025&Month=5")


def test_contracts_by_signing_month_counts_the_users_contracts(env):
    b, s = env["b"], env["s"]
    b.open("/HTDD/HeTong/MyHeTong_add.aspx")
    b.post("Button6", KhId=env["kh"], Zhuti="分析合同" + s, Hetonghao="1", Zengpings="0", Jine="800",
           DropDidian=env["ck"], Fangshi=option(b.text, "Fangshi"), Fenlei=option(b.text, "Fenlei"),
           KaishiRi="2025-03-01", JieshuRi="2026-03-01", QyShijian="2025-03-02", QianYueKH="张三")
    assert alerts(b.text) == ["提交成功！"]
    page = report(b, "Hetong/Hetong3.aspx", SYear="2025", SMonth="2", EYear="2025", EMonth="3")
    assert "/Hetong/Hetong4List.aspx?" in b.url
    assert figure(page, "2025年2月") == "0" and figure(page, "2025年3月") == "1"
    assert "分析合同" + s in b.open("/Fenxi/Hetong/HetongList.aspx?Key=7&Year=2025&Month=3")


def test_payments_by_month_sum_the_users_payments(env):
    b, s = env["b"], env["s"]
    b.open("/GongyinShang/GongyinShang_add.aspx")
    b.post("Button1", ZhuJi="分析供" + s, Mingcheng="分析公司" + s, Fenlei=option(b.text, "Fenlei"),
           Dengji=option(b.text, "Dengji"))
    assert alerts(b.text) == ["提交成功！"]
    b.open("/GongyinShang/GongyinShang.aspx")
    gys = re.search(r"GongYinShangMx\.aspx\?id=(\d+)", b.post("SearchData", Mingcheng="分析公司" + s)).group(1)
    b.open("/CGGL/CaiGou/CaiGou_add.aspx")
    b.post("Button6", Zhuti="分析采购" + s, GysId=gys, GysName="x", Jine="1000", Fenlei=option(b.text, "Fenlei"))
    assert alerts(b.text) == ["提交成功！"]
    b.open("/CGGL/CaiGou/CaiGou.aspx")
    cg = re.search(r"CaiGouST\.aspx\?id=',? *(\d+)", html.unescape(b.post("SearchData", Zhuti="分析采购" + s))).group(1)
    b.open("/CGGL/CaiGou/FuKuanJL_add.aspx?id=" + cg)
    b.post("Button1", HuikuanRq="2025-07-08", Jine="321", Fangshi=option(b.text, "Fangshi"), Fenlei=option(b.text, "Fenlei"))
    assert alerts(b.text) == ["提交成功！"]
    page = report(b, "Caigou/Caigou10.aspx", **month(2025, 7))
    assert "/Caigou/Caigou10List.aspx?" in b.url and figure(page, "2025年7月") == "321.00"
    assert "分析采购" + s in b.open("/Fenxi/Caigou/FuKuanJLlist.aspx?Key=1&Year=2025&Month=7")


def test_approved_expenses_by_month_sum_only_the_approved_claims(env):
    b, s = env["b"], env["s"]
    for yongtu, jine in (("分析批" + s, "88"), ("分析待" + s, "5")):
        b.open("/KHGZ/FeiYong/FeiYong_add.aspx")
        b.post("Button1", KhId=env["kh"], KhName="x", Leibie=option(b.text, "Leibie"), jine=jine,
               Shijian="2025-08-09", Yongtu=yongtu)
        assert alerts(b.text) == ["提交成功！"]
    b.open("/Caiwu/BaoXiao/BaoXiao.aspx")
    show = re.search(r"href='(BaoXiao_show\.aspx\?id=\d+)'[^>]*>分析批%s<" % s, b.post("SearchData", KhName="析" + s)).group(1)
    b.open("/Caiwu/BaoXiao/" + show)
    assert alerts(b.post("Button1")) == ["提交成功！"]  # approved
    page = report(b, "Feiyong/Feiyong2.aspx", **month(2025, 8))
    assert "/Feiyong/Feiyong2List.aspx?" in b.url and figure(page, "2025年8月") == "88.00"


def test_complaints_by_month_count_the_users_complaints(env):
    b, s = env["b"], env["s"]
    b.open("/KHFW/TouSu/TouSu_add.aspx")
    b.post("Button1", Zhuti="分析投诉" + s, KhId=env["kh"], KhName=env["khname"], Fenlei=option(b.text, "Fenlei"),
           Shijian="2026-01-05 08:00", Toushuren="王五", Chengdu="2")
    assert alerts(b.text) == ["提交成功！"]
    page = report(b, "Shouhou/Shouhou1.aspx", SYear="2025", SMonth="12", EYear="2026", EMonth="1")
    assert "/Shouhou/Shouhou2List.aspx?" in b.url
    assert figure(page, "2025年12月") == "0" and figure(page, "2026年1月") == "1" and "2026年1月(1)" in chart(page)


def test_stock_ledger_by_type_adds_the_opening_stock(env):
    # the stock report is not limited to monitored users: the opening stock adds its quantity to its type
    b = env["b"]
    before = float(figure(report(b, "Kucun/Kucun1.aspx"), "期初库存") or 0)
    b.open("/KCGL/Chishihua/ChushiDr.aspx?id=" + env["ck"])
    b.post("Button1", ChangpingId=env["cp"], Changping="x", Shuliang="17")
    assert alerts(b.text) == ["提交成功！"]
    page = report(b, "Kucun/Kucun1.aspx")
    assert float(figure(page, "期初库存")) == before + 17 and "期初库存(" in chart(page)


def test_marketing_events_by_type_count_the_new_event(env):
    # the marketing report counts every event of a type
    b, s = env["b"], env["s"]
    b.open("/ShiChang/ScHuodong/ScHuodong_add.aspx")
    leixing = option(b.text, "LeiXing")
    name = re.search(r'<option[^>]*value="%s">([^<]*)</option>' % leixing, b.text).group(1)
    before = int(figure(report(b, "Shichang/Shichang1.aspx"), name) or 0)
    b.open("/ShiChang/ScHuodong/ScHuodong_add.aspx")
    b.post("Button1", Zhuti="分析活动" + s, LeiXing=leixing, Fuzeren="管理员",
           Feiyong="10", Didian="南京", Shijian="2025-03-09")
    assert alerts(b.text) == ["提交成功！"]
    page = report(b, "Shichang/Shichang1.aspx")
    assert int(figure(page, name)) == before + 1
    assert "ScHuodongList.aspx?tmp=" in page and "<set name='%s(" % name in chart(page)


def test_reports_send_a_visitor_without_a_session_to_the_login(browser):
    page = browser.open("/Fenxi/Customer/Jiazhi.aspx")
    assert alerts(page) == ["登陆超时！"] and "/main_d.aspx" in page and "<tr><td class=\"newtd2\"><div" not in page


# The reports below were missing (their 统计 button led to a 404): one for each area.
def test_customers_by_kind_and_month_count_the_users_new_customer(env):
    today = datetime.date.today()
    page = report(env["b"], "Customer/YueduLx.aspx", **month(today.year, today.month))
    assert "/Customer/YueduLxList.aspx?" in env["b"].url and row_figures(page, "<b><font color=red>合计</font></b>") == ["1", "1"]


def test_opportunities_by_expected_signing_month_count_the_users_opportunities(env):
    b, s = env["b"], env["s"]
    b.open("/KHGZ/JiHui/JiHui_add.aspx?id=" + env["kh"])
    b.post("Button1", Zhuti="分析签单" + s, Shijian="2025-11-06", Laiyuan=option(b.text, "Laiyuan"),
           QdRiqi="2025-10-01", Jine="100", Jieduan=option(b.text, "Jieduan"), Keneng="5")
    assert alerts(b.text) == ["提交成功！"]
    page = report(b, "Gengzong/Jihui.aspx", SYear="2025", SMonth="10", EYear="2025", EMonth="11")
    assert "/Gengzong/JiihuiQdList.aspx?" in b.url and "2025年10月(1)" in chart(page)
    assert [figure(page, "2025年%d月" % m) for m in (10, 11)] == ["1", "0"]
    assert "分析签单" + s in b.open("/Fenxi/Gengzong/Jihui_list.aspx?Key=15&Year=2025&Month=10")


def test_contract_amounts_by_person_and_month_sum_the_users_contracts(env):
    b, s = env["b"], env["s"]
    b.open("/HTDD/HeTong/MyHeTong_add.aspx")
    b.post("Button6", KhId=env["kh"], Zhuti="分析合同乙" + s, Hetonghao="1", Zengpings="0", Jine="600",
           DropDidian=env["ck"], Fangshi=option(b.text, "Fangshi"), Fenlei=option(b.text, "Fenlei"),
           KaishiRi="2025-04-01", JieshuRi="2026-04-01", QyShijian="2025-04-02", QianYueKH="张三")
    assert alerts(b.text) == ["提交成功！"]
    page = ticked(b, "Hetong/Hetong7.aspx", s, **month(2025, 4))
    assert "/Hetong/Hetong7List.aspx?" in b.url and row_figures(page, "分析" + s) == ["600.00", "600.00"]
    assert "分析合同乙" + s in b.open("/Fenxi/Hetong/HetongList.aspx?Key=10&Year=2025&Month=4&username=" + env["user"])
    assert figure(report(b, "Hetong/Hetong5.aspx", **month(2025, 4)), "2025年4月") == "600.00"
    report(b, "Hetong/Rentj.aspx")  # the contract summary by person, over a range and then over one with no contract
    assert "<td>分析%s</td><td>600.00</td>" % s in b.post("Button1", Starttime="2025-04-01", Endtime="2025-04-30")
    page = b.post("Button1", Starttime="2099-01-01", Endtime="2099-12-31")
    assert "分析" + s not in page and "没有数据" in page


def test_orders_by_person_and_month_count_the_users_orders(env):
    b, s = env["b"], env["s"]
    b.open("/GongyinShang/GongyinShang_add.aspx")
    b.post("Button1", ZhuJi="分析供乙" + s, Mingcheng="分析公司乙" + s, Fenlei=option(b.text, "Fenlei"),
           Dengji=option(b.text, "Dengji"))
    assert alerts(b.text) == ["提交成功！"]
    b.open("/GongyinShang/GongyinShang.aspx")
    gys = re.search(r"GongYinShangMx\.aspx\?id=(\d+)", b.post("SearchData", Mingcheng="分析公司乙" + s)).group(1)
    b.open("/CGGL/CaiGou/CaiGou_add.aspx")
    b.post("Button6", Zhuti="分析采购乙" + s, GysId=gys, GysName="x", Jine="50", Riqi="2025-11-03",
           Fenlei=option(b.text, "Fenlei"))
    assert alerts(b.text) == ["提交成功！"]
    page = ticked(b, "Caigou/Caigou7.aspx", s, **month(2025, 11))
    assert "/Caigou/Caigou7List.aspx?" in b.url and row_figures(page, "分析" + s) == ["1", "1"]


def test_approved_expenses_by_person_and_month_sum_the_users_claims(env):
    b, s = env["b"], env["s"]
    b.open("/KHGZ/FeiYong/FeiYong_add.aspx")
    b.post("Button1", KhId=env["kh"], KhName="x", Leibie=option(b.text, "Leibie"), jine="66",
           Shijian="2025-06-09", Yongtu="分析人批" + s)
    assert alerts(b.text) == ["提交成功！"]
    b.open("/Caiwu/BaoXiao/BaoXiao.aspx")
    show = re.search(r"href='(BaoXiao_show\.aspx\?id=\d+)'[^>]*>分析人批%s<" % s, b.post("SearchData", KhName="析" + s)).group(1)
    b.open("/Caiwu/BaoXiao/" + show)
    assert alerts(b.post("Button1")) == ["提交成功！"]
    page = ticked(b, "Feiyong/Feiyong3.aspx", s, **month(2025, 6))
    assert "/Feiyong/Feiyong3List.aspx?" in b.url and row_figures(page, "分析" + s) == ["66.00", "66.00"]


def test_stock_ledger_by_type_and_month_adds_the_opening_stock(env):
    b, today = env["b"], datetime.date.today()
    before = float(row_figures(report(b, "Kucun/Kucun2.aspx", **month(today.year, today.month)), "期初库存")[0])
    b.open("/KCGL/Chishihua/ChushiDr.aspx?id=" + env["ck"])
    b.post("Button1", ChangpingId=env["cp"], Changping="x", Shuliang="5")
    assert alerts(b.text) == ["提交成功！"]
    page = report(b, "Kucun/Kucun2.aspx", **month(today.year, today.month))
    assert "/Kucun/Kucun2List.aspx?" in b.url and float(row_figures(page, "期初库存")[0]) == before + 5


def test_services_by_type_and_month_count_the_users_services(env):
    b, s = env["b"], env["s"]
    b.open("/KHFW/KeFu/KeFu_add.aspx")
    fenlei = option(b.text, "Fenlei")
    name = re.search(r'<option[^>]*value="%s">([^<]*)</option>' % fenlei, b.text).group(1)
    b.post("Button1", Zhuti="分析服务" + s, KhId=env["kh"], KhName=env["khname"], Fenlei=fenlei,
           Fangshi=option(b.text, "Fangshi"), KaishiSj="2025-02-03 09:00", LianXiRen="李四")
    assert alerts(b.text) == ["提交成功！"]
    page = report(b, "Shouhou/Shouhou10.aspx", **month(2025, 2))
    assert "/Shouhou/Shouhou10List.aspx?" in b.url and row_figures(page, name) == ["1", "1"]
    assert figure(report(b, "Shouhou/Shouhou4.aspx", **month(2025, 2)), "2025年2月") == "1"
