/*
 * Creates a contract together with its sales outbound record. On the first request the dropdowns
 * are filled, the dates default to today and a unique Number is generated. That Number keys every
 * attachment uploaded before the contract row exists, and the contract later stores the same
 * Number. Button4_Click saves an uploaded file and records it under Number. Button6_Click inserts
 * the contract, takes back its new id, inserts an outbound record pointing at that id and writes a
 * log entry.
 */
using System;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ixvetro.Public;

namespace mivetia.HTDD.HeTong
{
    /// <summary>
    /// 新增合同/订单（合同列表的“新增”）：与客户页的新增合同(PublicPage/HeTong_add)相同，客户从下拉列表中选择。
    /// 新合同同时生成一张等待库管确认的销售出库单。
    /// </summary>
    public partial class MyHeTong_add : System.Web.UI.Page
    {
        Db List = new Db();
        BindDrowDownList list = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!this.Page.IsPostBack)
                {
                    BindDroList();
                    BindAttribute();
                    // Short-date text in the server culture, which ToDate parses back in the same
                    // culture on submit.
                    KaishiRi.Text = DateTime.Now.ToShortDateString();
                    JieshuRi.Text = DateTime.Now.ToShortDateString();
                    QyShijian.Text = DateTime.Now.ToShortDateString();
                    QianYueWF.Text = Session["realname"].ToString();
                    System.Random rd = new Random();
                    // A 17-character timestamp plus a random 0 to 9999 without padding, so the
                    // result is 18 to 21 characters long. It lives in a TextBox and survives
                    // postbacks; changing it would detach files already uploaded.
                    Number.Text = DateTime.Now.ToString("yyyyMMddHHmmssfff") + rd.Next(10000).ToString();
                }
                // This runs on every request, before any click handler, so the attachment list
                // reflects earlier uploads; Button4_Click rebinds again after saving.
                BindFjlbList();
            }
        }

        public void BindDroList()
        {
            //客户：管理员看全部客户，其他人看自己的客户（与合同列表相同）
            string khSql = "select id,Name from qp_crm_Customer where IfDel=0";
            // string.Equals(object) returns false for a null session value, so only the user named
            // admin sees every customer.
            if (!"admin".Equals(Session["username"]))
                khSql += " and Username=@username";
            // Newest customers come first; @username is passed even when the admin query has no
            // placeholder for it.
            list.Bind_DropDownList_kong(KhId, khSql + " order by id desc", "id", "Name", "@username", Session["username"].ToString());
            //签约我方
            list.Bind_DropDownList_kong(normalcontent, "select realname from qp_crm_Username where  1=1", "realname", "realname");
            //付款方式
            list.Bind_DropDownList_kong(Fangshi, "select * from qp_crm_DataFile where type=31 and ifdel=0", "id", "Name");
            //合同分类
            list.Bind_DropDownList_kong(Fenlei, "select * from qp_crm_DataFile where type=17 and ifdel=0", "id", "Name");
            //仓库地址
            list.Bind_DropDownList_kong(DropDidian, "select * from qp_crm_KuFang where ifdel=0", "id", "Name");
        }

        public void BindAttribute()
        {
            KaishiRi.Attributes.Add("readonly", "readonly");
            JieshuRi.Attributes.Add("readonly", "readonly");
            QyShijian.Attributes.Add("readonly", "readonly");
            Button6.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";
            Button4.Attributes["onclick"] = "javascript:return checkForm();";
            Button3.Attributes["onclick"] = "javascript:return delfj();";
            Button12.Attributes["onclick"] = "javascript:return openfile();";
        }

        protected void Button4_Click(object sender, EventArgs e)  //上传附件
        {
            // Nothing happens when no file is chosen or the file is empty.
            if (uploadFile.PostedFile != null && uploadFile.PostedFile.ContentLength != 0)
            {
                // GetFileName strips any client-side folder path from the posted name.
                string name = System.IO.Path.GetFileName(uploadFile.PostedFile.FileName);
                string extension = System.IO.Path.GetExtension(name);
                // A name that List.IsScriptFile flags stops the upload with an alert before
                // anything is written to disk.
                if (List.IsScriptFile(name))
                {
                    Response.Write("<script language=javascript>alert('不允许上传该类型的文件！');</script>");
                    return;
                }
                // The stored name uses the same timestamp-plus-random scheme as Number and keeps
                // the original extension, so two uploads with the same original name get different
                // files.
                string newName = DateTime.Now.ToString("yyyyMMddHHmmssfff") + new Random().Next(10000).ToString() + extension;
                uploadFile.PostedFile.SaveAs(Server.MapPath("/HTDD/HeTong/File/") + newName);
                // The record links the original name to the stored relative path under the current
                // Number.
                List.Insertfile(name, "HTDD/HeTong/File/" + newName, Number.Text);
                BindFjlbList();
            }
        }

        public void BindFjlbList()
        {
            // Option values are the stored file names and the option texts are the original names.
            list.Bind_DropDownList_nothing(fjlb, "select * from qp_crm_fileupload where KeyField=@key", "NewName", "Name", "@key", Number.Text);
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("HeTong.aspx");
        }

        private static object ToDate(string value)
        {
            DateTime date;
            return DateTime.TryParse(value, out date) ? date : new DateTime(1900, 1, 1);
        }

        private static int ToInt(string value)
        {
            int number;
            int.TryParse(value, out number);
            return number;
        }

        private static decimal ToDecimal(string value)
        {
            decimal number;
            decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out number);
            return number;
        }

        protected void Button6_Click(object sender, EventArgs e)
        {
            // An empty selected value stops the save with an alert, before any insert.
            if (KhId.SelectedValue == "")
            {
                Response.Write("<script language=javascript>alert('请选择客户！');</script>");
                return;
            }
            if (DropDidian.SelectedValue == "")
            {
                Response.Write("<script language=javascript>alert('请选择地址！');</script>");
                return;
            }
            long id;
            // The OUTPUT clause makes the insert return the new contract id. HtDd is fixed at 1
            // and IfDel at 0, and Zbnummber comes from the Zengpings box.
            id = List.ExeSqlid("insert into qp_crm_HeTong (Number,KhId,HtDd,Zhuti,Hetonghao,Fangshi,Jine,Fenlei,Zhuangtai,KaishiRi,JieshuRi,Didian,QianYueKH,QianYueWF,QyShijian,Beizhu,Username,Realname,NowTimes,IfDel,Zbnummber)"
                    + " output inserted.id values (@Number,@KhId,1,@Zhuti,@Hetonghao,@Fangshi,@Jine,@Fenlei,@Zhuangtai,@KaishiRi,@JieshuRi,@Didian,@QianYueKH,@QianYueWF,@QyShijian,@Beizhu,@Username,@Realname,@NowTimes,0,@Zbnummber)",
                "@Number", Number.Text,
                "@KhId", ToInt(KhId.SelectedValue),
                "@Zhuti", Zhuti.Text,
                "@Hetonghao", ToInt(Hetonghao.Text),
                "@Fangshi", ToInt(Fangshi.SelectedValue),
                "@Jine", ToDecimal(Jine.Text),
                "@Fenlei", ToInt(Fenlei.SelectedValue),
                "@Zhuangtai", ToInt(Zhuangtai.SelectedValue),
                "@KaishiRi", ToDate(KaishiRi.Text),
                "@JieshuRi", ToDate(JieshuRi.Text),
                "@Didian", ToInt(DropDidian.SelectedValue),
                "@QianYueKH", QianYueKH.Text,
                "@QianYueWF", QianYueWF.Text,
                "@QyShijian", ToDate(QyShijian.Text),
                "@Beizhu", Beizhu.Text,
                "@Username", Session["username"].ToString(),
                "@Realname", Session["realname"].ToString(),
                "@NowTimes", DateTime.Today,
                "@Zbnummber", ToDecimal(Zengpings.Text));
            // The outbound record uses the new contract id as HtDd, the same warehouse as
            // DropDidian, the signing date as Riqi and a Zhuangtai of 1. It is a separate
            // statement, so if it throws, the contract row from the first insert remains.
            List.ExeSql("insert into qp_crm_ChuKu (Biaoti,HtDd,Riqi,CkId,Zhuangtai,Beizhu,Username,Realname) values (@Biaoti,@HtDd,@Riqi,@CkId,1,'',@Username,@Realname)",
                "@Biaoti", "销售 " + Zhuti.Text,
                "@HtDd", id,
                "@Riqi", ToDate(QyShijian.Text),
                "@CkId", ToInt(DropDidian.SelectedValue),
                "@Username", Session["username"].ToString(),
                "@Realname", Session["realname"].ToString());
            List.InsertLog("新增合同[" + Zhuti.Text + "]", "我的合同");
            // The success alert runs before the browser is sent back to the contract list.
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='HeTong.aspx'</script>");
        }
    }
}
