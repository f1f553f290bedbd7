# Contracts and orders (合同订单): contracts with their lines (合同明细), deliveries (交付记录), payment plans
# (回款计划), payments received (回款记录), invoices (开票记录), sales delivery notes (出库单) and the monitoring
# pages (合同监控), worked through the pages as a user works them.
import re
import time

import pytest

from conftest import ADMIN, BASE, Browser, alerts
from test_customer import add_user
from test_system_log_sms import upload

MENU = "/meun/Hetong.aspx"


def unique():
    return str(int(time.time() * 1000000))[-10:]


def login(username=ADMIN[0], password=ADMIN[1]):
    b = Browser()
    b.open("/Default.aspx")
    b.post("Button1", Username=username, Password=password)
    return b


def from_menu(b, page):
    """Opens page through its link in the module's menu."""
    return b.open(re.search(r'href="(/HTDD/%s)"' % re.escape(page), b.open(MENU)).group(1))


def option(text, select, label=None):
    """The value of the option showing label (or the first real option) of the drop-down select."""
    body = re.search(r'<select name="%s"[^>]*>(.*?)</select>' % re.escape(select), text, re.S).group(1)
    if label is None:
        return re.search(r'<option[^>]*value="(\d+)"', body).group(1)
    return re.search(r'<option[^>]*value="(\d+)">%s</option>' % re.escape(label), body).group(1)


def row_of(text, needle):
    """The grid row (its html) that shows needle as a cell's or a link's text."""
    for row in re.findall(r"<tr[^>]*>(.*?)</tr>", text, re.S):
        if ">%s<" % needle in row:
            return row
    raise AssertionError("no row showing " + needle)


def tick(text, needle):
    """The posted name of the row checkbox in the grid row that shows needle."""
    return {re.search(r'name="(GridView1\$ctl\d+\$CheckSelect)"', row_of(text, needle)).group(1): "on"}


@pytest.fixture(scope="module")
def env():
    """A customer, a warehouse kept by admin and a product with opening stock there, made through the pages."""
    b, s = login(), unique()
    b.open("/Customer/Customer_add.aspx")
    b.post("Button1", Name="客户" + s, ZhuJiJc="客户" + s, HangYe=option(b.text, "HangYe"))
    assert alerts(b.text) == ["提交成功！"]
    kh = option(b.open("/HTDD/HeTong/MyHeTong_add.aspx"), "KhId", "客户" + s)

    b.open("/KCGL/KuFang/KuFang_add.aspx")
    b.post("Button1", Name="销售库" + s, KcUsername=",admin,", KcRealname="管理员")
    assert alerts(b.text) == ["提交成功！"]
    ck = option(b.open("/HTDD/HeTong/MyHeTong_add.aspx"), "DropDidian", "销售库" + s)

    b.open("/SystemManage/ChangPinLx_add.aspx?typeid=0")
    b.post("Button1", Name="销售分类" + s)
    cid = re.search(r"ChangPinMain_list\.aspx\?typeid=(\d+)' ?target=nextrform >销售分类%s<" % s,
                    b.open("/SystemManage/ChangPinMain_left.aspx")).group(1)
    b.open("/SystemManage/ChangPinMain_list_add.aspx?typeid=" + cid)
    upload(b, "Button2", "uploadFile", "", b"", Mingcheng="水杯" + s, Danwei="个")
    assert alerts(b.text) == ["提交成功！"]
    cp = re.search(r'ChangPinMain_list_show\.aspx\?id=(\d+)">水杯%s<' % s,
                   b.open("/SystemManage/ChangPinMain_list.aspx?typeid=" + cid)).group(1)
    b.open("/KCGL/Chishihua/ChushiDr.aspx?id=" + ck)
    b.post("Button1", ChangpingId=cp, Changping="x", Shuliang="100")
    assert alerts(b.text) == ["提交成功！"]
    return {"s": s, "kh": kh, "ck": ck, "cp": cp, "cpname": "水杯" + s}


def add_contract(b, env, zhuti, **more):
    """Adds a contract from the contract list; returns its id."""
    from_menu(b, "HeTong/HeTong.aspx")
    b.post("AddData")
    assert b.url.endswith("/HTDD/HeTong/MyHeTong_add.aspx")
    fields = dict(KhId=env["kh"], Zhuti=zhuti, Hetonghao="3", Zengpings="1", Jine="1200", DropDidian=env["ck"],
                  Fangshi=option(b.text, "Fangshi", "现金"), Fenlei=option(b.text, "Fenlei", "销售合同"),
                  KaishiRi="2024-01-01", JieshuRi="2099-12-31", QyShijian="2024-01-02", QianYueKH="张三")
    fields.update(more)
    b.post("Button6", **fields)
    assert alerts(b.text) == ["提交成功！"]
    b.open("/HTDD/HeTong/HeTong.aspx")
    b.post("SearchData", Zhuti=zhuti)
    return re.search(r'HeTong_show\.aspx\?id=(\d+)"[^>]*>%s<' % zhuti, b.text).group(1)


def test_contract_added_from_the_list_is_listed_and_shown(admin, env):
    zhuti = "合同" + unique()
    ht = add_contract(admin, env, zhuti)
    row = row_of(admin.text, zhuti)
    assert "<td>1200.00</td>" in row and "<td>销售合同</td>" in row and "销售库" + env["s"] in row and "执行中" in row
    assert re.search(r'id="AllMoney">1,200\.00<', admin.text) and re.search(r'id="Gouzong">3<', admin.text)
    page = admin.open("/PublicPage/HeTong_show.aspx?id=" + ht)
    assert zhuti in page and "现金" in page and "2099/12/31" in page and "销售 " + zhuti in page  # its delivery note
    assert 'name="UpdateData"' in page and "AddJFJH(" in page


def test_contract_from_the_customer_page_needs_a_warehouse(admin, env):
    zhuti = "客户合同" + unique()
    admin.open("/PublicPage/HeTong_add.aspx?id=" + env["kh"])
    assert "客户" + env["s"] in admin.text
    form = admin.text
    admin.post("Button6", Zhuti=zhuti, Hetonghao="1", Jine="50", Fenlei=option(form, "Fenlei"), Fangshi=option(form, "Fangshi"))
    assert alerts(admin.text) == ["请选择地址！"]
    admin.text = form
    admin.post("Button6", Zhuti=zhuti, Hetonghao="1", Jine="50", Fenlei=option(form, "Fenlei"), Fangshi=option(form, "Fangshi"),
               DropDidian=env["ck"], JieshuRi="2030-06-30")
    assert alerts(admin.text) == ["提交成功！"]
    admin.open("/HTDD/HeTong/HeTong.aspx")
    ht = re.search(r"HeTong_show\.aspx\?id=(\d+)", admin.post("SearchData", KhId=env["kh"], Zhuti=zhuti)).group(1)
    assert "2030/6/30" in admin.open("/PublicPage/HeTong_show.aspx?id=" + ht)  # the end date typed, not today


def test_contract_updated_from_the_list_and_from_its_page(admin, env):
    zhuti = "改合同" + unique()
    ht = add_contract(admin, env, zhuti)
    admin.post("UpdateData", **tick(admin.text, zhuti))
    assert admin.url.endswith("/MyHeTong_update.aspx?id=" + ht) and 'value="%s"' % zhuti in admin.text
    admin.post("Button6", Jine="990", Zhuangtai="2")
    assert alerts(admin.text) == ["提交成功！"]
    admin.open("/HTDD/HeTong/HeTong.aspx")
    row = row_of(admin.post("SearchData", Zhuti=zhuti), zhuti)
    assert "<td>990.00</td>" in row and "结束" in row

    admin.open("/PublicPage/HeTong_show.aspx?id=" + ht)
    admin.post("UpdateData")
    assert admin.url.endswith("/PublicPage/HeTong_update.aspx?id=" + ht)
    admin.post("Button6", TextZp="7", Zhuangtai="3")
    assert alerts(admin.text) == ["提交成功！"]
    page = admin.open("/PublicPage/HeTong_show.aspx?id=" + ht)
    assert re.search(r'id="Zengpin">7\.00<', page) and "意外终止" in page


def test_contract_deleted_from_the_list(admin, env):
    zhuti = "删合同" + unique()
    add_contract(admin, env, zhuti)
    admin.post("DelData")  # nothing ticked: nothing deleted
    assert ">%s<" % zhuti in admin.text
    admin.post("DelData", **tick(admin.text, zhuti))
    assert ">%s<" % zhuti not in admin.text and "没有数据" in admin.text


@pytest.fixture(scope="module")
def contract(env):
    b, zhuti = login(), "明细合同" + unique()
    return {"id": add_contract(b, env, zhuti), "zhuti": zhuti}


def test_contract_line_added_shown_updated_delivered_and_deleted(admin, env, contract):
    from_menu(admin, "HeTongMX/HeTongMX.aspx")
    admin.post("AddData")
    assert admin.url.endswith("/HTDD/HeTongMX/HeTongMX_add.aspx")
    admin.post("Button1", HtDd=contract["id"], HtDdName=contract["zhuti"], CpId=env["cp"], CpName=env["cpname"],
               ShijianJh="2024-03-01", Danjia="10", Shuliang="5", Zhekou="1", Zongjia="50", Beizhu="首批")
    assert alerts(admin.text) == ["提交成功！"]
    admin.open("/HTDD/HeTongMX/HeTongMX.aspx")
    admin.post("SearchData", HtDd=contract["id"], HtDdName="x")
    row = row_of(admin.text, env["cpname"])
    assert "<td>50.00</td>" in row and "未交付" in row and "openjfxx(" in row
    mx = re.search(r"openjfxx\((\d+)\)", row).group(1)
    admin.post("ShowData", **tick(admin.text, env["cpname"]))
    assert admin.url.endswith("/HeTongMX_show.aspx?id=" + mx) and "首批" in admin.text and contract["zhuti"] in admin.text

    admin.open("/HTDD/HeTongMX/HeTongMX.aspx")
    admin.post("SearchData", HtDd=contract["id"], HtDdName="x")
    admin.post("UpdateData", **tick(admin.text, env["cpname"]))
    assert 'value="5.00"' in admin.text
    admin.post("Button1", Shuliang="6", Zongjia="60")
    assert alerts(admin.text) == ["提交成功！"]

    # 交付: the line's delivery becomes a delivery record and the line is marked delivered
    admin.open("/HTDD/HeTongJF/AddDingDanMxJF.aspx?id=" + mx)
    assert 'value="6.00"' in admin.text and env["cpname"] in admin.text
    admin.post("Button1", Jieshouren="李四")
    assert alerts(admin.text) == ["提交成功！"]
    admin.open("/HTDD/HeTongMX/HeTongMX.aspx")
    row = row_of(admin.post("SearchData", HtDd=contract["id"], HtDdName="x"), env["cpname"])
    assert "已交付" in row and "<td>60.00</td>" in row and "openjfxx(" not in row
    page = admin.open("/PublicPage/HeTong_show.aspx?id=" + contract["id"])
    assert "<td>李四</td>" in page and "ShowJFJL(" in page

    admin.open("/HTDD/HeTongMX/HeTongMX.aspx")
    admin.post("SearchData", HtDd=contract["id"], HtDdName="x")
    admin.post("DelData", **tick(admin.text, env["cpname"]))
    assert ">%s<" % env["cpname"] not in admin.text


def search(b, page, contract, **more):
    b.open("/HTDD/" + page)
    return b.post("SearchData", HtDd=contract["id"], HtDdName="x", **more)


def test_delivery_record_added_shown_updated_and_deleted(admin, env, contract):
    from_menu(admin, "HeTongJF/HeTongJF.aspx")
    admin.post("AddData")
    admin.post("Button1", HtDd=contract["id"], HtDdName="x", CpId=env["cp"], CpName="x", ShijianJh="2024-04-01",
               Shuliang="2", Jieshouren="王五")
    assert alerts(admin.text) == ["提交成功！"]
    row = row_of(search(admin, "HeTongJF/HeTongJF.aspx", contract), "王五")
    assert env["cpname"] in row and "<td>2.00</td>" in row
    admin.post("ShowData", **tick(admin.text, "王五"))
    assert "/HeTongJF_show.aspx?id=" in admin.url and "2024/4/1" in admin.text
    search(admin, "HeTongJF/HeTongJF.aspx", contract)
    admin.post("UpdateData", **tick(admin.text, "王五"))
    admin.post("Button1", Jieshouren="赵六")
    assert alerts(admin.text) == ["提交成功！"]
    search(admin, "HeTongJF/HeTongJF.aspx", contract)
    admin.post("DelData", **tick(admin.text, "赵六"))
    assert ">赵六<" not in admin.text


def test_payment_plan_added_updated_paid_and_deleted(admin, env, contract):
    from_menu(admin, "HuiKuanJH/HuiKuanJH.aspx")
    admin.post("AddData")
    admin.post("Button1", HtDd=contract["id"], HtDdName="x", HuikuanRq="2024-05-01", Qici="第2期", Jine="300", WbBeizhu="预付")
    assert alerts(admin.text) == ["提交成功！"]
    search(admin, "HuiKuanJH/HuiKuanJH.aspx", contract)
    assert re.search(r'id="AllMoney">300(\.00)?<', admin.text) and "未回款" in row_of(admin.text, "第2期")
    admin.post("UpdateData", **tick(admin.text, "第2期"))
    assert "/HuiKuanJH_update.aspx?id=" in admin.url and 'selected="selected" value="第2期"' in admin.text
    admin.post("Button1", Jine="350")
    assert alerts(admin.text) == ["提交成功！"]
    search(admin, "HuiKuanJH/HuiKuanJH.aspx", contract)
    admin.post("ShowData", **tick(admin.text, "第2期"))
    assert "/HuiKuanJH_show.aspx?id=" in admin.url and "350.00" in admin.text and "预付" in admin.text

    # 回款: paying the plan records the payment and marks the plan paid
    row = row_of(search(admin, "HuiKuanJH/HuiKuanJH.aspx", contract), "第2期")
    jh = re.search(r"openhkxx\((\d+)\)", row).group(1)
    admin.open("/HTDD/HuiKuanJL/AddHuiKuanJL.aspx?id=" + jh)
    assert 'value="350.00"' in admin.text and contract["zhuti"] in admin.text
    admin.post("Button1", Fangshi=option(admin.text, "Fangshi", "银行转账"), Fenlei=option(admin.text, "Fenlei", "预付款"))
    assert alerts(admin.text) == ["提交成功！"]
    row = row_of(search(admin, "HuiKuanJH/HuiKuanJH.aspx", contract), "第2期")
    assert "已回款" in row and "openhkxx(" not in row
    assert "<td>350.00</td>" in row_of(search(admin, "HuiKuanJL/HuiKuanJL.aspx", contract), "第2期")
    search(admin, "HuiKuanJH/HuiKuanJH.aspx", contract)
    admin.post("DelData", **tick(admin.text, "第2期"))
    assert ">第2期<" not in admin.text


def test_payment_received_updated_invoiced_and_deleted(admin, env, contract):
    from_menu(admin, "HuiKuanJL/HuiKuanJL.aspx")
    admin.post("AddData")
    admin.post("Button1", HtDd=contract["id"], HtDdName="x", HuikuanRq="2024-06-01", Qici="第3期", Jine="400",
               Fangshi=option(admin.text, "Fangshi", "现金"), Fenlei=option(admin.text, "Fenlei", "尾款"))
    assert alerts(admin.text) == ["提交成功！"]
    search(admin, "HuiKuanJL/HuiKuanJL.aspx", contract)
    admin.post("UpdateData", **tick(admin.text, "第3期"))
    admin.post("Button1", Jine="450")
    assert alerts(admin.text) == ["提交成功！"]
    search(admin, "HuiKuanJL/HuiKuanJL.aspx", contract)
    admin.post("ShowData", **tick(admin.text, "第3期"))
    assert "/HuiKuanJL_show.aspx?id=" in admin.url and "450.00" in admin.text and "尾款" in admin.text

    # 开票: invoicing the payment records the invoice and marks the payment invoiced
    row = row_of(search(admin, "HuiKuanJL/HuiKuanJL.aspx", contract), "第3期")
    jl = re.search(r"openkpxx\((\d+)\)", row).group(1)
    admin.open("/HTDD/KaiPiao/AddKaiPiao.aspx?id=" + jl)
    admin.post("Button1", Neirong="货款" + contract["id"], Leixing=option(admin.text, "Leixing", "普通发票"), Haoma="NO1",
               Riqi="2024-06-02", Huikuan="2")
    assert alerts(admin.text) == ["提交成功！"]
    assert "已开票" in row_of(search(admin, "HuiKuanJL/HuiKuanJL.aspx", contract), "第3期")
    row = row_of(search(admin, "KaiPiao/KaiPiao.aspx", contract), "货款" + contract["id"])
    assert "<td>450.00</td>" in row and "已回款" in row
    search(admin, "HuiKuanJL/HuiKuanJL.aspx", contract)
    admin.post("DelData", **tick(admin.text, "第3期"))
    assert ">第3期<" not in admin.text


def test_invoice_added_updated_paid_and_deleted(admin, env, contract):
    neirong = "服务费" + unique()
    from_menu(admin, "KaiPiao/KaiPiao.aspx")
    admin.post("AddData")
    assert admin.url.endswith("/HTDD/KaiPiao/KaiPiao_add.aspx")
    admin.post("Button1", HtDd=contract["id"], HtDdName="x", Neirong=neirong, Leixing=option(admin.text, "Leixing", "增值税专用发票"),
               Jine="800", Riqi="2024-07-01", Qici="第1期")
    assert alerts(admin.text) == ["提交成功！"]
    search(admin, "KaiPiao/KaiPiao.aspx", contract)
    admin.post("UpdateData", **tick(admin.text, neirong))
    assert "/KaiPiao_update.aspx?id=" in admin.url and 'value="%s"' % neirong in admin.text
    admin.post("Button1", Haoma="FP-88")
    assert alerts(admin.text) == ["提交成功！"]
    search(admin, "KaiPiao/KaiPiao.aspx", contract)
    admin.post("ShowData", **tick(admin.text, neirong))
    assert "/KaiPiao_show.aspx?id=" in admin.url and "FP-88" in admin.text and "增值税专用发票" in admin.text

    # 回款: the invoice's payment becomes a payment record and the invoice is marked paid
    row = row_of(search(admin, "KaiPiao/KaiPiao.aspx", contract), neirong)
    kp = re.search(r"openhkxxkp\((\d+)\)", row).group(1)
    admin.open("/HTDD/HuiKuanJL/AddHuiKuanJLKP.aspx?id=" + kp)
    assert 'value="800.00"' in admin.text and 'selected="selected" value="第1期"' in admin.text
    admin.post("Button1", HuikuanRq="2024-07-05", Fangshi=option(admin.text, "Fangshi"), Fenlei=option(admin.text, "Fenlei"))
    assert alerts(admin.text) == ["提交成功！"]
    assert "已回款" in row_of(search(admin, "KaiPiao/KaiPiao.aspx", contract), neirong)
    admin.post("DelData", **tick(admin.text, neirong))
    assert ">%s<" % neirong not in admin.text


def command(b, needle, name):
    """Clicks the LinkButton name (a grid command) in the row showing needle."""
    target = re.search(r"__doPostBack\(&#39;(GridView1\$ctl\d+\$%s)&#39;|__doPostBack\('(GridView1\$ctl\d+\$%s)'" % (name, name),
                       row_of(b.text, needle))
    return b.postback(target.group(1) or target.group(2))


def test_delivery_note_added_with_lines_updated_and_deleted(admin, env, contract):
    biaoti = "出库" + unique()
    from_menu(admin, "Chuku/Chuku.aspx")
    admin.post("AddData")
    admin.post("Button1", Biaoti=biaoti, HtDd=contract["id"], HtDdName="x", CkId=env["ck"], Riqi="2024-08-01")
    assert "/HTDD/Chuku/ChuKuMx.aspx?id=" in admin.url and biaoti in admin.text and "销售库" + env["s"] in admin.text
    ckd = admin.url.split("id=")[1]
    lines = admin.url
    admin.open("/HTDD/Chuku/ChuKuMx_add.aspx?keyid=%s&CkId=%s" % (ckd, env["ck"]))
    form = admin.text
    admin.post("Button1", CpId="0", CpName="x", ShuLiang="1")
    assert alerts(admin.text) == ["当前仓库[销售库%s]中不存在此产品！" % env["s"]]
    admin.text = form
    admin.post("Button1", CpId=env["cp"], CpName="x", ShuLiang="4")
    assert alerts(admin.text) == ["提交成功！"]
    assert "<td>4.00</td>" in row_of(admin.open(lines), env["cpname"])

    row = row_of(search(admin, "Chuku/Chuku.aspx", contract), biaoti)
    assert "等待库管确认" in row and "Chuku_update.aspx?id=" + ckd in row
    page = admin.open("/HTDD/Chuku/Chuku_show.aspx?id=" + ckd)
    assert biaoti in page and env["cpname"] in page
    admin.open("/HTDD/Chuku/Chuku_update.aspx?id=" + ckd)
    admin.post("Button1", Biaoti=biaoti + "改")
    assert alerts(admin.text) == ["提交成功！"]
    search(admin, "Chuku/Chuku.aspx", contract)
    command(admin, biaoti + "改", "ShanChu")
    assert ">%s改<" % biaoti not in admin.text


def test_delivery_note_created_from_a_contract(admin, env, contract):
    biaoti = "合同出库" + unique()
    admin.open("/HTDD/HeTong/Chuku_add.aspx?id=" + contract["id"])
    assert contract["zhuti"] in admin.text
    admin.post("Button3", Biaoti=biaoti, CkId=env["ck"], Riqi="2024-09-01")
    assert alerts(admin.text) == ["提交成功！"]
    page = admin.open("/PublicPage/HeTong_show.aspx?id=" + contract["id"])
    assert "<td>%s</td>" % biaoti in page and "ShowCKJL(" in page


def test_monitoring_lists_and_contract_page_show_the_monitored_users_contracts(admin, env, contract):
    admin.open("/HTDD/HeTongMX/HeTongMX_add.aspx")
    admin.post("Button1", HtDd=contract["id"], HtDdName="x", CpId=env["cp"], CpName="x", ShijianJh="2024-10-01",
               Danjia="2", Shuliang="9", Zongjia="18")
    assert alerts(admin.text) == ["提交成功！"]

    from_menu(admin, "Jiankong/HeTongMX.aspx")
    row = row_of(admin.post("SearchData", HtDd=contract["id"], HtDdName="x", JfJL="1"), "18.00")
    assert contract["zhuti"] in row and "未交付" in row
    mx = re.search(r'HeTongMX_show\.aspx\?id=(\d+)', row).group(1)
    assert 'id="Shuliang">9.00<' in admin.open("/HTDD/Jiankong/HeTongMX_show.aspx?id=" + mx)
    page = admin.open("/HTDD/Jiankong/HeTongST.aspx?id=" + contract["id"])
    assert contract["zhuti"] in page and "<td>18.00</td>" in page
    admin.open(re.search(r'href="(/HTDD/HeTong/HeTongST_update\.aspx\?id=\d+)">修改<', page).group(1))
    newname = re.search(r'<option value="(HTDD/HeTong/File/\d+\.txt)">条款.txt</option>',
                        upload(admin, "Button4", "uploadFile", "条款.txt", "交付三批".encode())).group(1)
    with admin.opener.open(BASE + "/" + newname) as r:  # the attachment opens where its link points
        assert r.read().decode() == "交付三批"
    admin.open("/OpenWindows/OpenHeTongJk.aspx?requeststr=HtDd,HtDdName")
    admin.post("Button4", Zhuti=contract["zhuti"])
    assert "<td>%s</td>" % contract["zhuti"] in admin.text and "return choose(%s," % contract["id"] in admin.text


def test_another_user_neither_reads_nor_changes_admins_contract_line_contract_and_delivery_note(admin, env, contract):
    other = add_user(admin, "ot" + unique(), "系统管理员")  # every permission, no customer of his own, monitors nobody
    admin.open("/HTDD/HeTongMX/HeTongMX_add.aspx")
    admin.post("Button1", HtDd=contract["id"], HtDdName="x", CpId=env["cp"], CpName="x", ShijianJh="2024-10-02",
               Danjia="3", Shuliang="7", Zongjia="21")
    mx = re.search(r'HeTongMX_show\.aspx\?id=(\d+)', row_of(admin.open("/HTDD/Jiankong/HeTongST.aspx?id=" + contract["id"]), "21.00")).group(1)
    assert 'id="Shuliang"></span>' in other.open("/HTDD/Jiankong/HeTongMX_show.aspx?id=" + mx)

    other.open("/PublicPage/HeTong_update.aspx?id=" + contract["id"])
    assert contract["zhuti"] not in other.text
    other.post("Button6", Zhuti="改别人的", Zhuangtai="1", DropDidian=env["ck"])
    other.open("/HTDD/HeTong/MyHeTong_update.aspx?id=" + contract["id"])
    assert contract["zhuti"] not in other.text
    other.post("Button6", Zhuti="改别人的", Zhuangtai="1", DropDidian=env["ck"])
    assert contract["zhuti"] in admin.open("/PublicPage/HeTong_show.aspx?id=" + contract["id"])

    biaoti = "别人出库" + unique()
    admin.open("/HTDD/HeTong/Chuku_add.aspx?id=" + contract["id"])
    admin.post("Button3", Biaoti=biaoti, CkId=env["ck"], Riqi="2024-09-02")
    ckd = re.search(r"Chuku_update\.aspx\?id=(\d+)", row_of(search(admin, "Chuku/Chuku.aspx", contract), biaoti)).group(1)
    admin.open("/HTDD/Chuku/ChuKuMx_add.aspx?keyid=%s&CkId=%s" % (ckd, env["ck"]))
    admin.post("Button1", CpId=env["cp"], CpName="x", ShuLiang="2")
    page = other.open("/HTDD/Chuku/Chuku_update.aspx?id=" + ckd)
    assert biaoti not in page and env["cpname"] not in page
    other.post("Button1", Biaoti="改别人的", CkId=env["ck"], Riqi="2024-09-03")
    assert biaoti in admin.open("/HTDD/Chuku/Chuku_update.aspx?id=" + ckd) and env["cpname"] in admin.text


def test_a_user_sees_only_the_buttons_of_the_permissions_he_holds(admin):
    role, user = "回款员" + unique(), "hk" + unique()
    admin.open("/SystemManage/Respon_add.aspx")
    admin.post("Button1", Name=role, remark="只能新增回款计划")
    assert alerts(admin.text) == ["提交成功！"]
    admin.open("/SystemManage/Respon.aspx")
    admin.post("SearchData", Name=role)
    page = admin.post("ShouquanData", **tick(admin.text, role))
    role_id = re.search(r"Respon_qx\.aspx\?id=(\d+)", admin.url).group(1)
    box = re.search(r'name="([^"]*\$xinzeng)"', row_of(page, "回款计划")).group(1)
    admin.post("Button1", **{box: "on"})
    admin.open("/SystemManage/username_Add.aspx")
    admin.post("Button1", Username=user, Password="pw", Realname="R" + user, BuMenId="1", JueseId=role_id, Zhiweiid="1")
    assert alerts(admin.text) == ["提交成功！"]

    b = login(user, "pw")
    assert 'name="AddData"' in b.open("/HTDD/HuiKuanJH/HuiKuanJH.aspx") and 'name="DelData"' not in b.text
    assert 'name="AddData"' not in b.open("/HTDD/HeTong/HeTong.aspx") and 'name="UpdateData"' not in b.text
    assert 'name="AddData"' in admin.open("/HTDD/HeTong/HeTong.aspx")


def test_pages_ask_for_a_new_login_when_the_session_is_gone(browser):
    for page in ("HeTong/HeTong.aspx", "HeTongMX/HeTongMX_add.aspx", "Chuku/Chuku.aspx"):
        assert alerts(browser.open("/HTDD/" + page)) == ["登陆超时！"]
