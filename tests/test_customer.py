# Customers: the customer list (add, show, update, delete, attachments), duplicate check, customers shared
# with me, the customer's detail page with its contacts, care records and notes, reports, the recycle bin
# and monitoring.
import html
import re
import time
import urllib.parse

from conftest import BASE, Browser, alerts
from test_system_log_sms import upload


def unique(prefix):
    return "%s%d" % (prefix, time.time() * 1000000 % 10 ** 10)


def menu_page(browser, title):
    """Opens the page that the customer menu links as title."""
    menu = browser.open("/meun/Customer.aspx")
    return browser.open(re.search(r'href="([^"]+)"[^>]*>%s<' % title, menu).group(1))


def option(page, select, index=1):
    """The value of the index-th option of a select, or of the option showing the text index."""
    body = re.search(r'<select name="%s".*?</select>' % select, page, re.S).group(0)
    if isinstance(index, str):
        return re.search(r'value="([^"]*)">%s<' % re.escape(index), body).group(1)
    return re.findall(r'value="([^"]*)"', body)[index]


def add_user(admin, user, role):
    admin.open("/SystemManage/username_Add.aspx")
    admin.post("Button1", Username=user, Password="pw", Realname="R" + user, JueseId=option(admin.text, "JueseId", role),
               BuMenId=option(admin.text, "BuMenId"), Zhiweiid=option(admin.text, "Zhiweiid"))
    assert alerts(admin.text) == ["提交成功！"]
    b = Browser()
    b.open("/Default.aspx")
    b.post("Button1", Username=user, Password="pw")
    return b


def row_field(page, text, field="CheckSelect"):
    """The posted name of control `field` in the grid row that shows `text`."""
    for row in page.split("<tr")[1:]:
        if html.escape(text, quote=False) in row and field in row:
            return re.search(r'name="([^"]*\$%s)"' % field, row).group(1)
    raise AssertionError("no row " + text)


def label(page, name):
    return html.unescape(re.search(r'id="%s"[^>]*>(.*?)</span>' % name, page, re.S).group(1))


def add_customer(browser, name, female=False, tele=None, **more):
    """Fills the add form (reached through the list's 新增, or by searching the list for a phone number tele that
    no customer has) and submits it; returns the new customer's id."""
    page = browser.open("/Customer/Customer.aspx")
    page = browser.post("SearchData", tele=tele) if tele else browser.post("AddData")
    assert browser.url.endswith("/Customer/Customer_add.aspx" + ("?tele=" + tele if tele else ""))
    if female:  # 女 posts back and loads the 病情 list of her own type
        page = browser.postback("RadioButton2", sex="RadioButton2")
    fields = dict(Name=name, ZhongLei=option(page, "ZhongLei"), HangYe=option(page, "HangYe"), DengJi=option(page, "DengJi"),
                  LaiYuan=option(page, "LaiYuan"), JieDuan=option(page, "JieDuan"), DropNianling="35",
                  Dianhua=unique("138")[:11], zxsj="2024-03-05", Dizhi="中山路1号")
    fields.update(more)
    browser.post("Button1", **fields)
    assert alerts(browser.text) == ["提交成功！"]
    page = browser.open("/Customer/Customer.aspx")
    page = browser.post("SearchData", Name=name)
    return re.search(r"openkhxx\((\d+)\)", page).group(1)


def test_customer_add_search_show_update_and_delete(admin):
    page = menu_page(admin, "客户资料")
    assert admin.url.endswith("/Customer/Customer.aspx") and "GridView1" in page
    admin.open("/Customer/Customer_add.aspx")
    assert 'name="JieDuan"' in admin.postback("DropDownList1", DropDownList1="")  # the blank 病种
    name = unique("客户")
    kid = add_customer(admin, name, female=True, Remark="老客户")
    page = admin.text
    assert re.search(r"<td>%s</td><td>35</td>" % re.escape("&nbsp;"), page) and "初诊" in page and "未服" in page

    page = admin.post("ShowData", **{row_field(page, name): "on"})
    assert admin.url.endswith("/Customer/Customer_show.aspx?id=" + kid)
    assert label(page, "Name") == name and label(page, "sex") == "女" and label(page, "Nianling") == "35"
    assert label(page, "Remark") == "老客户" and label(page, "Goumaici") == "未服"

    admin.open("/Customer/Customer.aspx")
    page = admin.post("SearchData", Name=name)
    admin.post("UpdateData", **{row_field(page, name): "on"})
    assert admin.url.endswith("/Customer/Customer_update.aspx?id=" + kid)
    admin.post("Button1", Name=name + "改", ztf="RadioButton4", Texttingfu="2024-04-01", cfzhen="RadioCF2")
    assert alerts(admin.text) == ["提交成功！"]
    page = admin.open("/Customer/Customer_show.aspx?id=" + kid)
    assert label(page, "Name") == name + "改" and label(page, "Goumaici") == "停服" and label(page, "Cfzhen") == "复 诊"
    admin.open("/Customer/Customer_update.aspx?id=" + kid)
    assert alerts(admin.post("Button1", Remark="只改备注")) == ["提交成功！"]
    assert label(admin.open("/Customer/Customer_show.aspx?id=" + kid), "Goumaici") == "停服"

    page = admin.open("/Customer/Customer.aspx")
    page = admin.post("SearchData", Name=name)
    page = admin.post("DelData", **{row_field(page, name): "on"})
    assert name not in re.sub(r'value="[^"]*"', "", page)
    admin.open("/Customer/HsCustomer.aspx")
    assert name + "改" in admin.post("SearchData", Name=name)


def test_list_filter_holds_when_sorted_and_searched_phone_is_offered_to_a_new_customer(admin):
    name, tele = unique("筛选"), unique("139")[:11]
    kid = add_customer(admin, name + "甲", tele=tele, Dianhua="13700000001")
    assert label(admin.open("/Customer/Customer_show.aspx?id=" + kid), "Dianhua") == "13700000001"
    add_customer(admin, name + "乙")
    admin.open("/Customer/Customer_update.aspx?id=" + kid)
    assert alerts(admin.post("Button1", ztf="RadioButton4", Texttingfu="2024-04-01")) == ["提交成功！"]
    admin.open("/Customer/Customer.aspx")
    for page in (admin.post("SearchData", Name=name, bishu="RadioButton8"), admin.postback("GridView1", "Sort$Name")):
        assert name + "甲" in page and name + "乙" not in page


def test_a_user_whose_name_holds_an_apostrophe_adds_and_lists_his_customers(admin):
    user = unique("o'k")
    b = add_user(admin, user, "系统管理员")
    name = unique("撇号客户")
    add_customer(b, name)
    assert name in b.open("/Customer/Customer.aspx") and "登陆超时" not in b.open("/CGGL/Jiankong/CaiGou.aspx")
    ck = unique("撇号库")  # a warehouse he keeps is among the issue list's warehouses
    admin.open("/KCGL/KuFang/KuFang_add.aspx")
    admin.post("Button1", Name=ck, KcUsername="," + user + ",", KcRealname="R" + user, DropShengfen=option(admin.text, "DropShengfen", "北京"))
    assert alerts(admin.text) == ["提交成功！"] and ">%s</option>" % ck in b.open("/KCGL/ChuKu/ChuKu.aspx")


def test_customer_attachment_is_uploaded_and_listed_on_the_detail_page(admin):
    admin.open("/Customer/Customer.aspx")
    admin.post("AddData")
    page = upload(admin, "Button4", "uploadFile", "病历.txt", "血压正常".encode())
    newname = re.search(r'<option value="(Customer/File/\d+\.txt)">病历.txt</option>', page).group(1)
    with admin.opener.open(BASE + "/" + newname) as r:
        assert r.read().decode() == "血压正常"
    name = unique("附件客户")
    admin.post("Button1", Name=name, ZhongLei=option(page, "ZhongLei"), HangYe=option(page, "HangYe"),
               DengJi=option(page, "DengJi"), LaiYuan=option(page, "LaiYuan"), JieDuan=option(page, "JieDuan"), DropNianling="40")
    assert alerts(admin.text) == ["提交成功！"]
    admin.open("/Customer/Customer.aspx")
    page = admin.post("SearchData", Name=name)
    kid = re.search(r"openkhxx\((\d+)\)", page).group(1)
    assert 'href="/%s"' % newname in admin.open("/PublicPage/CustomerMx.aspx?id=" + kid)


def test_customer_without_place_is_refused(admin):
    admin.open("/Customer/Customer_add.aspx")
    admin.post("Button1", Name=unique("无地点"), HangYe="")
    assert alerts(admin.text) == ["地点未选择！"]


def test_recycle_bin_restores_and_deletes_for_good(admin):
    names = [unique("回收A"), unique("回收B")]
    for name in names:
        add_customer(admin, name)
        admin.post("DelData", **{row_field(admin.text, name): "on"})
    page = menu_page(admin, "客户回收站")
    page = admin.post("SearchData", Name=names[0])
    page = admin.post("UpdateData", **{row_field(page, names[0]): "on"})
    assert "没有数据" in page
    page = admin.post("SearchData", Name=names[1])
    expired = Browser()  # the same page, posted after the session ended
    expired.url, expired.text = admin.url, page
    assert alerts(expired.post("DelData", **{row_field(page, names[1]): "on"})) == ["登陆超时！"]
    page = admin.post("SearchData", Name=names[1])
    page = admin.post("DelData", **{row_field(page, names[1]): "on"})
    assert "没有数据" in page
    admin.open("/Customer/Customer.aspx")
    assert re.search(r"openkhxx\(\d+\)", admin.post("SearchData", Name=names[0]))
    admin.open("/Customer/HsCustomer.aspx")
    assert "没有数据" in admin.post("SearchData", Name=names[1])


def test_duplicate_check_finds_customers_by_part_of_the_name(admin):
    name = unique("查重")
    add_customer(admin, name)
    page = menu_page(admin, "客户查重")
    assert "没有数据" in page  # nothing is listed before a name is given
    page = admin.post("SearchData", Name=name[2:])
    assert "<td>%s</td><td>admin</td><td>管理员</td>" % name in page
    assert re.search(r'id="CountsLabel">1<', page)


def test_shared_customer_is_listed_in_relations_and_opens_read_only_or_writable(admin):
    name = unique("共享")
    kid = add_customer(admin, name, Sharing="2", SharingUserZd="admin", SharingNameZd="管理员",
                       SharingUserKx="admin", SharingNameKx="管理员")
    page = menu_page(admin, "客户关系")
    page = admin.post("SearchData", Name=name)
    assert "openkhxxgx_zd(%s)" % kid in page and "openkhxxgx_kx(%s)" % kid in page
    page = admin.open("/PublicPage/CustomerMxGX_zd.aspx?id=" + kid)
    assert label(page, "Name") == name and label(page, "Sharing") == "已共享" and 'name="DelData"' not in page
    page = admin.open("/PublicPage/CustomerMxGX_kx.aspx?id=" + kid)
    assert label(page, "Name") == name and "AddKhgh(&#39;%s&#39;)" % kid in page.replace("&quot;", "&#39;")
    admin.post("UpdateData")
    assert admin.url.endswith("/PublicPage/CustomerMxGX_kx_update.aspx?id=" + kid)
    admin.post("Button1", Name=name + "改", Wangzhi="www.example.cn")
    assert alerts(admin.text) == ["提交成功！"]
    page = admin.open("/PublicPage/CustomerMxGX_kx.aspx?id=" + kid)
    assert label(page, "Name") == name + "改" and label(page, "Wangzhi") == "www.example.cn"
    # a customer not shared with me is not shown
    other = add_customer(admin, unique("不共享"))
    assert alerts(admin.open("/PublicPage/CustomerMxGX_zd.aspx?id=" + other)) == ["未找到相关数据！"]
    admin.open("/PublicPage/CustomerMxGX_kx_update.aspx?id=" + other)
    admin.post("Button1", Name="改别人的")
    assert label(admin.open("/PublicPage/CustomerMx.aspx?id=" + other), "Name").startswith("不共享")


def test_contacts_added_from_the_detail_page_listed_shown_updated_and_deleted(admin):
    name, person = unique("联系客户"), unique("张")
    kid = add_customer(admin, name)
    page = admin.open("/PublicPage/CustomerMx.aspx?id=" + kid)
    assert "/Customer/CustomerLxr_add.aspx?id=" in page and "AddLxr(&quot;%s&quot;)" % kid in page
    admin.open("/Customer/CustomerLxr_add.aspx?id=%s&name=%s" % (kid, urllib.parse.quote(name)))
    admin.post("Button1", KhId=kid, KhName=name, XingMing=person, Dianhu="010-12345678", Leixing="2", FenLei=option(admin.text, "FenLei"))
    assert alerts(admin.text) == ["提交成功！"]
    page = admin.open("/PublicPage/CustomerMx.aspx?id=" + kid)
    lxr = re.search(r"ShowLxr\((\d+)\)\"[^>]*>%s<" % person, page).group(1)
    page = admin.open("/Customer/CustomerLxr.aspx")
    page = admin.post("SearchData", XingMing=person)
    assert "<td>%s</td><td>%s</td>" % (person, name) in page and "主联系人" in page
    page = admin.post("ShowData", **{row_field(page, person): "on"})
    assert admin.url.endswith("/Customer/CustomerLxr_show.aspx?id=" + lxr) and label(page, "KhName") == name
    page = admin.open("/Customer/CustomerLxr.aspx")
    admin.post("UpdateData", **{row_field(page, person): "on"})
    admin.post("Button1", XingMing=person + "改", Zhiwu="经理")
    assert alerts(admin.text) == ["提交成功！"]
    page = admin.open("/PublicPage/Lxr_show.aspx?id=" + lxr)
    assert label(page, "XingMing") == person + "改" and label(page, "Zhiwu") == "经理"
    assert alerts(admin.post("DelData")) == ["删除成功！"]
    assert person not in admin.open("/PublicPage/CustomerMx.aspx?id=" + kid)


def test_contact_list_refuses_delete_with_nothing_ticked(admin):
    admin.open("/Customer/CustomerLxr.aspx")
    assert alerts(admin.post("DelData")) == ["请选择要删除的记录！"]


def test_care_records_added_listed_updated_shown_and_deleted(admin):
    name, topic = unique("关怀客户"), unique("生日祝福")
    kid = add_customer(admin, name)
    page = admin.open("/PublicPage/CustomerMx.aspx?id=" + kid)
    assert "/PublicPage/GuanHuai_add.aspx?id=" in page
    page = admin.open("/PublicPage/GuanHuai_add.aspx?id=" + kid)
    assert label(page, "KhName") == name
    admin.post("Button1", Zhuti=topic, Leixing=option(page, "Leixing"), Lxr="张先生", Zhixingren="管理员")
    assert alerts(admin.text) == ["提交成功！"]
    page = admin.open("/Customer/GuanHuai.aspx")
    page = admin.post("SearchData", Zhuti=topic)
    assert "<td>%s</td><td>%s</td>" % (topic, name) in page
    admin.post("UpdateData", **{row_field(page, topic): "on"})
    assert "/Customer/GuanHuai_update.aspx?id=" in admin.url
    admin.post("Button1", Zhuti=topic + "改", Fankui="很满意")
    assert alerts(admin.text) == ["提交成功！"]
    gid = re.search(r"ShowKhgh\((\d+)\)", admin.open("/PublicPage/CustomerMx.aspx?id=" + kid)).group(1)
    page = admin.open("/PublicPage/GuanHuai_show.aspx?id=" + gid)
    assert label(page, "Zhuti") == topic + "改" and "很满意" in label(page, "Fankui")
    assert alerts(admin.post("DelData")) == ["删除成功！"]
    assert topic not in admin.open("/PublicPage/CustomerMx.aspx?id=" + kid)


def test_notes_added_shown_updated_and_deleted(admin):
    name, note = unique("记事客户"), unique("下周回访")
    kid = add_customer(admin, name)
    admin.open("/PublicPage/Jsb_add.aspx?id=" + kid)
    admin.post("Button1", Shijian="2024-06-01", Neirong=note)
    assert alerts(admin.text) == ["提交成功！"]
    jid = re.search(r"ShowJsb\((\d+)\)\"[^>]*>2024-06-01<", admin.open("/PublicPage/CustomerMx.aspx?id=" + kid)).group(1)
    page = admin.open("/PublicPage/jsb_show.aspx?id=" + jid)
    assert label(page, "Neirong") == note and label(page, "KhName") == name
    admin.post("UpdateData")
    assert admin.url.endswith("/PublicPage/Jsb_update.aspx?id=" + jid)
    admin.post("Button1", Neirong=note + "改")
    assert alerts(admin.text) == ["提交成功！"]
    page = admin.open("/PublicPage/jsb_show.aspx?id=" + jid)
    assert label(page, "Neirong") == note + "改"
    assert alerts(admin.post("DelData")) == ["删除成功！"]
    assert note not in admin.open("/PublicPage/CustomerMx.aspx?id=" + kid)


def test_reports_added_listed_replied_updated_and_deleted(admin):
    title = unique("周报")
    menu_page(admin, "客户报告")
    assert admin.url.endswith("/Customer/BaoGao.aspx")
    admin.post("AddData")
    assert admin.url.endswith("/Customer/BaoGao_add.aspx")
    admin.post("Button1", Titles="")
    assert alerts(admin.text) == ["报告标题不能为空！"]
    admin.post("Button1", Titles=title, LeiBie="2", Content="拜访三家客户")
    assert alerts(admin.text) == ["提交成功！"]
    page = admin.open("/Customer/BaoGao.aspx")
    page = admin.post("SearchData", Titles=title)
    assert "<td>%s</td><td>周报</td>" % title in page
    page = admin.post("ShowData", **{row_field(page, title): "on"})
    assert "/Customer/BaoGao_show.aspx?id=" in admin.url and label(page, "Content") == "拜访三家客户"
    assert "继续跟进" in admin.post("Button1", TextBox1="继续跟进")
    page = admin.open("/Customer/BaoGao.aspx")
    admin.post("UpdateData", **{row_field(page, title): "on"})
    admin.post("Button1", Titles=title + "改", LeiBie="3")
    assert alerts(admin.text) == ["提交成功！"]
    page = admin.open("/Customer/BaoGao.aspx")
    assert "<td>%s改</td><td>月报</td>" % title in page
    page = admin.post("DelData", **{row_field(page, title + "改"): "on"})
    assert title not in page


def test_monitoring_lists_customers_and_reports_of_the_watched_users(admin):
    name, title = unique("监控客户"), unique("日报")
    add_customer(admin, name)
    page = menu_page(admin, "客户监控")
    assert admin.url.endswith("/Customer/Jiankong/Customer.aspx")
    page = admin.post("SearchData", Name=name)
    assert re.search(r'id="CountsLabel">1<', page) and name in page
    admin.post("UpdateData", **{row_field(page, name): "on"})
    assert "/Customer/Jiankong/Customer_update.aspx?id=" in admin.url
    # a new supervisor who watches admin (monitoring settings) reads and answers admin's report
    admin.open("/Customer/BaoGao_add.aspx")
    admin.post("Button1", Titles=title, LeiBie="1", Content="今日无事")
    supervisor = unique("zg")
    b = add_user(admin, supervisor, "系统管理员")
    assert re.search(r'id="CountsLabel">0<', b.open("/Customer/Jiankong/Customer.aspx"))  # not the administrator: his own only
    admin.open("/SystemManage/JianKong_add.aspx")
    admin.post("Button1", ZgUsername=supervisor, ZgRealname="R" + supervisor, RyUsername="admin", RyRealname="管理员")
    assert alerts(admin.text) == ["提交成功！"]
    page = b.open("/Customer/Jiankong/BaoGao.aspx")
    page = b.post("ShowData", **{row_field(page, title): "on"})
    assert "/Customer/Jiankong/StockOut_show.aspx?id=" in b.url and label(page, "Realname") == "管理员"
    assert "收到" in b.post("Button1", TextBox1="收到")


def test_a_user_without_permissions_sees_no_buttons_and_not_the_admins_customer(admin):
    name, role, user = unique("权限客户"), unique("无客户权限"), unique("kh")
    kid = add_customer(admin, name)
    admin.open("/SystemManage/Respon_add.aspx")
    assert alerts(admin.post("Button1", Name=role)) == ["提交成功！"]
    b = add_user(admin, user, role)
    page = b.open("/Customer/Customer.aspx")
    assert 'name="AddData"' not in page and 'name="DelData"' not in page and 'id="GridView1"' not in page
    page = b.open("/Customer/BaoGao.aspx")
    assert 'name="AddData"' not in page and 'name="DelData"' not in page
    assert alerts(b.open("/PublicPage/CustomerMx.aspx?id=" + kid)) == ["相关数据有问题或者使用者无权限！"]


def test_pages_refuse_a_visitor_without_session(browser):
    for path in ("/Customer/Customer.aspx", "/Customer/Customer_add.aspx", "/Customer/CustomerJc.aspx",
                 "/Customer/CustomerLxr.aspx", "/Customer/BaoGao_add.aspx", "/Customer/Jiankong/Customer.aspx",
                 "/PublicPage/CustomerMx.aspx?id=1"):
        assert alerts(browser.open(path)) == ["登陆超时！"], path
