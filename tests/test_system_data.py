# System management, part B: products, lookup lists (数据字典), regions, supervision (监控设置).
import re
import time

from conftest import alerts
from test_system_log_sms import upload

SYSTEM_MENU = "/meun/System.aspx"


def unique():
    return str(int(time.time() * 1000))[-9:]


def menu_link(b, page):
    menu = b.open(SYSTEM_MENU)
    return re.search(r'href="(/SystemManage/%s[^"]*)"' % re.escape(page), menu).group(1).replace("&amp;", "&")


def row_box(b, text):
    """The checkbox name of the grid row showing text, paging to the last page when needed."""
    for attempt in range(2):
        for row in re.findall(r"<tr[^>]*>(.*?)</tr>", b.text, re.S):
            box = re.search(r'name="(GridView1\$ctl\d+\$CheckSelect)"', row)
            if box and re.search(r">\s*%s\s*<" % re.escape(text), row):
                return box.group(1)
        if attempt == 0 and 'id="btnLast"' in b.text:
            b.postback("btnLast")
    return None


def test_product_category_then_product_added_listed_updated_shown(admin):
    s = unique()
    left = admin.open(menu_link(admin, "ChangPinMain_left.aspx"))
    assert 'location.replace("ChangPinMain.htm")' in left
    frames = admin.open("/SystemManage/ChangPinMain.htm")
    assert 'name="nexthead" id="nexthead" src="ChangPinMain_left.aspx"' in frames
    assert 'name="nextrform" id="nextrform" src="ChangPinMain_list.aspx?typeid=0"' in frames
    left = admin.open("/SystemManage/ChangPinMain_left.aspx")
    if "ChangPinLx_add.aspx?typeid=0" in left:          # no category yet: the tree offers the first one
        admin.open("/SystemManage/ChangPinLx_add.aspx?typeid=0")
    else:                                                # a sub-category of the first category
        parent = re.search(r"ChangPinMain_list\.aspx\?typeid=(\d+)'", left).group(1)
        admin.open("/SystemManage/ChangPinMain_list.aspx?typeid=" + parent)
        admin.post("Button3")
        assert "/ChangPinLx_add.aspx?typeid=" + parent in admin.url
    admin.post("Button1", Name="分类" + s)
    assert alerts(admin.text) == ["提交成功！"] and "parent.nexthead.location = 'ChangPinMain_left.aspx'" in admin.text
    left = admin.open("/SystemManage/ChangPinMain_left.aspx")
    cid = re.search(r"ChangPinMain_list\.aspx\?typeid=(\d+)' ?target=nextrform >分类%s<" % s, left).group(1)

    admin.open("/SystemManage/ChangPinMain_list.aspx?typeid=" + cid)
    assert "分类" + s in admin.text
    admin.post("AddData")
    assert "/ChangPinMain_list_add.aspx?typeid=" + cid in admin.url and 'value="分类%s"' % s in admin.text
    upload(admin, "Button2", "uploadFile", "", b"", Mingcheng="产品" + s, BianHao="BH" + s, Danwei="台", Jiage="12.5", JSKucun="2")
    assert alerts(admin.text) == ["提交成功！"]
    assert "产品" + s in admin.open("/OpenWindows/OpenChangPinLeft.aspx")  # not kept in stock: in the full tree only
    assert "产品" + s not in admin.open("/OpenWindows/OpenChangPinLeft.aspx?type=1")

    admin.open("/SystemManage/ChangPinMain_list.aspx?typeid=" + cid)
    assert "BH" + s in admin.text and "12.50" in admin.text
    admin.post("UpdateData", **{row_box(admin, "BH" + s): "on"})
    assert "/ChangPinMain_list_update.aspx?id=" in admin.url and 'value="产品%s"' % s in admin.text
    upload(admin, "Button2", "uploadFile", "", b"", Mingcheng="新产品" + s, ZhuangTai="停用", CbJiage="8")
    assert alerts(admin.text) == ["提交成功！"] and "ChangPinMain_list.aspx?typeid=" + cid in admin.text

    admin.open("/SystemManage/ChangPinMain_list.aspx?typeid=" + cid)
    pid = re.search(r'href="ChangPinMain_list_show\.aspx\?id=(\d+)">新产品%s<' % s, admin.text).group(1)
    show = admin.open("/SystemManage/ChangPinMain_list_show.aspx?id=" + pid)
    for text in ("新产品" + s, "分类" + s, "BH" + s, "停用", "12.50", "8.00", "台", "否", "/SystemManage/TuPian/nothing.jpg"):
        assert text in show

    admin.open("/SystemManage/ChangPinMain_list.aspx?typeid=" + cid)
    admin.post("Button5")
    assert "/ChangPinLx_update.aspx?typeid=" + cid in admin.url
    admin.post("Button1", Name="改分类" + s)
    assert alerts(admin.text) == ["提交成功！"]
    admin.open("/SystemManage/ChangPinMain_list.aspx?typeid=" + cid)
    admin.post("DelData", **{row_box(admin, "BH" + s): "on"})
    assert "BH" + s not in admin.text and "改分类" + s in admin.text
    admin.post("Button4")
    assert alerts(admin.text) == ["提交成功！"]
    assert "分类" + s not in admin.open("/SystemManage/ChangPinMain_left.aspx")


def test_category_buttons_need_a_category_chosen(admin):
    admin.open("/SystemManage/ChangPinMain_list.aspx?typeid=0")
    assert "全部分类" in admin.text
    admin.post("Button3")
    assert alerts(admin.text) == ["请先选择左边的产品分类。增加的子分类会自动归类到选择的分类下！"]
    admin.post("Button5")
    assert alerts(admin.text) == ["请先选择左边需要修改的产品分类！"]
    admin.post("Button4")
    assert alerts(admin.text) == ["请先选择左边需要删除的产品分类！"]


def test_lookup_entry_added_updated_deleted_in_its_type(admin):
    s = unique()
    admin.open(menu_link(admin, "DataFile.aspx?type=7"))
    assert "数据字典：客户来源" in admin.text
    admin.post("AddData")
    assert admin.url.endswith("/DataFile_add.aspx?type=7")
    admin.post("Button1", Name="来源" + s)
    assert alerts(admin.text) == ["提交成功！"] and "DataFile.aspx?type=7" in admin.text
    assert "来源" + s not in admin.open("/SystemManage/DataFile.aspx?type=5")

    admin.open("/SystemManage/DataFile.aspx?type=7")
    admin.post("UpdateData", **{row_box(admin, "来源" + s): "on"})
    assert "/DataFile_update.aspx?id=" in admin.url and 'value="来源%s"' % s in admin.text
    admin.post("Button1", Name="新来源" + s)
    assert alerts(admin.text) == ["提交成功！"]

    admin.open("/SystemManage/DataFile.aspx?type=7")
    count = re.search(r'id="CountsLabel">(\d+)<', admin.text).group(1)
    admin.post("DelData")                                   # nothing ticked: nothing deleted
    assert re.search(r'id="CountsLabel">(\d+)<', admin.text).group(1) == count
    admin.post("DelData", **{row_box(admin, "新来源" + s): "on"})
    assert "新来源" + s not in admin.text
    assert int(re.search(r'id="CountsLabel">(\d+)<', admin.text).group(1)) == int(count) - 1


def test_industry_entry_needs_a_region(admin):
    s = unique()
    admin.open(menu_link(admin, "DataFile2.aspx?type=4"))
    admin.post("AddData")
    assert admin.url.endswith("/DataFile_add2.aspx?type=4")
    region = re.search(r'<option value="(\d+)">华北</option>', admin.text).group(1)
    admin.post("Button1", Name="行业" + s, DropQuyu="")
    assert alerts(admin.text) == ["请选择区域！"]
    admin.post("Button1", Name="行业" + s, DropQuyu=region)
    assert alerts(admin.text) == ["提交成功！"]

    admin.open("/SystemManage/DataFile2.aspx?type=4")
    box = row_box(admin, "行业" + s)
    assert re.search(r">行业%s</td><td>华北<" % s, admin.text)
    admin.post("UpdateData", **{box: "on"})
    assert re.search(r'<option selected="selected" value="%s">华北</option>' % region, admin.text)
    admin.post("Button1", DropQuyu="")
    assert alerts(admin.text) == ["请选择地区！"]
    other = re.search(r'<option value="(\d+)">华南</option>', admin.text).group(1)
    admin.post("Button1", DropQuyu=other)
    assert alerts(admin.text) == ["提交成功！"]
    admin.open("/SystemManage/DataFile2.aspx?type=4")
    assert re.search(r">行业%s</td><td>华南<" % s, admin.text)
    admin.post("DelData", **{row_box(admin, "行业" + s): "on"})
    assert "行业" + s not in admin.text


def test_region_added_updated_deleted(admin):
    s = unique()
    admin.open(menu_link(admin, "Didianyi/WebFile.aspx"))
    admin.post("Button2")                                   # nothing ticked
    assert alerts(admin.text) == ["请选择一项，再修改！"]
    admin.post("Button3")
    assert alerts(admin.text) == ["请选择一项，再修改！"]
    admin.post("Button1")
    assert admin.url.lower().endswith("/webfileadd.aspx")
    admin.post("Button1", TextBox1="")                      # the server checks the name too
    assert alerts(admin.text) == []
    admin.post("Button1", TextBox1="地区" + s)
    assert alerts(admin.text) == ["提交成功！"]
    assert "<option value=\"" in admin.open("/SystemManage/DataFile_add2.aspx?type=4") and "地区" + s in admin.text

    admin.open("/SystemManage/Didianyi/WebFile.aspx")
    admin.post("Button2", **{row_box(admin, "地区" + s): "on"})
    assert "/WebFormupdate.aspx?id=" in admin.url and 'value="地区%s"' % s in admin.text
    admin.post("Button1", TextBox1="新地区" + s)
    assert alerts(admin.text) == ["提交成功！"]
    admin.open("/SystemManage/Didianyi/WebFile.aspx")
    admin.post("Button3", **{row_box(admin, "新地区" + s): "on"})
    assert alerts(admin.text) == ["删除成功！"]
    assert "地区" + s not in admin.open("/SystemManage/Didianyi/WebFile.aspx")


def test_supervisor_watches_users_and_is_set_once(admin):
    s = unique()
    admin.open(menu_link(admin, "JianKong.aspx"))
    admin.post("AddData")
    assert admin.url.endswith("/JianKong_add.aspx") and 'name="ry" value="admin" title="管理员"' in admin.text
    fields = dict(ZgUsername="zg" + s, ZgRealname="主管" + s, RyUsername="admin", RyRealname="管理员")
    admin.post("Button1", **fields)
    assert alerts(admin.text) == ["提交成功！"]
    admin.open("/SystemManage/JianKong_add.aspx")
    admin.post("Button1", **fields)
    assert alerts(admin.text) == ["职员领导已存在！"]

    admin.open("/SystemManage/JianKong.aspx")
    admin.post("UpdateData", **{row_box(admin, "主管" + s): "on"})
    assert "/JianKong_update.aspx?id=" in admin.url and 'value="zg%s"' % s in admin.text
    admin.post("Button1", RyUsername="admin,ry" + s, RyRealname="管理员,人员" + s)
    assert alerts(admin.text) == ["提交成功！"]
    admin.open("/SystemManage/JianKong.aspx")
    assert re.search(r">主管%s</td><td>管理员,人员%s<" % (s, s), admin.text)
    admin.post("DelData", **{row_box(admin, "主管" + s): "on"})
    assert "主管" + s not in admin.text
