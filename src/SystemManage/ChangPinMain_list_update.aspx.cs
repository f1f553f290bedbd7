/*
 * On first load, one product row from qp_crm_ChangPin is read into the edit form; on submit, the
 * form is written back to that same row. ProductId picks the row in both steps, and the typeid box
 * carries the category to the return link. An uploaded image is saved under TuPian/ and its path
 * replaces the stored one. Without an upload, the TuPian column is left out of the update.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI.WebControls;

namespace mivetia.SystemManage
{
    /// <summary>
    /// 修改产品：产品列表的“修改”按钮打开（?id=产品id&amp;typeid=分类id），字段同新增产品页。
    /// 不上传新图片时保留原图片。
    /// </summary>
    public partial class ChangPinMain_list_update : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();

        /// <summary>
        /// Reads the id query value on every access, so a missing or non-numeric value gives 0.
        /// </summary>
        private int ProductId
        {
            get
            {
                int id;
                int.TryParse(Request.QueryString["id"], out id);
                return id;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (!IsPostBack)
            {
                // If no row matches, the reader is still disposed and every field stays empty.
                using (SqlDataReader dr = List.GetList("select * from qp_crm_ChangPin where id=@id", "@id", ProductId))
                {
                    if (dr.Read())
                    {
                        Mingcheng.Text = dr["Mingcheng"].ToString();
                        typeid.Text = dr["typeid"].ToString();
                        BianHao.Text = dr["BianHao"].ToString();
                        Guige.Text = dr["Guige"].ToString();
                        Xinghao.Text = dr["Xinghao"].ToString();
                        Danwei.Text = dr["Danwei"].ToString();
                        Jiage.Text = dr["Jiage"].ToString();
                        CbJiage.Text = dr["CbJiage"].ToString();
                        CeLueLS.Text = dr["CeLueLS"].ToString();
                        CeLueJT.Text = dr["CeLueJT"].ToString();
                        CeLueZF.Text = dr["CeLueZF"].ToString();
                        CeLueVIP.Text = dr["CeLueVIP"].ToString();
                        ZheKou.Text = dr["ZheKou"].ToString();
                        ShuoMing.Text = dr["ShuoMing"].ToString();
                        JiShu.Text = dr["JiShu"].ToString();
                        ChangJian.Text = dr["ChangJian"].ToString();
                        BeiZhu.Text = dr["BeiZhu"].ToString();
                        // Radio lists are set through Select, so a stored value that no item has
                        // leaves the current choice unchanged.
                        Select(ZhuangTai, dr["ZhuangTai"].ToString());
                        Select(JSKucun, dr["JSKucun"].ToString());
                    }
                }
                // Must run after the reader block, because it uses the typeid.Text that block just
                // filled.
                typename.Text = List.TypeCode("qp_crm_ChangPinLx", typeid.Text);
                BindAttribute();
            }
        }

        /// <summary>
        /// Selects only an item whose value matches exactly; for example, a stored "3" with items
        /// "1" and "2" changes nothing.
        /// </summary>
        private static void Select(ListControl control, string value)
        {
            if (control.Items.FindByValue(value) != null)
                control.SelectedValue = value;
        }

        /// <summary>
        /// A failed parse returns 0: "12.50" gives 12.50, while "" or "abc" gives 0, so blank
        /// prices are saved as 0.
        /// </summary>
        private static decimal ToDecimal(string text)
        {
            decimal value;
            decimal.TryParse(text, out value);
            return value;
        }

        public void BindAttribute()
        {
            this.typename.Attributes.Add("readonly", "readonly");
            this.Button2.Attributes["onclick"] = "javascript:return chknull();";
        }

        //提交：修改产品，上传了图片时换成新图片
        protected void Button2_Click(object sender, EventArgs e)
        {
            string tupian = null;
            // Only a posted file with content counts as an upload; otherwise tupian stays null.
            if (uploadFile.PostedFile != null && uploadFile.PostedFile.ContentLength != 0)
            {
                string FileName = System.IO.Path.GetFileName(uploadFile.PostedFile.FileName);
                string pFileType = System.IO.Path.GetExtension(FileName);
                // The type is judged from the file name's extension through MimeMapping. "a.png"
                // maps to image/png and passes; "a.txt", or a name with no extension, stops here
                // with nothing updated.
                if (string.IsNullOrEmpty(pFileType) || !MimeMapping.GetMimeMapping(FileName).StartsWith("image/", StringComparison.OrdinalIgnoreCase))
                {
                    Response.Write("<script language=javascript>alert('请上传图片文件！');</script>");
                    return;
                }
                // The new name is a millisecond timestamp plus a random 0–9999 suffix, and the
                // original extension is kept.
                string xx = DateTime.Now.ToString("yyyyMMddHHmmssfff") + new Random().Next(10000).ToString();
                uploadFile.PostedFile.SaveAs(Server.MapPath("TuPian/") + xx + pFileType);
                tupian = "SystemManage/TuPian/" + xx + pFileType;
            }
            // "@TuPian" is always passed, but the SQL names it only when tupian was set, so an
            // update without an upload keeps the old image. JSKucun is stored as 2 only when "2"
            // is picked and as 1 otherwise.
            List.ExeSql("update qp_crm_ChangPin set Mingcheng=@Mingcheng,BianHao=@BianHao,Guige=@Guige,Xinghao=@Xinghao,Danwei=@Danwei,"
                    + "Jiage=@Jiage,CbJiage=@CbJiage,ZhuangTai=@ZhuangTai,JSKucun=@JSKucun,CeLueLS=@CeLueLS,CeLueJT=@CeLueJT,CeLueZF=@CeLueZF,CeLueVIP=@CeLueVIP,"
                    + "ZheKou=@ZheKou,ShuoMing=@ShuoMing,JiShu=@JiShu,ChangJian=@ChangJian,BeiZhu=@BeiZhu"
                    + (tupian == null ? "" : ",TuPian=@TuPian") + " where id=@id",
                "@Mingcheng", Mingcheng.Text,
                "@BianHao", BianHao.Text,
                "@Guige", Guige.Text,
                "@Xinghao", Xinghao.Text,
                "@Danwei", Danwei.Text,
                "@Jiage", ToDecimal(Jiage.Text),
                "@CbJiage", ToDecimal(CbJiage.Text),
                "@ZhuangTai", ZhuangTai.SelectedValue,
                "@JSKucun", JSKucun.SelectedValue == "2" ? 2 : 1,
                "@CeLueLS", CeLueLS.Text,
                "@CeLueJT", CeLueJT.Text,
                "@CeLueZF", CeLueZF.Text,
                "@CeLueVIP", CeLueVIP.Text,
                "@ZheKou", ZheKou.Text,
                "@ShuoMing", ShuoMing.Text,
                "@JiShu", JiShu.Text,
                "@ChangJian", ChangJian.Text,
                "@BeiZhu", BeiZhu.Text,
                "@TuPian", tupian,
                "@id", ProductId);
            List.InsertLog("修改" + Mingcheng.Text, "产品基本信息");
            // typeid is URL-encoded and then JavaScript-string-encoded, because it sits inside a
            // script string literal.
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='ChangPinMain_list.aspx?typeid=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(typeid.Text)) + "'</script>");
        }

        //返回按钮
        protected void Button1_Click(object sender, EventArgs e)
        {
            // The back link takes typeid from the query string, not from the hidden box.
            Response.Redirect("ChangPinMain_list.aspx?typeid=" + HttpUtility.UrlEncode(Request.QueryString["typeid"]));
        }
    }
}
