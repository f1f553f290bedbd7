# Customer service (客户服务: console, service records, complaints, Q&A, display scheme), marketing (市场管理: ads,
# events, printed matter and gifts with their issue) and finance (财务管理: expense claims, receivables, sales and
# purchase invoices), worked through the pages as a user works them.
import re
import time
import urllib.parse

import pytest

from conftest import ADMIN, Browser, alerts


def unique():
    return str(int(time.time() * 1000000))[-10:]


def login(username=ADMIN[0], password=ADMIN[1]):
    b = Browser()
    b.open("/Default.aspx")
    b.post("Button1", Username=username, Password=password)
    return b


def from_menu(b, menu, text):
    """Opens the page that the module menu links under text."""
    return b.open(re.search(r'href="([^"]+)"[^>]*>%s<' % re.escape(text), b.open(menu)).group(1))


def option(text, select, label=None):
    """The value of the option showing label (or the first real option) of the drop-down select."""
    body = re.search(r'<select name="%s"[^>]*>(.*?)</select>' % re.escape(select), text, re.S).group(1)
    if label is None:
        return re.search(r'<option[^>]*value="(\d+)"', body).group(1)
    return re.search(r'<option[^>]*value="(\d+)">%s' % re.escape(label), body).group(1)


def row_of(text, needle):
    """The grid row (its html) that shows needle; None when no row does."""
    for row in re.findall(r"<tr[^>]*>(.*?)</tr>", text, re.S):
        if needle in row and "<th" not in row and "newtd" not in row:
            return row
    return None


def tick(text, needle):
    return {re.search(r'name="(GridView1\$ctl\d+\$CheckSelect)"', row_of(text, needle)).group(1): "on"}


def text_of(page):
    return re.sub(r"\s+", " ", re.sub(r"<[^>]+>", " ", page))


@pytest.fixture(scope="module")
def kh():
    """A customer made on the customer page; its id is read from the service console's customer search."""
    b, s = login(), unique()
    b.open("/Customer/Customer_add.aspx")
    b.post("Button1", Name="服务客户" + s, ZhuJiJc="服务" + s, HangYe=option(b.text, "HangYe"))
    assert alerts(b.text) == ["提交成功！"]
    found = b.open("/KHFW/Kongzhitai/khlist.aspx?kh=" + urllib.parse.quote("服务客户" + s))
    return {"s": s, "id": re.search(r"data-id='(\d+)'\s+data-name='服务客户%s'" % s, found).group(1), "name": "服务客户" + s}


# ---- customer service ----

def test_console_finds_the_customer_and_records_service_contact_task_and_complaint(admin, kh):
    s, kid = unique(), kh["id"]
    console = admin.open("/KHFW/Default.aspx")
    assert 'name="KeHuName"' in console and "Kongzhitai/khlist.aspx?kh=" in console and 'name="kfmain"' in console
    found = admin.open("/KHFW/Kongzhitai/khlist.aspx?kh=" + urllib.parse.quote("客户" + kh["s"]))
    for page in ("khlist_show", "khlist_lxr", "khlist_sy", "khlist_ts"):
        assert "%s.aspx?id=%s" % (page, kid) in found

    page = admin.open("/KHFW/Kongzhitai/khlist_show.aspx?id=" + kid)
    assert kh["name"] in page
    admin.post("Button1", Zhuti="上门" + s, Fenlei=option(page, "Fenlei"), Fangshi=option(page, "Fangshi"), Fuwu="换件")
    assert alerts(admin.text) == ["提交成功！"]
    kefu = re.search(r"href='(\.\./KeFu/KeFu_show\.aspx\?id=\d+)' class=LinkLine>上门%s<" % s,
                     admin.open("/KHFW/Kongzhitai/khlist_show.aspx?id=" + kid)).group(1)
    shown = text_of(admin.open(urllib.parse.urljoin(admin.url, kefu)))
    assert "上门" + s in shown and kh["name"] in shown and "未处理" in shown and "换件" in shown

    admin.open("/KHFW/Kongzhitai/khlist_lxr.aspx?id=" + kid)
    assert alerts(admin.post("Button1", XingMing="联系" + s, YidongDH="139")) == ["提交成功！"]
    admin.open("/KHFW/Kongzhitai/khlist_sy.aspx?id=" + kid)
    assert alerts(admin.post("Button1", Zhuti="回访" + s, CyUser="admin,", CyName="admin,")) == ["提交成功！"]

    page = admin.open("/KHFW/Kongzhitai/khlist_ts.aspx?id=" + kid)
    assert alerts(admin.post("Button1", Zhuti="漏水" + s, Fenlei=option(page, "Fenlei"), Chengdu="3")) == ["提交成功！"]
    assert re.search(r"TouSu_show\.aspx\?id=\d+' class=LinkLine>漏水%s<" % s, admin.open("/KHFW/Kongzhitai/khlist_ts.aspx?id=" + kid))


def test_service_record_added_listed_shown_updated_deleted(admin, kh):
    s = unique()
    admin.open("/KHFW/KeFu/KeFu.aspx")
    admin.post("AddData")
    assert admin.url.endswith("/KHFW/KeFu/KeFu_add.aspx") and 'value="管理员"' in admin.text
    admin.post("Button1", Zhuti="安装" + s, KhId=kh["id"], KhName=kh["name"], Fenlei=option(admin.text, "Fenlei"),
               Fangshi=option(admin.text, "Fangshi"), LianXiRen="李四")
    assert alerts(admin.text) == ["提交成功！"]
    admin.open("/KHFW/KeFu/KeFu.aspx")
    page = admin.post("SearchData", Zhuti="安装" + s)
    row = row_of(page, "安装" + s)
    assert "<td>服务%s</td>" % kh["s"] in row and "未处理" in row
    admin.post("ShowData", **tick(page, "安装" + s))
    assert "/KHFW/KeFu/KeFu_show.aspx?id=" in admin.url and "李四" in admin.text
    admin.post("UpdateData")
    assert "/KHFW/KeFu/KeFu_update.aspx?id=" in admin.url
    assert alerts(admin.post("Button1", Zhuangtai="4", Fankui="满意")) == ["提交成功！"]
    admin.open("/KHFW/KeFu/KeFu.aspx")
    page = admin.post("SearchData", Zhuti="安装" + s, Zhuangtai="4")
    assert "处理完成" in row_of(page, "安装" + s)
    page = admin.post("DelData", **tick(page, "安装" + s))
    assert row_of(page, "安装" + s) is None


def test_complaint_resolved_shows_its_resolved_time_and_time_taken(admin, kh):
    s = unique()
    from_menu(admin, "/meun/Fuwu.aspx", "客户投诉")
    admin.post("AddData")
    assert admin.url.endswith("/KHFW/TouSu/TouSu_add.aspx")
    admin.post("Button1", Zhuti="噪音" + s, KhId=kh["id"], KhName=kh["name"], Fenlei=option(admin.text, "Fenlei"),
               Shijian="2026-01-05 08:00", Toushuren="王五", Chengdu="2")
    assert alerts(admin.text) == ["提交成功！"]
    admin.open("/KHFW/TouSu/TouSu.aspx")
    page = admin.post("SearchData", Zhuti="噪音" + s)
    row = row_of(page, "噪音" + s)
    assert "<td>服务%s</td>" % kh["s"] in row and "紧急" in row and "未处理" in row
    admin.post("ShowData", **tick(page, "噪音" + s))
    shown = text_of(admin.text)
    assert "王五" in shown and "解决时间： 未完成 用时： 未完成" in shown

    admin.open("/KHFW/TouSu/TouSu.aspx")
    admin.post("UpdateData", **tick(admin.post("SearchData", Zhuti="噪音" + s), "噪音" + s))
    assert "/KHFW/TouSu/TouSu_update.aspx?id=" in admin.url and "未完成" in admin.text
    assert alerts(admin.post("Button1", Jieguo="3", Guocheng="已更换")) == ["提交成功！"]
    admin.open("/KHFW/TouSu/TouSu.aspx")
    page = admin.post("SearchData", Zhuti="噪音" + s)
    assert "处理完成" in row_of(page, "噪音" + s)
    admin.post("ShowData", **tick(page, "噪音" + s))
    shown = text_of(admin.text)
    assert "已更换" in shown and "未完成" not in shown
    assert re.search(r"用时： (\d+天)?\d+小时\d+分\d+秒", shown)
    resolved = re.search(r"解决时间： (\S+ \S+)", shown).group(1)
    time.sleep(1.1)  # saved again later, the resolved time stays
    admin.open("/KHFW/TouSu/TouSu.aspx")
    admin.post("UpdateData", **tick(admin.post("SearchData", Zhuti="噪音" + s), "噪音" + s))
    assert alerts(admin.post("Button1", Beizhu="回访满意")) == ["提交成功！"]
    admin.open("/KHFW/TouSu/TouSu.aspx")
    admin.post("ShowData", **tick(admin.post("SearchData", Zhuti="噪音" + s), "噪音" + s))
    assert "回访满意" in admin.text and "解决时间： %s" % resolved in text_of(admin.text)


def test_complaint_delete_with_nothing_ticked_deletes_nothing(admin, kh):
    s = unique()
    admin.open("/KHFW/TouSu/TouSu_add.aspx")
    admin.post("Button1", Zhuti="留存" + s, KhId=kh["id"], KhName=kh["name"], Fenlei=option(admin.text, "Fenlei"))
    admin.open("/KHFW/TouSu/TouSu.aspx")
    admin.post("SearchData", Zhuti="留存" + s)
    assert row_of(admin.post("DelData"), "留存" + s) is not None
    assert row_of(admin.post("DelData", **tick(admin.text, "留存" + s)), "留存" + s) is None


def test_question_added_updated_found_in_the_console_and_counted(admin):
    s = unique()
    from_menu(admin, "/meun/Fuwu.aspx", "常见问题")
    admin.post("AddData")
    assert admin.url.endswith("/KHFW/QA/QA_add.aspx") and '<textarea id="Content" name="Content"' in admin.text
    admin.post("Button1", Wenti="无法开机" + s, Content="<p>检查电源" + s + "</p>", Feilei=option(admin.text, "Feilei"))
    assert alerts(admin.text) == ["提交成功！"]
    admin.open("/KHFW/QA/qa.aspx")
    page = admin.post("SearchData", Wenti="无法开机" + s)
    assert "正常" in row_of(page, "无法开机" + s)
    admin.post("UpdateData", **tick(page, "无法开机" + s))
    assert "检查电源" + s in admin.text
    assert alerts(admin.post("Button1", Wenti="设备无法开机" + s)) == ["提交成功！"]

    found = admin.open("/KHFW/Kongzhitai/qalist.aspx?qa=" + urllib.parse.quote("电源" + s))
    link = re.search(r"href='(QA_show\.aspx\?id=\d+&amp;qa=[^']+)'[^>]*>设备无法开机%s<" % s, found).group(1)
    shown = admin.open("/KHFW/Kongzhitai/" + link.replace("&amp;", "&"))
    assert "<span style=\"background-color: #ffff00\">电源%s</span>" % s in shown and "<p>检查" in shown
    admin.open("/KHFW/QA/qa.aspx")
    page = admin.post("SearchData", Wenti="设备无法开机" + s)
    assert "<td>1</td>" in row_of(page, "设备无法开机" + s)

    admin.post("UpdateData", **tick(page, "设备无法开机" + s))
    admin.post("Button1", Zhuangtai="2")
    assert "设备无法开机" + s not in admin.open("/KHFW/Kongzhitai/qalist.aspx?qa=" + urllib.parse.quote("电源" + s))


def test_display_scheme_is_saved(admin):
    page = from_menu(admin, "/meun/Fuwu.aspx", "服务显示方案")
    data = {k: v for k, v in admin.fields().items() if not k.startswith("Content$")}
    data.update({"Content$1": "2", "Content$3": "4", "Button1": "x"})
    assert alerts(admin.open(admin.url, data)) == ["提交成功！"]
    assert re.findall(r'name="(Content\$\d)" checked', admin.open("/KHFW/Fangan.aspx")) == ["Content$1", "Content$3"]
    data = {k: v for k, v in admin.fields().items() if not k.startswith("Content$")}
    data.update({"Content$%d" % i: str(i + 1) for i in range(6)}, Button1="x")
    admin.open(admin.url, data)
    assert len(re.findall(r'name="Content\$\d" checked', admin.open("/KHFW/Fangan.aspx"))) == 6


# ---- marketing ----

def test_ad_added_listed_shown_updated_deleted(admin):
    s = unique()
    from_menu(admin, "/meun/Shichang.aspx", "广告管理")
    admin.post("AddData")
    assert admin.url.endswith("/ShiChang/GuangGao/GuangGao_add.aspx")
    admin.post("Button1", Zhuti="春季广告" + s, Meiti="晚报", LeiXing=option(admin.text, "LeiXing"), Feiyong="1500.5")
    assert alerts(admin.text) == ["提交成功！"]
    admin.open("/ShiChang/GuangGao/GuangGao.aspx")
    page = admin.post("SearchData", Zhuti="春季广告" + s)
    assert "<td>1500.50</td>" in row_of(page, "春季广告" + s) and re.search(r'id="AllMoney">1,500\.50<', page)
    admin.post("ShowData", **tick(page, "春季广告" + s))
    assert "/GuangGao_show.aspx?id=" in admin.url and "晚报" in admin.text
    admin.open("/ShiChang/GuangGao/GuangGao.aspx")
    admin.post("UpdateData", **tick(admin.post("SearchData", Zhuti="春季广告" + s), "春季广告" + s))
    assert alerts(admin.post("Button1", Meiti="电视台")) == ["提交成功！"]
    admin.open("/ShiChang/GuangGao/GuangGao.aspx")
    page = admin.post("SearchData", Meiti="电视台", Zhuti="春季广告" + s)
    assert row_of(page, "春季广告" + s) is not None
    assert row_of(admin.post("DelData", **tick(page, "春季广告" + s)), "春季广告" + s) is None


def test_event_added_found_by_its_date_shown_updated(admin):
    s = unique()
    from_menu(admin, "/meun/Shichang.aspx", "市场活动")
    admin.post("AddData")
    assert '<option value="管理员">管理员</option>' in admin.text  # the candidates of qp_crm_SaleUser
    admin.post("Button1", Zhuti="路演" + s, LeiXing=option(admin.text, "LeiXing"), Fuzeren="管理员", Feiyong="300",
               Didian="南京", Shijian="2025-03-09")
    assert alerts(admin.text) == ["提交成功！"]
    admin.open("/ShiChang/ScHuodong/ScHuodong.aspx")
    page = admin.post("SearchData", Starttime="2025-03-09", Endtime="2025-03-09")
    assert "<td>2025-03-09</td>" in row_of(page, "路演" + s)
    assert row_of(admin.post("SearchData", Starttime="2025-03-10", Endtime="2025-03-11"), "路演" + s) is None
    page = admin.post("SearchData", Starttime="2025-03-09", Endtime="2025-03-09")
    admin.post("ShowData", **tick(page, "路演" + s))
    assert "南京" in admin.text and "2025/3/9" in admin.text
    admin.open("/ShiChang/ScHuodong/ScHuodong.aspx")
    admin.post("UpdateData", **tick(admin.post("SearchData", Zhuti="路演" + s), "路演" + s))
    assert alerts(admin.post("Button1", Zongjie="到场百人")) == ["提交成功！"]
    admin.open("/ShiChang/ScHuodong/ScHuodong.aspx")
    admin.post("ShowData", **tick(admin.post("SearchData", Zhuti="路演" + s), "路演" + s))
    assert "到场百人" in admin.text


def test_printed_matter_issue_takes_from_its_stock_and_may_not_overdraw(admin):
    s = unique()
    from_menu(admin, "/meun/Shichang.aspx", "印刷品")
    admin.post("AddData")
    assert alerts(admin.post("Button1", Mingcheng="画册" + s, Yinliang="100", Zongjia="800")) == ["提交成功！"]
    admin.open("/ShiChang/YinShuaPin/YinShuaPin.aspx")
    page = admin.post("SearchData", Mingcheng="画册" + s)
    assert "<td>100.00</td><td>100.00</td>" in row_of(page, "画册" + s)
    admin.post("ShowData", **tick(page, "画册" + s))
    assert "/YinShuaPin_show.aspx?id=" in admin.url and "800.00" in admin.text

    from_menu(admin, "/meun/Shichang.aspx", "印刷品领用")
    admin.post("AddData")
    item = option(admin.text, "YinShuaID", "画册" + s)
    assert alerts(admin.post("Button1", YinShuaID=item, LingYong="赵六", Shuliang="101")) == ["提交失败，领用数量(101)>已有库存(100.00)!"]
    assert alerts(admin.post("Button1", YinShuaID=item, LingYong="赵六", Shuliang="30", Shijian="2025-04-01")) == ["提交成功！"]
    admin.open("/ShiChang/YinShuaPin/YinShuaPinLy.aspx")
    page = admin.post("SearchData", YinShuaID=item)
    assert "<td>赵六</td><td>2025-04-01</td><td>30.00</td>" in row_of(page, "画册" + s)
    admin.post("ShowData", **tick(page, "画册" + s))
    assert "/YinShuaPinLy_show.aspx?id=" in admin.url and "赵六" in admin.text
    admin.open("/ShiChang/YinShuaPin/YinShuaPinLy.aspx")
    admin.post("UpdateData", **tick(admin.post("SearchData", YinShuaID=item), "画册" + s))
    assert alerts(admin.post("Button1", Shuliang="40")) == ["提交成功！"]
    admin.open("/ShiChang/YinShuaPin/YinShuaPin.aspx")
    page = admin.post("SearchData", Mingcheng="画册" + s)
    assert "<td>100.00</td><td>60.00</td>" in row_of(page, "画册" + s)

    admin.open("/ShiChang/YinShuaPin/YinShuaPin_add.aspx")
    assert alerts(admin.post("Button1", Mingcheng="海报" + s, Yinliang="50", Zongjia="100")) == ["提交成功！"]
    admin.open("/ShiChang/YinShuaPin/YinShuaPinLy.aspx")
    admin.post("UpdateData", **tick(admin.post("SearchData", YinShuaID=item), "画册" + s))
    other = option(admin.text, "YinShuaID", "海报" + s)
    assert alerts(admin.post("Button1", YinShuaID=other, Shuliang="60")) == ["提交失败，领用数量(60)>原有库存(50.00)!"]
    assert alerts(admin.post("Button1", YinShuaID=other, Shuliang="10")) == ["提交成功！"]
    admin.open("/ShiChang/YinShuaPin/YinShuaPin.aspx")
    assert "<td>100.00</td><td>100.00</td>" in row_of(admin.post("SearchData", Mingcheng="画册" + s), "画册" + s)
    assert "<td>50.00</td><td>40.00</td>" in row_of(admin.post("SearchData", Mingcheng="海报" + s), "海报" + s)


def test_gift_added_issued_and_its_stock_kept(admin):
    s = unique()
    from_menu(admin, "/meun/Shichang.aspx", "礼品")
    assert admin.url.endswith("/ShiChang/LiPin/LiPin.aspx")
    admin.post("AddData")
    assert alerts(admin.post("Button1", Mingcheng="茶杯" + s, DanJia="5", ShuLiang="50", Zongjia="250")) == ["提交成功！"]
    admin.open("/ShiChang/LiPin/LiPin.aspx")
    page = admin.post("SearchData", Mingcheng="茶杯" + s)
    assert "<td>5.00</td><td>50.00</td><td>50.00</td>" in row_of(page, "茶杯" + s)
    assert re.search(r'id="Zongjia">250\.00<', page) and re.search(r'id="CountsLabel">1<', page)
    admin.post("ShowData", **tick(page, "茶杯" + s))
    assert "/LiPin/YinShuaPin_show.aspx?id=" in admin.url and "茶杯" + s in admin.text

    from_menu(admin, "/meun/Shichang.aspx", "礼品领用")
    admin.post("AddData")
    item = option(admin.text, "YinShuaID", "茶杯" + s)
    assert alerts(admin.post("Button1", YinShuaID=item, LingYong="钱七", Shuliang="20", Shijian="2025-05-01")) == ["提交成功！"]
    admin.open("/ShiChang/LiPin/LiPinLy.aspx")
    page = admin.post("SearchData", YinShuaID=item)
    admin.post("UpdateData", **tick(page, "茶杯" + s))
    assert alerts(admin.post("Button1", Shuliang="25")) == ["提交成功！"]
    admin.open("/ShiChang/LiPin/LiPinLy.aspx")
    admin.post("ShowData", **tick(admin.post("SearchData", YinShuaID=item), "茶杯" + s))
    assert "钱七" in admin.text and "25.00" in admin.text
    admin.open("/ShiChang/LiPin/LiPin.aspx")
    page = admin.post("SearchData", Mingcheng="茶杯" + s)
    assert "<td>50.00</td><td>25.00</td>" in row_of(page, "茶杯" + s)
    assert row_of(admin.post("DelData", **tick(page, "茶杯" + s)), "茶杯" + s) is None


# ---- finance ----

def test_expense_claim_approved_in_finance(admin, kh):
    s = unique()
    admin.open("/KHGZ/FeiYong/FeiYong_add.aspx")
    admin.post("Button1", KhId=kh["id"], KhName=kh["name"], Leibie=option(admin.text, "Leibie"), jine="88",
               Shijian="2025-06-01", Piaoshu="2", Yongtu="车费" + s)
    assert alerts(admin.text) == ["提交成功！"]
    from_menu(admin, "/meun/Caiwu.aspx", "报销单")
    page = admin.post("SearchData", KhName="服务" + kh["s"])  # waiting for approval when no state is asked for
    assert "等待审批" in row_of(page, "车费" + s)
    show = re.search(r"href='(BaoXiao_show\.aspx\?id=\d+)'[^>]*>车费%s<" % s, page).group(1)
    admin.open("/Caiwu/BaoXiao/" + show)
    assert 'name="Button1"' in admin.text and "88.00" in admin.text
    admin.post("Button1")
    assert alerts(admin.text) == ["提交成功！"] and "BaoXiao.aspx?Zhuangtai=0" in admin.text
    admin.open("/Caiwu/BaoXiao/BaoXiao.aspx?Zhuangtai=0")
    row = row_of(admin.post("SearchData", KhName="服务" + kh["s"]), "车费" + s)
    assert "通过审批" in row and "<td>管理员</td><td>管理员</td>" in row
    admin.open("/Caiwu/BaoXiao/BaoXiao.aspx")
    assert row_of(admin.post("SearchData", KhName="服务" + kh["s"]), "车费" + s) is None  # no longer waiting
    assert 'name="Button1"' not in admin.open("/Caiwu/BaoXiao/" + show)


def test_purchase_invoice_listed_and_shown(admin):
    s = unique()
    admin.open("/GongyinShang/GongyinShang_add.aspx")
    admin.post("Button1", ZhuJi="供" + s, Mingcheng="公司" + s, Fenlei=option(admin.text, "Fenlei"),
               Dengji=option(admin.text, "Dengji"))
    assert alerts(admin.text) == ["提交成功！"]
    admin.open("/GongyinShang/GongyinShang.aspx")
    gys = re.search(r"GongYinShangMx\.aspx\?id=(\d+)", row_of(admin.post("SearchData", Mingcheng="公司" + s), "供" + s)).group(1)
    admin.open("/CGGL/CaiGou/CaiGou_add.aspx")
    admin.post("Button6", Zhuti="采购" + s, GysId=gys, GysName="供" + s, Jine="900", Fenlei=option(admin.text, "Fenlei"))
    assert alerts(admin.text) == ["提交成功！"]
    admin.open("/CGGL/CaiGou/CaiGou.aspx")
    cg = re.search(r"CaiGouST\.aspx\?id=', (\d+)", row_of(admin.post("SearchData", Zhuti="采购" + s), "采购" + s)).group(1)
    admin.open("/CGGL/Fapiao/Fapiao_add.aspx")
    admin.post("Button1", CgId=cg, CgName="采购" + s, Neirong="钢材票" + s, Leixing=option(admin.text, "Leixing"),
               Jine="900", Haoma="F" + s, Riqi="2025-07-08", JingShouren="孙八", Huikuan="1")
    assert alerts(admin.text) == ["提交成功！"]

    from_menu(admin, "/meun/Caiwu.aspx", "付款发票")
    page = admin.post("SearchData", CgName="采购" + s, Starttime="2025-07-08", Endtime="2025-07-08")
    row = row_of(page, "钢材票" + s)
    assert "<td>供%s</td>" % s in row and "<td>900.00</td>" in row and "未付款" in row
    assert re.search(r'id="AllMoney">900\.00<', page)
    assert row_of(admin.post("SearchData", Starttime="2025-07-09", Endtime="2025-07-10"), "钢材票" + s) is None
    shown = text_of(admin.open("/Caiwu/FkFapiao/" + re.search(r"href='(FkFapiao_show\.aspx\?id=\d+)'", row).group(1)))
    assert "采购" + s in shown and "F" + s in shown and "孙八" in shown and "2025/7/8" in shown


@pytest.fixture(scope="module")
def contract(kh):
    """A warehouse and a contract of the customer, made through the pages."""
    b, s = login(), kh["s"]
    b.open("/KCGL/KuFang/KuFang_add.aspx")
    b.post("Button1", Name="服务库" + s, KcUsername=",admin,", KcRealname="管理员")
    assert alerts(b.text) == ["提交成功！"]
    b.open("/HTDD/HeTong/MyHeTong_add.aspx")
    b.post("Button6", KhId=kh["id"], Zhuti="合同" + s, Jine="5000", DropDidian=option(b.text, "DropDidian", "服务库" + s),
           Fangshi=option(b.text, "Fangshi"), Fenlei=option(b.text, "Fenlei"), KaishiRi="2025-01-01", JieshuRi="2099-12-31")
    assert alerts(b.text) == ["提交成功！"]
    b.open("/HTDD/HeTong/HeTong.aspx")
    return re.search(r"HeTong_show\.aspx\?id=(\d+)", row_of(b.post("SearchData", Zhuti="合同" + s), "合同" + s)).group(1)


def test_sales_invoice_and_payment_received_listed_and_shown(admin, kh, contract):
    s = unique()
    admin.open("/HTDD/KaiPiao/KaiPiao_add.aspx")
    admin.post("Button1", HtDd=contract, HtDdName="合同" + kh["s"], Neirong="服务费" + s, Leixing=option(admin.text, "Leixing"),
               Jine="1200", Haoma="K" + s, Riqi="2025-08-01", Huikuan="1", Beizhu="备注12")
    assert alerts(admin.text) == ["提交成功！"]
    admin.open("/HTDD/HuiKuanJL/HuiKuanJL_add.aspx")
    admin.post("Button1", HtDd=contract, HtDdName="合同" + kh["s"], HuikuanRq="2025-08-02", Jine="700", WbBeizhu="首款" + s,
               Fapiao="2", Fangshi=option(admin.text, "Fangshi"), Fenlei=option(admin.text, "Fenlei"))
    assert alerts(admin.text) == ["提交成功！"]

    from_menu(admin, "/meun/Caiwu.aspx", "收款发票")
    page = admin.post("SearchData", Neirong="服务费" + s)
    row = row_of(page, "服务费" + s)
    assert "<td>合同%s</td>" % kh["s"] in row and "<td>服务%s</td>" % kh["s"] in row and "<td>1200.00</td>" in row
    page = admin.open("/Caiwu/SkFapiao/" + re.search(r"href='(SkFapiao_show\.aspx\?id=\d+)'", row).group(1))
    assert 'id="Huikuan">未回款<' in page and 'id="Beizhu">备注12<' in page
    shown = text_of(page)
    assert "合同" + kh["s"] in shown and "K" + s in shown and "2025/8/1" in shown

    from_menu(admin, "/meun/Caiwu.aspx", "应收款")
    page = admin.post("SearchData", KhName="服务" + kh["s"], Starttime="2025-08-02", Endtime="2025-08-02")
    row = row_of(page, "<td>700.00</td>")
    assert "<td>2025-08-02</td>" in row and "是" in row
    shown = text_of(admin.open("/Caiwu/YiShou/" + re.search(r"href='(YiShou_show\.aspx\?id=\d+)'", row).group(1)))
    assert "合同" + kh["s"] in shown and "首款" + s in shown and "2025/8/2" in shown


def test_user_without_the_permissions_sees_no_actions(admin):
    s = unique()
    admin.open("/SystemManage/Respon.aspx")
    admin.post("AddData")
    assert alerts(admin.post("Button1", Name="无服务权限" + s, remark="")) == ["提交成功！"]
    admin.open("/SystemManage/username_Add.aspx")
    admin.post("Button1", Username="fw" + s, Password="pw", Realname="服" + s, BuMenId="1", Zhiweiid="1",
               JueseId=option(admin.text, "JueseId", "无服务权限" + s), Email="a@b.c", ShouJi="13800000000")
    assert alerts(admin.text) == ["提交成功！"]

    user = login("fw" + s, "pw")
    for menu in ("Fuwu", "Shichang", "Caiwu"):
        assert 'target="rform"' not in user.open("/meun/%s.aspx" % menu)
    for page in ("/KHFW/TouSu/TouSu.aspx", "/KHFW/QA/qa.aspx", "/KHFW/KeFu/KeFu.aspx", "/ShiChang/GuangGao/GuangGao.aspx",
                 "/ShiChang/LiPin/LiPin.aspx", "/ShiChang/YinShuaPin/YinShuaPinLy.aspx"):
        assert not re.search(r'name="(AddData|ShowData|UpdateData|DelData)"', user.open(page)), page
    assert 'id="GridView1"' not in user.open("/Caiwu/FkFapiao/FkFapiao.aspx")
    assert 'id="GridView1"' not in user.open("/Caiwu/BaoXiao/BaoXiao.aspx")
    assert 'name="Button1"' not in user.open("/KHFW/Fangan.aspx")
    assert "登陆超时" in Browser().open("/ShiChang/ScHuodong/ScHuodong.aspx")
