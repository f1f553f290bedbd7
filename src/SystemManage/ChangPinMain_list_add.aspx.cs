/*
 * Provides a page for adding one product row to qp_crm_ChangPin under a product type given by the
 * typeid query string. On first load it reads that type into the typeid and typename boxes, makes
 * typename read-only and ties the submit button to the client check chknull. Button2_Click can
 * save an uploaded image under TuPian/, then inserts the form values with the image path and logs
 * the action. Both buttons then send the browser back to ChangPinMain_list.aspx for the same type.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Data.SqlClient;



namespace mivetia.SystemManage
{
    public partial class ChangPinMain_list_add : System.Web.UI.Page
    {
        /// <summary>
        /// Data helper used for every lookup, insert and log entry on this page.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        public string Contents;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs before the session check, so it is built on every request, including expired
            // ones.
            list = new ixvetro.Public.BindDrowDownList(List);
            // Without a username in session the script sends the parent frame to /main_d.aspx.
            // Response.End stops the request there, so no click handler runs for that postback.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                // Only the first GET fills the boxes; on postback typeid.Text and typename.Text
                // come back from the form, which is how Button2_Click still knows the type.
                if (!this.IsPostBack)
                {
                    string sqlstr = "select * from qp_crm_ChangPinLx where id='" + List.GetFormatStr(Request.QueryString["typeid"]) + "'";
                    SqlDataReader sqlsqlreader = List.GetList(sqlstr);
                    // GetList may return null. With no matching row both boxes stay empty, and the
                    // insert later stores an empty typeid.
                    if (sqlsqlreader != null && sqlsqlreader.Read())
                    {
                        this.typeid.Text = sqlsqlreader["id"].ToString();
                        this.typename.Text = sqlsqlreader["Name"].ToString();
                    }
                    else
                    {
                        this.typeid.Text = "";
                        this.typename.Text = "";
                    }
                    // The reader is closed whether or not a row was read.
                    if (sqlsqlreader != null) sqlsqlreader.Close();

                    BindAttribute();
                }
            }
        }
        /// <summary>
        /// 脚本函数
        /// </summary>
        public void BindAttribute()
        {
            // The type name is shown but cannot be edited in the browser; the type is fixed by the
            // query string.
            this.typename.Attributes.Add("readonly", "readonly");
            // The handler returns chknull's result, so a false result cancels the postback and
            // Button2_Click never runs.
            this.Button2.Attributes["onclick"] = "javascript:return chknull();";
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            //图片
            string DirPath = Server.MapPath("TuPian/");
            string facfile_name = string.Empty;
            string xx = string.Empty;
            // A ContentLength of 0 means no file was chosen, which takes the else branch with the
            // placeholder image.
            if (uploadFile.PostedFile.ContentLength != 0)
            {
                // GetFileName drops any client folder path and keeps only the name and extension.
                string FileName = System.IO.Path.GetFileName(uploadFile.PostedFile.FileName);
                string pFileType = System.IO.Path.GetExtension(FileName);
                // MimeMapping works from the extension only, e.g. "a.png" maps to image/png and
                // passes, while "a.txt" maps to text/plain and is rejected. The return comes
                // before any file save or insert.
                if (string.IsNullOrEmpty(pFileType) || !MimeMapping.GetMimeMapping(FileName).StartsWith("image/", StringComparison.OrdinalIgnoreCase))
                {
                    Response.Write("<script language=javascript>alert('请上传图片文件！');</script>");
                    return;
                }
                Random rnd = new Random();
                string yy = rnd.Next(10000).ToString();
                // The date and time parts are joined without zero padding and followed by a random
                // 0–9999, so the name length varies from upload to upload.
                xx = System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString() + System.DateTime.Now.Day.ToString() + System.DateTime.Now.Hour.ToString() + System.DateTime.Now.Minute.ToString() + System.DateTime.Now.Second.ToString() + System.DateTime.Now.Millisecond.ToString() + yy;
                // The file keeps its original extension and is written to the TuPian folder next
                // to this page.
                uploadFile.PostedFile.SaveAs(DirPath + xx + pFileType);
                facfile_name = xx + pFileType;


                // Value order must match the column list. KuCun and ifdel are always '0', and
                // TuPian stores the path relative to the site root. This insert differs from the
                // one at 108 only in TuPian.
                string sql = "insert into qp_crm_ChangPin (JSKucun,KuCun,ifdel,Guige,Mingcheng,typeid,BianHao,ZhuangTai,Xinghao,Danwei,Jiage,CbJiage,CeLueLS,CeLueJT,CeLueZF,CeLueVIP,TuPian,ZheKou,ShuoMing,JiShu,ChangJian,BeiZhu) values ('"
                    + JSKucun.SelectedValue + "','0','0','"
                    + List.GetFormatStr(Guige.Text) + "','"
                    + List.GetFormatStr(Mingcheng.Text) + "','"
                    + List.GetFormatStr(typeid.Text) + "','"
                    + List.GetFormatStr(BianHao.Text) + "','"
                    + ZhuangTai.SelectedValue + "','"
                    + List.GetFormatStr(Xinghao.Text) + "','"
                    + List.GetFormatStr(Danwei.Text) + "','"
                    + List.GetFormatStr(Jiage.Text) + "','"
                    + List.GetFormatStr(CbJiage.Text) + "','"
                    + List.GetFormatStr(CeLueLS.Text) + "','"
                    + List.GetFormatStr(CeLueJT.Text) + "','"
                    + List.GetFormatStr(CeLueZF.Text) + "','"
                    + List.GetFormatStr(CeLueVIP.Text) + "','"
                    + "SystemManage/TuPian/" + facfile_name + "','"
                    + List.GetFormatStr(ZheKou.Text) + "','"
                    + List.GetFormatStr(ShuoMing.Text) + "','"
                    + List.GetFormatStr(JiShu.Text) + "','"
                    + List.GetFormatStr(ChangJian.Text) + "','"
                    + List.GetFormatStr(BeiZhu.Text) + "')";


                // The row count from ExeSql is not checked, so the success alert below follows
                // either way.
                List.ExeSql(sql);
            }
            else
            {
                // With no upload the row points at the shared placeholder
                // SystemManage/TuPian/nothing.jpg.
                string sql = "insert into qp_crm_ChangPin (JSKucun,KuCun,ifdel,Guige,Mingcheng,typeid,BianHao,ZhuangTai,Xinghao,Danwei,Jiage,CbJiage,CeLueLS,CeLueJT,CeLueZF,CeLueVIP,TuPian,ZheKou,ShuoMing,JiShu,ChangJian,BeiZhu) values ('"
                   + JSKucun.SelectedValue + "','0','0','"
                   + List.GetFormatStr(Guige.Text) + "','"
                   + List.GetFormatStr(Mingcheng.Text) + "','"
                   + List.GetFormatStr(typeid.Text) + "','"
                   + List.GetFormatStr(BianHao.Text) + "','"
                    + ZhuangTai.SelectedValue + "','"
                   + List.GetFormatStr(Xinghao.Text) + "','"
                   + List.GetFormatStr(Danwei.Text) + "','"
                   + List.GetFormatStr(Jiage.Text) + "','"
                   + List.GetFormatStr(CbJiage.Text) + "','"
                   + List.GetFormatStr(CeLueLS.Text) + "','"
                   + List.GetFormatStr(CeLueJT.Text) + "','"
                   + List.GetFormatStr(CeLueZF.Text) + "','"
                   + List.GetFormatStr(CeLueVIP.Text) + "','"
                   + "SystemManage/TuPian/nothing.jpg','"
                   + List.GetFormatStr(ZheKou.Text) + "','"
                   + List.GetFormatStr(ShuoMing.Text) + "','"
                   + List.GetFormatStr(JiShu.Text) + "','"
                   + List.GetFormatStr(ChangJian.Text) + "','"
                   + List.GetFormatStr(BeiZhu.Text) + "')";
                List.ExeSql(sql);
            }
            // typeid is URL-encoded for the query string, then JavaScript-string-encoded so it
            // fits inside the single-quoted script literal.
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='ChangPinMain_list.aspx?typeid=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(typeid.Text)) + "'</script>");
            // The log is written after the script is queued, with the product name passed through
            // GetFormatStr.
            List.InsertLog("新增" + List.GetFormatStr(Mingcheng.Text) + "", "产品基本信息");
        }
        /// <summary>
        /// 返回按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Button1_Click(object sender, EventArgs e)
        {
            // The return button skips saving and passes the incoming typeid through unchanged.
            Response.Redirect("ChangPinMain_list.aspx?typeid=" + Request.QueryString["typeid"] + "");
        }
    }
}
