# Inventory (库存管理): warehouses, opening stock, purchase receipts and sales issues executed by the
# store keeper, direct receipts/issues with their lines, stocktaking, transfers, losses, overflows,
# the stock query with its Excel export and the ledger (流水帐) pages.
import html
import re
import time

import pytest

from conftest import ADMIN, Browser, alerts
from test_system_log_sms import upload

MENU = "/meun/Kucun.aspx"


def unique():
    return str(int(time.time() * 1000))[-9:]


def login():
    b = Browser()
    b.open("/Default.aspx")
    b.post("Button1", Username=ADMIN[0], Password=ADMIN[1])
    return b


def menu_link(b, page):
    menu = b.open(MENU)
    return re.search(r'href="(/KCGL/%s)"' % re.escape(page), menu).group(1)


def option(text, label):
    """The value of the drop-down option showing label."""
    return re.search(r'<option value="(\d+)">%s</option>' % re.escape(label), text).group(1)


def last_page(b, needle):
    """Pages to the last page of the list when needle is not on the first (the newest rows are last)."""
    if needle not in b.text and 'id="btnLast"' in b.text:
        b.postback("btnLast")
    return b.text


def row_of(text, needle):
    """The grid row (its html) that shows needle."""
    for row in re.findall(r"<tr[^>]*>(.*?)</tr>", text, re.S):
        if needle in row:
            return row
    return None


def stock(b, ck, cp):
    """The stock of product cp in warehouse ck, from the stock query page (None when it has no record)."""
    b.open("/KCGL/Kucun/Kucun.aspx")
    b.post("SearchData", CkId=ck, CpId=cp, CpName="x")
    m = re.search(r'<td>(-?[\d.]+)</td>\s*$', row_of(b.text, "<td>%s</td>" % ck_name[ck]) or "")
    return m and float(m.group(1))


def set_stock(b, ck, cps, qty):
    """Opening stock: every product of cps gets qty in warehouse ck."""
    b.open("/KCGL/Chishihua/ChushiDr.aspx?id=" + ck)
    b.post("Button1", ChangpingId=",".join(cps), Changping="x", Shuliang=str(qty))
    assert alerts(b.text) == ["提交成功！"] and "Chushi.aspx" in b.text


def command(b, needle, name, **changes):
    """Clicks the LinkButton name (a grid command) in the row showing needle."""
    target = re.search(r"__doPostBack\('(GridView1\$ctl\d+\$%s)'" % name, html.unescape(row_of(b.text, needle))).group(1)
    return b.postback(target, **changes)


ck_name = {}


def add_warehouse(b, name):
    b.open(menu_link(b, "KuFang/KuFang.aspx"))
    b.post("AddData")
    assert b.url.endswith("/KCGL/KuFang/KuFang_add.aspx")
    b.post("Button1", Name=name, KcUsername=",admin,", KcRealname="管理员", DropShengfen=option(b.text, "北京"))
    assert alerts(b.text) == ["提交成功！"]
    ck = option(b.open("/KCGL/BaoShun/BaoShun.aspx"), name)
    ck_name[ck] = name
    return ck


@pytest.fixture(scope="module")
def env():
    """Two warehouses kept by admin and two products (a category of their own), made through the pages."""
    b, s = login(), unique()
    b.open("/SystemManage/ChangPinLx_add.aspx?typeid=0")
    b.post("Button1", Name="库存分类" + s)
    cid = re.search(r"ChangPinMain_list\.aspx\?typeid=(\d+)' ?target=nextrform >库存分类%s<" % s,
                    b.open("/SystemManage/ChangPinMain_left.aspx")).group(1)
    products = []
    for name in ("螺丝" + s, "螺母" + s):
        b.open("/SystemManage/ChangPinMain_list_add.aspx?typeid=" + cid)
        upload(b, "Button2", "uploadFile", "", b"", Mingcheng=name, Danwei="个")
        assert alerts(b.text) == ["提交成功！"]
        listing = b.open("/SystemManage/ChangPinMain_list.aspx?typeid=" + cid)
        products.append(re.search(r'ChangPinMain_list_show\.aspx\?id=(\d+)">%s<' % name, listing).group(1))
    return {"s": s, "ck1": add_warehouse(b, "一号库" + s), "ck2": add_warehouse(b, "二号库" + s),
            "cp1": products[0], "cp2": products[1], "cp1name": "螺丝" + s, "cp2name": "螺母" + s}


def test_warehouse_added_listed_updated_deleted(admin):
    s = unique()
    ck = add_warehouse(admin, "库房" + s)
    admin.open(menu_link(admin, "KuFang/KuFang.aspx"))
    last_page(admin, "库房" + s)
    box = re.search(r'name="(GridView1\$ctl\d+\$CheckSelect)"[^<]*(?:<[^>]*>\s*)*?</td><td>库房%s</td>' % s, admin.text)
    assert box and ">管理员<" in row_of(admin.text, "库房" + s)
    admin.post("UpdateData", **{box.group(1): "on"})
    assert admin.url.endswith("/KuFang_update.aspx?id=" + ck) and 'value="库房%s"' % s in admin.text
    assert re.search(r'<option selected="selected" value="\d+">北京</option>', admin.text)
    admin.post("Button1", Name="改库房" + s, DropShengfen=option(admin.text, "上海"))
    assert alerts(admin.text) == ["提交成功！"]
    admin.open("/KCGL/KuFang/KuFang_update.aspx?id=" + ck)
    assert alerts(admin.post("Button1", DropShengfen="")) == ["提交成功！"]
    admin.open("/KCGL/KuFang/KuFang.aspx")
    assert "改库房" + s in last_page(admin, "改库房" + s)
    count = int(re.search(r'id="CountsLabel">(\d+)<', admin.text).group(1))
    box = re.search(r'name="(GridView1\$ctl\d+\$CheckSelect)"[^<]*(?:<[^>]*>\s*)*?</td><td>改库房%s</td>' % s, admin.text)
    admin.post("DelData", **{box.group(1): "on"})
    assert "改库房" + s not in admin.text
    assert int(re.search(r'id="CountsLabel">(\d+)<', admin.text).group(1)) == count - 1


def test_opening_stock_imported_zeroed_and_exported(admin, env):
    admin.open(menu_link(admin, "Chishihua/Default.aspx"))
    assert "ChushiDr.aspx?id=%s'" % env["ck2"] in last_page(admin, "二号库" + env["s"])
    admin.open("/KCGL/Chishihua/ChushiDr.aspx?id=" + env["ck2"])
    assert ">二号库%s<" % env["s"] in admin.text
    set_stock(admin, env["ck2"], [env["cp1"], env["cp2"]], 30)
    assert stock(admin, env["ck2"], env["cp1"]) == 30 and stock(admin, env["ck2"], env["cp2"]) == 30
    admin.open("/KCGL/Chishihua/Chushi.aspx")
    last_page(admin, "二号库" + env["s"])
    assert "2种产品,共60.00件" in row_of(admin.text, "二号库" + env["s"])
    command(admin, "二号库" + env["s"], "QingLing")
    assert "2种产品,共0.00件" in row_of(admin.text, "二号库" + env["s"])
    assert stock(admin, env["ck2"], env["cp1"]) == 0

    set_stock(admin, env["ck1"], [env["cp1"]], 12.5)
    line = "一号库%s</td><td>%s</td><td>12.50</td>" % (env["s"], env["cp1name"])
    admin.open("/KCGL/Kucun/Kucun.aspx")      # the stock query (the menu links only its export, Kucun_down.aspx)
    admin.post("Button3", CkId=env["ck1"])
    assert admin.url.endswith("/Kucun_down.aspx?CkId=%s&CpId=0" % env["ck1"])
    assert line in admin.text and "二号库" + env["s"] not in admin.text


def test_loss_checked_added_updated_revoked_deleted(admin, env):
    ck, cp = env["ck1"], env["cp1"]
    set_stock(admin, ck, [cp], 50)
    admin.open(menu_link(admin, "BaoShun/BaoShun.aspx"))
    admin.post("AddData")
    assert admin.url.endswith("/KCGL/BaoShun/BaoShun_add.aspx")
    form = admin.text
    admin.post("Button1", CpId=env["cp2"], CpName="x", CkId=ck, Shuliang="1")
    assert alerts(admin.text) == ["报损仓库中未找到该产品！"]
    admin.text = form
    admin.post("Button1", CpId=cp, CpName=env["cp1name"], CkId=ck, Shuliang="60")
    assert alerts(admin.text) == ["产品：[%s]在仓库：[一号库%s]剩余库存量为：[50.00]小于报损量：[60]不能进行报损！" % (env["cp1name"], env["s"])]
    admin.post("Button1", Shuliang="8", Beizhu="破损")
    assert alerts(admin.text) == ["提交成功！"] and stock(admin, ck, cp) == 42

    admin.open("/KCGL/BaoShun/BaoShun.aspx")
    admin.post("SearchData", CkId=ck)
    row = row_of(admin.text, "<td>8.00</td>")
    assert env["cp1name"] in row and "正常" in row
    bid = re.search(r"BaoShun_update\.aspx\?id=(\d+)", row).group(1)
    admin.open("/KCGL/BaoShun/BaoShun_update.aspx?id=" + bid)
    assert 'value="8.00"' in admin.text
    admin.post("Button1", Shuliang="10")
    assert alerts(admin.text) == ["提交成功！"] and stock(admin, ck, cp) == 40
    page = admin.open("/KCGL/BaoShun/BaoShun_lsz.aspx?id=" + bid)
    assert "10.00" in page and "破损" in page and "正常" in page

    admin.open("/KCGL/BaoShun/BaoShun.aspx")
    admin.post("SearchData", CkId=ck)
    listing = admin.url, admin.text
    command(admin, "BaoShun_update.aspx?id=%s'" % bid, "CheXiao")
    assert stock(admin, ck, cp) == 50
    admin.url, admin.text = listing  # the revoke posted again
    command(admin, "BaoShun_update.aspx?id=%s'" % bid, "CheXiao")
    assert stock(admin, ck, cp) == 50
    assert "撤消" in admin.open("/KCGL/BaoShun/BaoShun_show.aspx?id=" + bid)
    admin.open("/KCGL/BaoShun/BaoShun.aspx")
    admin.post("SearchData", CkId=ck)
    command(admin, "BaoShun_show.aspx?id=%s'" % bid, "ShanChu")
    assert "BaoShun_show.aspx?id=%s'" % bid not in admin.text


def test_overflow_added_updated_revoked_deleted(admin, env):
    ck, cp = env["ck1"], env["cp1"]
    set_stock(admin, ck, [cp], 20)
    set_stock(admin, env["ck2"], [cp], 0)
    admin.open(menu_link(admin, "BaoYi/BaoYi.aspx"))
    admin.post("AddData")
    assert admin.url.endswith("/KCGL/BaoYi/BaoYi_add.aspx")
    admin.post("Button1", CpId=cp, CpName=env["cp1name"], CkId=ck, Shuliang="5")
    assert alerts(admin.text) == ["提交成功！"] and stock(admin, ck, cp) == 25

    admin.open("/KCGL/BaoYi/BaoYi.aspx")
    admin.post("SearchData", CkId=ck)
    yid = re.findall(r"BaoYi_update\.aspx\?id=(\d+)", admin.text)[-1]
    admin.open("/KCGL/BaoYi/BaoYi_update.aspx?id=" + yid)
    admin.post("Button1", Shuliang="40")  # more than the stock and the old overflow together
    assert alerts(admin.text) == ["提交成功！"] and stock(admin, ck, cp) == 60
    admin.open("/KCGL/BaoYi/BaoYi_update.aspx?id=" + yid)
    admin.post("Button1", Shuliang="7")
    assert alerts(admin.text) == ["提交成功！"] and stock(admin, ck, cp) == 27
    assert "7.00" in admin.open("/KCGL/BaoYi/BaoYi_lsz.aspx?id=" + yid)
    admin.open("/KCGL/BaoYi/BaoYi_update.aspx?id=" + yid)
    admin.post("Button1", CkId=env["ck2"])  # the overflow found in the other warehouse
    assert alerts(admin.text) == ["提交成功！"] and stock(admin, ck, cp) == 20 and stock(admin, env["ck2"], cp) == 7

    admin.open("/KCGL/BaoYi/BaoYi.aspx")
    admin.post("SearchData", CkId=env["ck2"])
    command(admin, "BaoYi_update.aspx?id=%s'" % yid, "CheXiao")
    assert stock(admin, ck, cp) == 20 and stock(admin, env["ck2"], cp) == 0
    admin.open("/KCGL/BaoYi/BaoYi.aspx")
    admin.post("ShowData", **{re.search(r'name="(GridView1\$ctl\d+\$CheckSelect)"', row_of(admin.text, "BaoYi_shhow.aspx?id=%s'" % yid)).group(1): "on"})
    assert admin.url.endswith("/BaoYi_shhow.aspx?id=" + yid) and "撤消" in admin.text
    admin.open("/KCGL/BaoYi/BaoYi.aspx")
    command(admin, "BaoYi_shhow.aspx?id=%s'" % yid, "ShanChu")
    assert "BaoYi_shhow.aspx?id=%s'" % yid not in admin.text


def test_transfer_confirmed_by_both_keepers_executed_and_revoked(admin, env):
    ck1, ck2, cp = env["ck1"], env["ck2"], env["cp1"]
    set_stock(admin, ck1, [cp], 40)
    set_stock(admin, ck2, [cp], 0)
    admin.open(menu_link(admin, "DiaoBo/DiaoBo.aspx"))
    admin.post("AddData")
    admin.post("Button1", CpId=cp, CpName=env["cp1name"], DcCkId=ck1, DrCkId=ck2, Shuliang="50")
    assert "小于调出量：[50]不能进行调拨！" in alerts(admin.text)[0]
    admin.post("Button1", Shuliang="15", Beizhu="补货")
    assert alerts(admin.text) == ["提交成功！"]

    admin.open("/KCGL/DiaoBo/DiaoBo.aspx")
    admin.post("SearchData", DcCkId=ck1, DrCkId=ck2)
    did = re.findall(r"DiaoBo_zhixing\.aspx\?id=(\d+)", admin.text)[-1]
    assert "未执行" in row_of(admin.text, "DiaoBo_zhixing.aspx?id=%s'" % did)
    admin.open("/KCGL/DiaoBo/DiaoBo_zhixing.aspx?id=" + did)
    assert "执行调拨(等待库管确认)" in admin.text
    admin.postback("LinkButton1")
    assert alerts(admin.text) == ["调出库管确认成功！"]
    admin.open("/KCGL/DiaoBo/DiaoBo_zhixing.aspx?id=" + did)
    admin.postback("LinkButton2")
    assert alerts(admin.text) == ["调入库管确认成功！"]
    admin.open("/KCGL/DiaoBo/DiaoBo_zhixing.aspx?id=" + did)
    assert "调出库管确认(已确认)" in admin.text and "调入库管确认(已确认)" in admin.text
    ready = admin.url, admin.text
    admin.postback("LinkButton3")
    assert alerts(admin.text) == ["执行调拨成功！"]
    assert stock(admin, ck1, cp) == 25 and stock(admin, ck2, cp) == 15
    admin.url, admin.text = ready  # the execution posted again
    assert alerts(admin.postback("LinkButton3")) == ["该调拨已执行！"]
    assert stock(admin, ck1, cp) == 25 and stock(admin, ck2, cp) == 15
    page = admin.open("/KCGL/DiaoBo/DiaoBo_lsz.aspx?id=" + did)
    assert "已执行" in page and "补货" in page and "一号库" + env["s"] in page

    admin.open("/KCGL/DiaoBo/DiaoBo.aspx")
    admin.post("SearchData", DcCkId=ck1, DrCkId=ck2)
    listing = admin.url, admin.text
    command(admin, "DiaoBo_show.aspx?id=%s'" % did, "CheXiao")
    assert "已撤消" in row_of(admin.text, "DiaoBo_show.aspx?id=%s'" % did)
    assert stock(admin, ck1, cp) == 40 and stock(admin, ck2, cp) == 0
    admin.url, admin.text = listing
    command(admin, "DiaoBo_show.aspx?id=%s'" % did, "CheXiao")
    assert stock(admin, ck1, cp) == 40 and stock(admin, ck2, cp) == 0


def test_stocktaking_with_lines_executed_and_revoked(admin, env):
    ck, s = env["ck1"], unique()
    set_stock(admin, ck, [env["cp1"]], 30)
    admin.open(menu_link(admin, "Pandian/Pandian.aspx"))
    admin.post("AddData")
    admin.post("Button1", Biaoti="盘点" + s, CkId=ck)
    assert "/KCGL/Pandian/PandianMx.aspx?id=" in admin.url and "盘点" + s in admin.text
    pid = admin.url.rsplit("=", 1)[1]
    assert "PandianMx_add.aspx?keyid=%s" % pid in admin.text
    for cp, shiji in ((env["cp1"], "27"), (env["cp2"], "4")):
        admin.open("/KCGL/Pandian/PandianMx_add.aspx?keyid=" + pid)
        admin.post("Button1", CpId=cp, CpName="x", Shiji=shiji)
        assert alerts(admin.text) == ["提交成功！"]
    admin.open("/KCGL/Pandian/PandianMx.aspx?id=" + pid)
    assert "<td>30.00</td><td>27.00</td><td>-3.00</td>" in row_of(admin.text, env["cp1name"])
    mx = re.search(r"PandianMx_update\.aspx\?id=(\d+)", row_of(admin.text, env["cp2name"])).group(1)
    admin.open("/KCGL/Pandian/PandianMx_update.aspx?id=" + mx)
    admin.post("Button1", Shiji="5")
    assert alerts(admin.text) == ["提交成功！"]

    admin.open("/KCGL/Pandian/Pandian.aspx")
    admin.post("SearchData", Biaoti="盘点" + s)
    assert "Pandian_zhixing.aspx?id=%s'" % pid in admin.text and "正在盘点" in admin.text
    admin.open("/KCGL/Pandian/Pandian_zhixing.aspx?id=" + pid)
    admin.post("Button1")
    assert alerts(admin.text) == ["执行盘点成功！"]
    assert stock(admin, ck, env["cp1"]) == 27 and stock(admin, ck, env["cp2"]) == 5
    page = admin.open("/KCGL/Pandian/Pandian_lsz.aspx?id=" + pid)
    assert "盘点结束" in page and "<td>0.00</td><td>5.00</td><td>5.00</td>" in page

    admin.open("/KCGL/Pandian/Pandian.aspx")
    admin.post("SearchData", Biaoti="盘点" + s)
    command(admin, "<td>盘点%s</td>" % s, "CheXiao")
    assert "撤消盘点" in row_of(admin.text, "<td>盘点%s</td>" % s)
    assert stock(admin, ck, env["cp1"]) == 30 and stock(admin, ck, env["cp2"]) == 0


def add_direct(b, kind, title, ck, leixing):
    """A direct receipt/issue (kind RuKu or ChuKu) saved and sent on to its lines page; returns its id."""
    b.open("/KCGL/%sZhiJie/%sZhiJie.aspx" % (kind, kind))
    b.post("AddData")
    assert b.url.endswith("/%sZhiJie_add.aspx" % kind)
    b.post("Button1", Biaoti=title, Leixing=option(b.text, leixing), CkId=ck)
    assert "/%sZhiJieMx.aspx?id=" % kind in b.url and title in b.text
    return b.url.rsplit("=", 1)[1]


def add_line(b, kind, doc, cp, qty):
    b.open("/KCGL/%sZhiJie/%sZhiJieMx_add.aspx?keyid=%s" % (kind, kind, doc))
    b.post("Button1", CpId=cp, CpName="x", ShuLiang=str(qty))
    assert alerts(b.text) == ["提交成功！"] and "window.opener.location.href" in b.text


def direct_command(b, kind, title, name):
    b.open("/KCGL/%sZhiJie/%sZhiJie.aspx" % (kind, kind))
    b.post("SearchData", Biaoti=title)
    return command(b, ">%s</a>" % title, name)


def test_direct_receipt_with_lines_updated_executed_revoked_deleted(admin, env):
    ck, s = env["ck1"], unique()
    set_stock(admin, ck, [env["cp1"]], 10)
    set_stock(admin, ck, [env["cp2"]], 0)
    doc = add_direct(admin, "RuKu", "入库" + s, ck, "退货入库")
    assert "RuKuZhiJieMx_add.aspx?keyid=" + doc in admin.text
    add_line(admin, "RuKu", doc, env["cp1"], 5)
    add_line(admin, "RuKu", doc, env["cp2"], 3)
    page = html.unescape(admin.open("/KCGL/RuKuZhiJie/RuKuZhiJieMx.aspx?id=" + doc))
    line = re.search(r"RuKuZhiJieMx_update\.aspx\?tmp=' \+ num \+ '&id=(\d+)", row_of(page, env["cp2name"])).group(1)
    admin.open("/KCGL/RuKuZhiJie/RuKuZhiJieMx_update.aspx?id=" + line)
    admin.post("Button1", ShuLiang="4")
    assert alerts(admin.text) == ["提交成功！"]
    admin.open("/KCGL/RuKuZhiJie/RuKuZhiJie_update.aspx?id=" + doc)
    assert "<td>%s</td><td>4.00</td>" % env["cp2name"] in admin.text
    admin.post("Button1", Biaoti="改入库" + s)
    assert alerts(admin.text) == ["提交成功！"]

    direct_command(admin, "RuKu", "改入库" + s, "ZhiXing")
    assert alerts(admin.text) == ["执行成功！"] and "已执行" in row_of(admin.text, ">改入库%s</a>" % s)
    assert stock(admin, ck, env["cp1"]) == 15 and stock(admin, ck, env["cp2"]) == 4
    page = admin.open("/KCGL/RuKuZhiJie/RuKuZhiJie_lsz.aspx?id=" + doc)
    assert "已执行" in page and "退货入库" in page and "<td>%s</td><td>5.00</td>" % env["cp1name"] in page
    direct_command(admin, "RuKu", "改入库" + s, "CheXiao")
    assert "已撤消" in row_of(admin.text, ">改入库%s</a>" % s)
    assert stock(admin, ck, env["cp1"]) == 10 and stock(admin, ck, env["cp2"]) == 0
    direct_command(admin, "RuKu", "改入库" + s, "ShanChu")
    assert ">改入库%s</a>" % s not in admin.text


def test_direct_issue_needs_the_stock(admin, env):
    ck, s = env["ck1"], unique()
    set_stock(admin, ck, [env["cp1"]], 6)
    doc = add_direct(admin, "ChuKu", "出库" + s, ck, "领用出库")
    add_line(admin, "ChuKu", doc, env["cp1"], 8)
    direct_command(admin, "ChuKu", "出库" + s, "ZhiXing")
    assert alerts(admin.text) == ["产品：[%s]剩余库存量为：[6.00]小于出库量：[8.00]不能出库！" % env["cp1name"]]
    assert "执行中" in row_of(admin.text, ">出库%s</a>" % s) and stock(admin, ck, env["cp1"]) == 6

    page = html.unescape(admin.open("/KCGL/ChuKuZhiJie/ChuKuZhiJieMx.aspx?id=" + doc))
    line = re.search(r"&id=(\d+)'", row_of(page, env["cp1name"])).group(1)
    admin.open("/KCGL/ChuKuZhiJie/ChuKuZhiJieMx_update.aspx?id=" + line)
    admin.post("Button1", ShuLiang="4")
    direct_command(admin, "ChuKu", "出库" + s, "ZhiXing")
    assert alerts(admin.text) == ["执行成功！"] and stock(admin, ck, env["cp1"]) == 2
    assert "已执行" in admin.open("/KCGL/ChuKuZhiJie/ChuKuZhiJie_show.aspx?id=" + doc)
    direct_command(admin, "ChuKu", "出库" + s, "CheXiao")
    assert stock(admin, ck, env["cp1"]) == 6


def test_user_without_inventory_permissions_sees_no_actions(admin):
    s = unique()
    admin.open("/SystemManage/Respon.aspx")
    admin.post("AddData")
    admin.post("Button1", Name="无库存权限" + s, remark="")
    assert alerts(admin.text) == ["提交成功！"]
    admin.open("/SystemManage/username_Add.aspx")
    admin.post("Button1", Username="kc" + s, Password="pw", Realname="库" + s, BuMenId="1", Zhiweiid="1",
               JueseId=option(admin.text, "无库存权限" + s), Email="a@b.c", ShouJi="13800000000")
    assert alerts(admin.text) == ["提交成功！"]

    user = Browser()
    user.open("/Default.aspx")
    user.post("Button1", Username="kc" + s, Password="pw")
    assert "/KCGL/" not in user.open(MENU)
    page = user.open("/KCGL/KuFang/KuFang.aspx")
    assert not re.search(r'name="(AddData|UpdateData|DelData)"', page)
    page = user.open("/KCGL/BaoShun/BaoShun.aspx")
    assert 'name="AddData"' not in page and 'id="GridView1"' not in page
    assert 'id="GridView1"' not in user.open("/KCGL/Chishihua/Default.aspx")
    assert "登陆超时" in Browser().open("/KCGL/Pandian/Pandian.aspx")


def test_purchase_receipt_executed_by_the_keeper_and_revoked(admin, env):
    from test_purchasing import add_order, add_supplier
    ck, s = env["ck1"], unique()
    set_stock(admin, ck, [env["cp1"]], 10)
    order = add_order(admin, s, add_supplier(admin, "供" + s))
    admin.open("/CGGL/CaiGou/Ruku_add.aspx?id=" + order)
    admin.post("Button1", Biaoti="到货" + s, CkId=ck)
    rid = admin.url.rsplit("=", 1)[1]
    admin.open("/CGGL/RuKu/RuKuMx_add.aspx?keyid=" + rid)
    admin.post("Button1", CpId=env["cp1"], CpName="x", ShuLiang="6")
    assert alerts(admin.text) == ["提交成功！"]

    admin.open("/KCGL/RuKu/RuKu.aspx?Zhuangtai=1")
    admin.post("SearchData", Biaoti="到货" + s)
    assert "采购" + s in row_of(admin.text, ">到货%s</a>" % s)
    admin.open("/KCGL/RuKu/RuKu_zhixing.aspx?id=%s&Zhuangtai=1" % rid)
    assert "<td>%s</td><td>6.00</td>" % env["cp1name"] in admin.text
    admin.post("Button1")
    assert alerts(admin.text) == ["提交成功！"] and "RuKu.aspx?Zhuangtai=1" in admin.text
    assert stock(admin, ck, env["cp1"]) == 16
    assert "已入库" in admin.open("/KCGL/RuKu/RuKu_lsz.aspx?id=" + rid)

    admin.open("/KCGL/RuKu/RuKu.aspx?Zhuangtai=2")
    admin.post("SearchData", Biaoti="到货" + s)
    listing = admin.url, admin.text
    command(admin, ">到货%s</a>" % s, "CheXiao")
    assert ">到货%s</a>" % s not in admin.text and stock(admin, ck, env["cp1"]) == 10
    admin.url, admin.text = listing
    command(admin, ">到货%s</a>" % s, "CheXiao")
    assert stock(admin, ck, env["cp1"]) == 10
    assert "已撤消" in admin.open("/KCGL/RuKu/RuKu_show.aspx?id=" + rid)


def test_sales_issue_executed_by_the_keeper_only_with_the_stock(admin, env):
    from test_contracts import add_contract
    ck, s = env["ck1"], unique()
    set_stock(admin, ck, [env["cp1"]], 5)
    admin.open("/Customer/Customer_add.aspx")
    admin.post("Button1", Name="客户" + s, ZhuJiJc="客户" + s,
               HangYe=re.search(r'<select name="HangYe".*?<option[^>]*value="(\d+)"', admin.text, re.S).group(1))
    kh = option(admin.open("/HTDD/HeTong/MyHeTong_add.aspx"), "客户" + s)
    ht = add_contract(admin, {"kh": kh, "ck": ck}, "合同" + s)
    admin.open("/HTDD/Chuku/Chuku_add.aspx")
    admin.post("Button1", Biaoti="发货" + s, HtDd=ht, HtDdName="x", CkId=ck)
    cid = admin.url.rsplit("=", 1)[1]
    admin.open("/HTDD/Chuku/ChuKuMx_add.aspx?keyid=%s&CkId=%s" % (cid, ck))
    admin.post("Button1", CpId=env["cp1"], CpName="x", ShuLiang="8")

    admin.open(menu_link(admin, "ChuKu/ChuKu.aspx"))
    admin.post("SearchData", Biaoti="发货" + s)
    row = row_of(admin.text, ">发货%s</a>" % s)
    assert "合同" + s in row and "客户" + s in row and "等待库管确认" in row
    admin.open("/KCGL/ChuKu/ChuKu_zhixing.aspx?id=%s&Zhuangtai=" % cid)
    assert re.search(r"<td>8.00</td><td><span[^>]*>5.00</span></td><td><span[^>]*>-3.00</span>", admin.text)
    admin.post("Button1")
    assert alerts(admin.text) == ["出库明细中存在小于仓库库存的产品，提交失败！"] and stock(admin, ck, env["cp1"]) == 5

    set_stock(admin, ck, [env["cp1"]], 20)
    admin.open("/KCGL/ChuKu/ChuKu_zhixing.aspx?id=%s&Zhuangtai=" % cid)
    ready = admin.url, admin.text
    admin.post("Button1")
    assert alerts(admin.text) == ["提交成功！"] and "ChuKu.aspx?Zhuangtai=" in admin.text
    assert stock(admin, ck, env["cp1"]) == 12
    admin.url, admin.text = ready
    assert alerts(admin.post("Button1")) == ["提交失败！"] and stock(admin, ck, env["cp1"]) == 12
    assert "已出库" in admin.open("/KCGL/ChuKu/ChuKu_lsz.aspx?id=" + cid)
    assert "已出库" in admin.open("/KCGL/ChuKu/ChuKu_show.aspx?id=" + cid)
