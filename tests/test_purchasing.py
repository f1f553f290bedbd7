# Purchasing (采购管理) and suppliers (供应商): suppliers and their contacts, purchase orders with an
# attachment, detail lines, deliveries, payment plans, payments, invoices received, purchase receipts into
# stock, and the monitoring (Jiankong) lists.
import html
import re
import time
import urllib.parse

import pytest

from conftest import ADMIN, Browser, alerts
from test_system_log_sms import upload


def unique():
    return str(int(time.time() * 1000))[-9:]


def login():
    b = Browser()
    b.open("/Default.aspx")
    b.post("Button1", Username=ADMIN[0], Password=ADMIN[1])
    return b


def menu(b, menu_page, text):
    """Opens the page that the menu tree links as text."""
    page = b.open(menu_page)
    return b.open(re.search(r'href="([^"]+)" target="rform">%s<' % text, page).group(1))


def option(text, select, label=None):
    """The value of the option showing label (else the first non-empty one) of the drop-down select."""
    body = re.search(r'<select name="%s".*?</select>' % select, text, re.S).group(0)
    return re.search(r'<option[^>]*value="(\d+)"[^>]*>%s<' % (re.escape(label) if label else "[^<]*"), body).group(1)


def row_of(text, needle):
    """The grid row (its html) that shows needle in a cell."""
    for row in re.findall(r"<tr[^>]*>(.*?)</tr>", text, re.S):
        if needle in row and "newtd" not in row:
            return row
    return None


def box(text, needle):
    """The posted name of the check box in the grid row that shows needle."""
    return re.search(r'name="(GridView1\$ctl\d+\$CheckSelect)"', row_of(text, needle)).group(1)


def cell_id(text, needle, url):
    """The record id that the row showing needle links through url (e.g. 'CaiGouST.aspx')."""
    return re.search(re.escape(url) + r"[?']?[^0-9]*(\d+)", html.unescape(row_of(text, needle))).group(1)


def add_supplier(b, name):
    menu(b, "/meun/Gongying.aspx", "供应商资料")
    b.post("AddData")
    assert b.url.endswith("/GongyinShang/GongyinShang_add.aspx")
    b.post("Button1", ZhuJi=name, Mingcheng="公司" + name, Fenlei=option(b.text, "Fenlei"),
           Dengji=option(b.text, "Dengji"), Dianhua="010-1234", Dizhi="北京")
    assert alerts(b.text) == ["提交成功！"]
    b.open("/GongyinShang/GongyinShang.aspx")
    return cell_id(b.post("SearchData", Mingcheng="公司" + name), ">%s<" % name, "GongYinShangMx.aspx")


def add_order(b, s, gys):
    """A purchase order made on CaiGou_add, with an attachment; returns its id."""
    b.open("/CGGL/CaiGou/CaiGou_add.aspx")
    upload(b, "Button4", "uploadFile", "合同%s.txt" % s, b"contract")
    assert "合同%s.txt" % s in b.text
    b.post("Button6", Zhuti="采购" + s, GysId=gys, GysName="x", Danhao="D" + s, Jine="1000",
           Fenlei=option(b.text, "Fenlei"))
    assert alerts(b.text) == ["提交成功！"] and "CaiGou.aspx" in b.text
    b.open("/CGGL/CaiGou/CaiGou.aspx")
    b.post("SearchData", Zhuti="采购" + s)
    return cell_id(b.text, "采购" + s, "CaiGouST.aspx")


@pytest.fixture(scope="module")
def env():
    """A supplier, a product, a warehouse kept by admin and a purchase order, made through the pages;
    the seeded supervision row has admin monitor himself, so the lists and pickers show his orders."""
    b, s = login(), unique()
    gys = add_supplier(b, "供" + s)
    b.open("/SystemManage/ChangPinLx_add.aspx?typeid=0")
    b.post("Button1", Name="采购类" + s)
    lx = re.search(r"ChangPinMain_list\.aspx\?typeid=(\d+)' ?target=nextrform >采购类%s<" % s,
                   b.open("/SystemManage/ChangPinMain_left.aspx")).group(1)
    b.open("/SystemManage/ChangPinMain_list_add.aspx?typeid=" + lx)
    upload(b, "Button2", "uploadFile", "", b"", Mingcheng="钢板" + s, Danwei="张")
    cp = re.search(r'ChangPinMain_list_show\.aspx\?id=(\d+)">钢板%s<' % s,
                   b.open("/SystemManage/ChangPinMain_list.aspx?typeid=" + lx)).group(1)
    b.open("/KCGL/KuFang/KuFang_add.aspx")
    b.post("Button1", Name="采购库" + s, KcUsername=",admin,", KcRealname="管理员", DropShengfen=option(b.text, "DropShengfen"))
    return {"s": s, "gys": gys, "cp": cp, "cg": add_order(b, s, gys)}


def test_supplier_added_shown_updated_deleted(admin):
    s = unique()
    gys = add_supplier(admin, "甲" + s)
    page = admin.text
    assert re.search(r">甲%s</a></td><td>公司甲%s</td>" % (s, s), page)
    admin.post("ShowData", **{box(page, "甲" + s): "on"})
    assert admin.url.endswith("/GongyinShang_show.aspx?id=" + gys) and "010-1234" in admin.text
    admin.open("/GongyinShang/GongyinShang.aspx")
    admin.post("UpdateData", **{box(admin.post("SearchData", Mingcheng="公司甲" + s), "甲" + s): "on"})
    assert admin.url.endswith("/GongyinShang_update.aspx?id=" + gys) and 'value="010-1234"' in admin.text
    assert alerts(admin.post("Button1", Dianhua="021-5678")) == ["提交成功！"]
    assert "021-5678" in admin.open("/PublicPage/GongYinShangMx.aspx?id=" + gys)
    admin.open("/GongyinShang/GongyinShang.aspx")
    page = admin.post("DelData", **{box(admin.post("SearchData", Mingcheng="公司甲" + s), "甲" + s): "on"})
    assert row_of(page, "甲" + s) is None
    assert alerts(admin.open("/PublicPage/GongYinShangMx.aspx?id=" + gys)) == ["未找到相关数据！"]


def test_supplier_contacts_added_listed_shown_updated_deleted(admin, env):
    s, gys = unique(), env["gys"]
    menu(admin, "/meun/Gongying.aspx", "供应商联系人")
    admin.post("AddData")
    assert admin.url.endswith("/GongyinShangLxr_add.aspx")
    fields = dict(XingMing="张" + s, FenLei=option(admin.text, "FenLei"), Dianhu="800", Shengri="1980-01-02")
    assert alerts(admin.post("Button1", **fields)) == ["请选择供应商！"]  # the supplier is chosen in the picker
    assert alerts(admin.post("Button1", KhId=gys, KhName="x", **fields)) == ["提交成功！"]
    admin.open("/GongyinShang/GongyinShangLxr.aspx")
    page = admin.post("SearchData", XingMing="张" + s)
    assert re.search(r"<td>张%s</td><td>公司供%s</td>" % (s, env["s"]), page)
    admin.post("ShowData", **{box(page, "张" + s): "on"})
    assert "/GongyinShangLxr_show.aspx?id=" in admin.url and "1980-01-02" in admin.text
    admin.open("/GongyinShang/GongyinShangLxr.aspx")
    admin.post("UpdateData", **{box(admin.post("SearchData", XingMing="张" + s), "张" + s): "on"})
    assert alerts(admin.post("Button1", XingMing="王" + s, Leixing="2")) == ["提交成功！"]
    # the supplier's page lists its contacts; a contact added there shows too
    admin.open("/PublicPage/GysLxr_add.aspx?id=" + gys)
    assert alerts(admin.post("Button1", XingMing="李" + s, FenLei=fields["FenLei"])) == ["提交成功！"]
    page = admin.open("/PublicPage/GongYinShangMx.aspx?id=" + gys)
    assert re.search(r"<td>王%s</td><td>800</td>.*?<td>主联系人</td>" % s, page, re.S) and "李" + s in page
    admin.open("/GongyinShang/GongyinShangLxr.aspx")
    page = admin.post("DelData", **{box(admin.post("SearchData", XingMing="王" + s), "王" + s): "on"})
    assert row_of(page, "王" + s) is None


def test_purchase_order_added_with_attachment_shown_updated_deleted(admin, env):
    s = unique()
    cg = add_order(admin, s, env["gys"])
    page = admin.open("/CGGL/CaiGou/CaiGouST.aspx?id=" + cg)
    assert "采购" + s in page and "公司供" + env["s"] in page and re.search(r'href="/CGGL/CaiGou/File/\d+\.txt"[^>]*>合同%s.txt<' % s, page)
    admin.post("UpdateData")
    assert admin.url.endswith("/CaiGouST_update.aspx?id=" + cg) and "合同%s.txt" % s in admin.text
    assert alerts(admin.post("Button6", Zhuti="改采购" + s, Zhuangtai="2", Jine="1200")) == ["提交成功！"]
    page = admin.open("/CGGL/CaiGou/CaiGouST.aspx?id=" + cg)
    assert "改采购" + s in page and "结束" in page and "1200" in page
    # the monitoring list (the menu's 采购单) shows admin's order with its supplier
    page = menu(admin, "/meun/Caigou.aspx", "采购单")
    page = admin.post("SearchData", Zhuti="改采购" + s)
    assert re.search(r">改采购%s</a></td><td>供%s</td>" % (s, env["s"]), page)
    assert "改采购" + s in admin.open("/CGGL/Jiankong/CaiGouST.aspx?id=" + cg)
    admin.open("/CGGL/CaiGou/CaiGouST.aspx?id=" + cg)
    assert alerts(admin.post("DelData")) == ["删除成功！"]
    admin.open("/CGGL/CaiGou/CaiGou.aspx")
    assert row_of(admin.post("SearchData", Zhuti="改采购" + s), "改采购" + s) is None


def test_detail_lines_added_from_the_order_and_the_list_shown_updated_deleted(admin, env):
    s, cg, cp = unique(), env["cg"], env["cp"]
    line = dict(CpId=cp, CpName="x", ShijianJh="2026-12-20", Danjia="10", Shuliang="5", Zongjia="50", Beizhu="L" + s)
    admin.open("/CGGL/CaiGou/CaiGouMx_add.aspx?id=" + cg)  # the order page's 新增交付计划
    assert alerts(admin.post("Button1", **line)) == ["提交成功！"]
    page = admin.open("/CGGL/CaiGou/CaiGouST.aspx?id=" + cg)
    assert re.search(r"<td>钢板%s</td><td>2026-12-20</td><td>10\.00</td><td>5\.00</td><td>50\.00</td><td>未交付</td>" % env["s"], page)
    menu(admin, "/meun/Caigou.aspx", "采购明细")
    admin.post("AddData")
    assert admin.url.endswith("/CGGL/CaiGouMx/CaiGouMx_add.aspx")
    assert alerts(admin.post("Button1", CgName="x", **line)) == ["请选择采购单和产品！"]
    assert alerts(admin.post("Button1", CgId=cg, CgName="x", **dict(line, Shuliang="7", Zongjia="70"))) == ["提交成功！"]
    admin.open("/CGGL/CaiGouMx/CaiGouMx.aspx")
    page = admin.post("SearchData", CgId=cg, CgName="x")
    assert "<td>7.00</td><td>70.00</td><td>未交付</td>" in page and "openjfxx_cg(" in page
    admin.post("ShowData", **{box(page, "<td>7.00</td>"): "on"})
    assert "/CaiGouMx_show.aspx?id=" in admin.url and "采购" + env["s"] in admin.text and "钢板" + env["s"] in admin.text
    admin.open("/CGGL/CaiGouMx/CaiGouMx.aspx")
    page = admin.post("SearchData", CgId=cg, CgName="x")
    admin.post("UpdateData", **{box(page, "<td>7.00</td>"): "on"})
    assert alerts(admin.post("Button1", Shuliang="8", Zongjia="80", JfJL="3")) == ["提交成功！"]
    admin.open("/CGGL/CaiGouMx/CaiGouMx.aspx")
    page = admin.post("SearchData", CgId=cg, CgName="x", JfJL="3")
    assert "<td>8.00</td><td>80.00</td><td>不提醒</td>" in page
    page = admin.post("DelData", **{box(page, "<td>8.00</td>"): "on"})
    assert row_of(page, "<td>8.00</td>") is None
    assert "钢板" + env["s"] in menu(admin, "/meun/Caigou.aspx", "采购明细")  # the list shows admin's lines


def test_deliveries_from_a_plan_and_from_the_list(admin, env):
    s, cg, cp = unique(), env["cg"], env["cp"]
    admin.open("/CGGL/CaiGou/CaiGouMx_add.aspx?id=" + cg)
    admin.post("Button1", CpId=cp, CpName="x", ShijianJh="2026-12-21", Danjia="1", Shuliang="3", Zongjia="3", Beizhu="P" + s)
    page = admin.open("/CGGL/CaiGouMx/CaiGouMx.aspx")
    page = admin.post("SearchData", CgId=cg, CgName="x", JfJL="1")
    mx = re.search(r"openjfxx_cg\((\d+)\)", row_of(page, "<td>3.00</td><td>3.00</td>")).group(1)
    admin.open("/CGGL/CaiGouJF/AddCaiGouMxJF.aspx?id=" + mx)  # the plan's 交付
    assert 'value="钢板%s"' % env["s"] in admin.text
    assert alerts(admin.post("Button1", Shuliang="3", Jieshouren="收" + s)) == ["提交成功！"]
    admin.open("/CGGL/CaiGouMx/CaiGouMx.aspx")
    assert "openjfxx_cg(%s)" % mx not in admin.post("SearchData", CgId=cg, CgName="x", JfJL="2")
    menu(admin, "/meun/Caigou.aspx", "采购交付")
    page = admin.post("SearchData", CgId=cg, CgName="x")
    assert re.search(r"<td>2026-12-21</td><td>3\.00</td><td>收%s</td>" % s, page)
    admin.open("/CGGL/CaiGouJF/CaiGouJF.aspx")
    admin.open("/CGGL/CaiGouJF/CaiGouJF_add.aspx")
    jf = dict(CgId=cg, CgIdName="x", CpId=cp, CpName="x", ShijianJh="2026-12-22", Shuliang="4", Jieshouren="再" + s)
    assert alerts(admin.post("Button1", **jf)) == ["提交成功！"]
    page = admin.open("/CGGL/CaiGouJF/CaiGouJF.aspx")
    page = admin.post("SearchData", CgId=cg, CgName="x")
    jfid = cell_id(page, "再" + s, "CaiGouJF_update.aspx")
    admin.open("/CGGL/CaiGouJF/CaiGouJF_update.aspx?id=" + jfid)
    assert alerts(admin.post("Button1", Shuliang="6")) == ["提交成功！"]
    page = admin.open("/CGGL/CaiGou/CaiGouST.aspx?id=" + cg)
    assert "<td>6.00</td><td>再%s</td>" % s in page
    assert "再" + s in admin.open("/CGGL/Jiankong/CaiGouJF_show.aspx?id=" + jfid)
    admin.open("/CGGL/CaiGou/CaiGouJF_show.aspx?id=" + jfid)
    assert alerts(admin.post("DelData")) == ["删除成功！"]
    assert "再" + s not in admin.open("/CGGL/CaiGou/CaiGouST.aspx?id=" + cg)


def test_payment_plan_paid_payment_invoiced_and_invoice_paid(admin, env):
    s, cg = unique(), env["cg"]
    menu(admin, "/meun/Caigou.aspx", "付款计划")
    admin.post("AddData")
    plan = dict(CgName="x", HuikuanRq="2026-12-25", Qici="2", Jine="3" + s[-3:], WbBeizhu="W" + s)
    assert alerts(admin.post("Button1", **plan)) == ["请选择采购单！"]
    assert alerts(admin.post("Button1", CgId=cg, **plan)) == ["提交成功！"]
    admin.open("/CGGL/FuKuanJH/FuKuanJH.aspx")
    page = admin.post("SearchData", CgId=cg, CgName="x", Huikuan="1")
    row = row_of(page, "<td>%s.00</td>" % plan["Jine"])
    assert "<td>2026-12-25</td><td>2</td>" in row and "<td>未付</td>" in row
    jh = re.search(r"openfkxx\((\d+)\)", row).group(1)
    admin.post("UpdateData", **{box(page, "<td>%s.00</td>" % plan["Jine"]): "on"})
    assert admin.url.endswith("/FuKuanJH_update.aspx?id=" + jh) and 'value="W%s"' % s in admin.text
    assert alerts(admin.post("Button1", Beizhu="改" + s)) == ["提交成功！"]
    assert "改" + s in admin.open("/CGGL/FuKuanJH/FuKuanJH_show.aspx?id=" + jh)

    # the plan's 付款: a payment; the plan is paid
    admin.open("/CGGL/FuKuanJL/AddFuKuanJL.aspx?id=" + jh)
    assert 'value="%s.00"' % plan["Jine"] in admin.text
    pay = dict(Fangshi=option(admin.text, "Fangshi"), Fenlei=option(admin.text, "Fenlei"), Beizhu="付" + s)
    assert alerts(admin.post("Button1", **pay)) == ["提交成功！"]
    admin.open("/CGGL/FuKuanJH/FuKuanJH.aspx")
    assert "<td>已付</td>" in row_of(admin.post("SearchData", CgId=cg, CgName="x"), "<td>%s.00</td>" % plan["Jine"])
    page = menu(admin, "/meun/Caigou.aspx", "付款记录")
    page = admin.post("SearchData", CgId=cg, CgName="x")
    row = row_of(page, "<td>%s.00</td>" % plan["Jine"])
    assert "<td>否</td>" in row
    jl = re.search(r"openfpxx\((\d+)\)", row).group(1)
    admin.post("UpdateData", **{box(page, "<td>%s.00</td>" % plan["Jine"]): "on"})
    assert admin.url.endswith("/FuKuanJL_update.aspx?id=" + jl)
    assert alerts(admin.post("Button1", WbBeizhu="USD" + s)) == ["提交成功！"]
    assert "USD" + s in admin.open("/CGGL/FuKuanJL/FuKuanJL_show.aspx?id=" + jl)

    # the payment's 开票: an invoice received; the payment is invoiced
    admin.open("/CGGL/Fapiao/AddFapiao.aspx?id=" + jl)
    assert alerts(admin.post("Button1", Neirong="票" + s, Leixing=option(admin.text, "Leixing"), Haoma="N" + s,
                             Riqi="2026-12-26", Huikuan="1", Beizhu="备注12")) == ["提交成功！"]
    admin.open("/CGGL/FuKuanJL/FuKuanJL.aspx")
    assert "<td>是</td>" in row_of(admin.post("SearchData", CgId=cg, CgName="x"), "<td>%s.00</td>" % plan["Jine"])
    page = menu(admin, "/meun/Caigou.aspx", "收票记录")
    page = admin.post("SearchData", Neirong="票" + s)
    fp = re.search(r"openhkxxfp\((\d+)\)", row_of(page, "票" + s)).group(1)
    admin.post("ShowData", **{box(page, "票" + s): "on"})
    assert admin.url.endswith("/Fapiao_show.aspx?id=" + fp) and "N" + s in admin.text
    assert "ShowKPJL(%s)" % fp in admin.open("/CGGL/CaiGou/CaiGouST.aspx?id=" + cg)
    page = admin.open("/CGGL/CaiGou/Fapiao_show.aspx?id=" + fp)  # the order page's invoice pop-up
    assert 'id="Huikuan">未付款<' in page and 'id="Beizhu">备注12<' in page

    # the invoice's 付款: one more payment; the invoice is paid
    admin.open("/CGGL/FuKuanJL/AddFuKuanJLKP.aspx?id=" + fp)
    assert alerts(admin.post("Button1", Fangshi=pay["Fangshi"], Fenlei=pay["Fenlei"], Beizhu="票付" + s)) == ["提交成功！"]
    admin.open("/CGGL/Fapiao/Fapiao.aspx")
    page = admin.post("SearchData", Neirong="票" + s)
    assert "<td>已付款</td>" in row_of(page, "票" + s) and "openhkxxfp" not in row_of(page, "票" + s)
    admin.post("UpdateData", **{box(page, "票" + s): "on"})
    assert alerts(admin.post("Button1", Neirong="改票" + s)) == ["提交成功！"]
    page = admin.open("/CGGL/CaiGou/CaiGouST.aspx?id=" + cg)
    assert "改票" + s in page and page.count("<td>%s.00</td>" % plan["Jine"]) == 4  # plan, 2 payments, invoice
    for lst, name in (("Fapiao/Fapiao.aspx", "改票" + s), ("FuKuanJH/FuKuanJH.aspx", "<td>%s.00</td>" % plan["Jine"])):
        admin.open("/CGGL/" + lst)
        page = admin.post("SearchData", CgId=cg, CgName="x")
        assert row_of(admin.post("DelData", **{box(page, name): "on"}), name) is None


def test_order_page_adds_plan_payment_invoice_and_receipt(admin, env):
    s, cg = unique(), env["cg"]
    page = admin.open("/CGGL/CaiGou/CaiGouST.aspx?id=" + cg)
    for fn in ("AddJFJH", "AddJFJL", "AddHKJH", "AddHKJL", "AddKPJL", "AddCKJL"):
        assert 'return %s("%s")' % (fn, cg) in html.unescape(page) and "function %s(" % fn in page
    admin.open("/CGGL/CaiGou/FuKuanJH_add.aspx?id=" + cg)
    assert alerts(admin.post("Button1", HuikuanRq="2026-12-27", Jine="11", WbBeizhu="计划" + s)) == ["提交成功！"]
    admin.open("/CGGL/CaiGou/FuKuanJL_add.aspx?id=" + cg)
    assert alerts(admin.post("Button1", HuikuanRq="2026-12-28", Jine="22", WbBeizhu="记录" + s,
                             Fangshi=option(admin.text, "Fangshi"), Fenlei=option(admin.text, "Fenlei"))) == ["提交成功！"]
    admin.open("/CGGL/CaiGou/KaiPiao_add.aspx?id=" + cg)
    assert alerts(admin.post("Button1", Neirong="收票" + s, Leixing=option(admin.text, "Leixing"), Jine="33", Riqi="2026-12-29")) == ["提交成功！"]
    admin.open("/CGGL/CaiGou/Ruku_add.aspx?id=" + cg)
    admin.post("Button1", Biaoti="入库" + s, CkId=option(admin.text, "CkId", "采购库" + env["s"]))
    assert "/CGGL/CaiGou/RuKuMx.aspx?id=" in admin.url and "入库" + s in admin.text
    rk = admin.url.split("id=")[1]
    admin.open("/CGGL/RuKu/RuKuMx_add.aspx?keyid=" + rk)
    assert alerts(admin.post("Button1", CpId=env["cp"], CpName="x", ShuLiang="9")) == ["提交成功！"]
    assert "<td>钢板%s</td><td>9.00</td>" % env["s"] in admin.open("/CGGL/CaiGou/RuKuMx.aspx?id=" + rk)
    page = admin.open("/CGGL/CaiGou/CaiGouST.aspx?id=" + cg)
    for text in ("<td>11.00</td><td>未付</td>", "<td>22.00</td><td>否</td>", "收票" + s, "<td>入库%s</td>" % s):
        assert text in page, text
    assert "<td>等待库管确认</td>" in row_of(page, "入库" + s)


def command(b, needle, name):
    """Clicks the LinkButton name (a grid command) in the row showing needle."""
    return b.postback(re.search(r"__doPostBack\('(GridView1\$ctl\d+\$%s)'" % name, html.unescape(row_of(b.text, needle))).group(1))


def test_purchase_receipt_added_with_lines_updated_and_deleted(admin, env):
    s, cg = unique(), env["cg"]
    menu(admin, "/meun/Caigou.aspx", "采购入库")
    admin.post("AddData")
    assert admin.url.endswith("/CGGL/RuKu/RuKu_add.aspx")
    ck = option(admin.text, "CkId", "采购库" + env["s"])
    assert alerts(admin.post("Button1", Biaoti="收货" + s, CgName="x", CkId=ck)) == ["请选择采购单和仓库！"]
    admin.post("Button1", Biaoti="收货" + s, CgId=cg, CgName="x", CkId=ck)
    assert "/CGGL/RuKu/Ruku_update.aspx?id=" in admin.url and 'value="采购%s"' % env["s"] in admin.text
    rk = admin.url.split("id=")[1]
    for qty in ("4", "5"):
        admin.open("/CGGL/RuKu/RuKuMx_add.aspx?keyid=" + rk)
        assert alerts(admin.post("Button1", CpId=env["cp"], CpName="x", ShuLiang=qty)) == ["提交成功！"]
    admin.open("/CGGL/RuKu/Ruku_update.aspx?id=" + rk)
    mx = re.search(r"RuKuMx_update\.aspx\?tmp=' \+ num \+ '&id=(\d+)", html.unescape(row_of(admin.text, "<td>4.00</td>"))).group(1)
    page = command(admin, "<td>5.00</td>", "ShanChu")
    assert row_of(page, "<td>5.00</td>") is None and row_of(page, "<td>4.00</td>")
    admin.open("/CGGL/RuKu/RuKuMx_update.aspx?id=" + mx)
    assert alerts(admin.post("Button1", ShuLiang="6")) == ["提交成功！"]
    admin.open("/CGGL/RuKu/Ruku_update.aspx?id=" + rk)
    assert alerts(admin.post("Button1", Beizhu="备" + s)) == ["提交成功！"]
    admin.open("/CGGL/RuKu/RuKu.aspx")
    row = row_of(admin.post("SearchData", Biaoti="收货" + s), "收货" + s)
    assert "<td>采购库%s</td>" % env["s"] in row and "<td>等待库管确认</td>" in row and "RuKu_update.aspx?id=" + rk in row
    page = admin.open("/CGGL/CaiGou/Ruku_show.aspx?id=" + rk)
    assert "备" + s in page and "<td>钢板%s</td><td>6.00</td>" % env["s"] in page
    menu(admin, "/meun/Caigou.aspx", "采购入库")
    admin.post("SearchData", Biaoti="收货" + s)
    assert row_of(command(admin, "收货" + s, "ShanChu"), "收货" + s) is None


def test_monitoring_lists_show_the_monitored_users_records(admin, env):
    s, cg = unique(), env["cg"]
    admin.open("/CGGL/CaiGou/CaiGouMx_add.aspx?id=" + cg)
    admin.post("Button1", CpId=env["cp"], CpName="x", ShijianJh="2026-12-30", Danjia="2", Shuliang="1", Zongjia="2" + s[-4:])
    admin.open("/CGGL/CaiGou/FuKuanJH_add.aspx?id=" + cg)
    admin.post("Button1", HuikuanRq="2026-12-31", Jine="3" + s[-4:])
    admin.open("/CGGL/CaiGou/FuKuanJL_add.aspx?id=" + cg)
    admin.post("Button1", HuikuanRq="2026-12-31", Jine="4" + s[-4:], Fangshi=option(admin.text, "Fangshi"), Fenlei=option(admin.text, "Fenlei"))
    for lst, money in (("CaiGouMx", "2"), ("FuKuanJH", "3"), ("FuKuanJL", "4")):
        admin.open("/CGGL/Jiankong/%s.aspx" % lst)
        page = admin.post("SearchData", CgId=cg, CgName="x", GysId=env["gys"], GysName="x")
        row = row_of(page, "<td>%s%s.00</td>" % (money, s[-4:]))
        assert "<td>供%s</td>" % env["s"] in row and "管理员" in row, lst
        link = re.search(r"openwin\('([^']*)', (\d+)\)", html.unescape(row))  # the record's read-only page
        admin.open(urllib.parse.urljoin(admin.url, link.group(1) + link.group(2)))
        assert "%s%s" % (money, s[-4:]) in admin.text and "采购" + env["s"] in admin.text, lst
    page = admin.open("/CGGL/Jiankong/CaiGou.aspx")
    page = admin.post("SearchData", GysId=env["gys"], GysName="x")
    assert "采购" + env["s"] in page and re.search(r'id="ALLHkjine">[\d,.]+<', page)
    page = admin.open("/CGGL/Jiankong/CaiGouST.aspx?id=" + cg)
    assert "<td>2%s.00</td>" % s[-4:] in page and "<td>3%s.00</td>" % s[-4:] in page and "<td>4%s.00</td>" % s[-4:] in page


def test_a_user_without_permissions_sees_no_buttons_and_no_other_users_order(admin, env):
    role, user = "无采购权限" + unique(), "cg" + unique()
    admin.open("/SystemManage/Respon_add.aspx")
    assert alerts(admin.post("Button1", Name=role)) == ["提交成功！"]
    admin.open("/SystemManage/username_Add.aspx")
    admin.post("Button1", Username=user, Password="pw", Realname="R" + user, JueseId=option(admin.text, "JueseId", role),
               BuMenId=option(admin.text, "BuMenId"), Zhiweiid=option(admin.text, "Zhiweiid"))
    assert alerts(admin.text) == ["提交成功！"]
    b = Browser()
    b.open("/Default.aspx")
    b.post("Button1", Username=user, Password="pw")
    for path in ("/GongyinShang/GongyinShang.aspx", "/GongyinShang/GongyinShangLxr.aspx", "/CGGL/CaiGouMx/CaiGouMx.aspx",
                 "/CGGL/FuKuanJH/FuKuanJH.aspx", "/CGGL/FuKuanJL/FuKuanJL.aspx", "/CGGL/Fapiao/Fapiao.aspx"):
        page = b.open(path)
        assert "GridView1" in page and 'name="AddData"' not in page and 'name="DelData"' not in page, path
    assert alerts(b.open("/CGGL/CaiGou/CaiGouST.aspx?id=" + env["cg"])) == ["未找到相关数据！"]
    assert alerts(b.open("/CGGL/Jiankong/CaiGouST.aspx?id=" + env["cg"])) == ["未找到相关数据！"]
    admin.open("/CGGL/CaiGou/CaiGouMx_add.aspx?id=" + env["cg"])
    admin.post("Button1", CpId=env["cp"], CpName="x", ShijianJh="2026-12-21", Danjia="1", Shuliang="3", Zongjia="3")
    mx = max(re.findall(r"ShowJFJH\((\d+)\)", admin.open("/CGGL/CaiGou/CaiGouST.aspx?id=" + env["cg"])), key=int)
    assert alerts(b.open("/CGGL/CaiGou/CaiGouMx_update.aspx?id=" + mx)) == ["使用者无权限！"]


def test_pages_refuse_a_visitor_without_session(browser):
    for path in ("/GongyinShang/GongyinShang.aspx", "/GongyinShang/GongyinShangLxr_add.aspx", "/CGGL/CaiGou/CaiGou.aspx",
                 "/CGGL/CaiGouMx/CaiGouMx_add.aspx", "/CGGL/FuKuanJH/FuKuanJH_add.aspx", "/CGGL/RuKu/RuKu_add.aspx"):
        assert alerts(browser.open(path)) == ["登陆超时！"], path
