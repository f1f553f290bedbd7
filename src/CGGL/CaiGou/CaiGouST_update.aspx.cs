/*
 * Edits one qp_crm_CaiGou record, chosen by the query-string id, and keeps a list of files
 * attached to it. On the first request Page_Load fills the normalcontent and Fenlei drop-downs,
 * sets client click handlers and loads the row into the form. BindFjlbList then runs on every
 * request, listing uploads whose KeyField equals the Number text. Button4_Click saves an upload
 * under File/ with a time-based name and records it against Number. Button6_Click writes the
 * edited fields back, and Button2_Click redirects to CaiGouST.aspx with the same id.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ixvetro.Public;
using System.IO;

namespace mivetia.CGGL.CaiGou
{
    public partial class CaiGouST_update : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        /// <summary>
        /// Wraps the Db instance; Page_Load creates it before any binding method uses it.
        /// </summary>
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null) //用户未登录
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else                               //用户已登录
            {
                if (!Page.IsPostBack)
                {
                    // The drop-downs are bound before the row is read, so Fenlei.SelectedValue can
                    // match a loaded item; a ListControl throws ArgumentOutOfRangeException when
                    // the value is not among its items.
                    BindDroList();
                    BindAttribute();
                    string sql0 = "select * from qp_crm_CaiGou  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    SqlDataReader reader0;
                    reader0 = List.GetList(sql0);
                    if (reader0 != null && reader0.Read())
                    {
                        Number.Text = reader0["Number"].ToString();
                        GysId.Text = reader0["GysId"].ToString();
                        GysName.Text = List.TypeCodecrm("Mingcheng", "qp_crm_GongyinShang", reader0["GysId"].ToString());
                        Zhuti.Text = reader0["Zhuti"].ToString();
                        // DateTime.Parse throws on an empty or non-date Riqi; the box gets the
                        // short date text, which Button6_Click later writes back as it stands.
                        Riqi.Text = DateTime.Parse(reader0["Riqi"].ToString()).ToShortDateString();
                        Danhao.Text = reader0["Danhao"].ToString();
                        Jine.Text = reader0["Jine"].ToString();
                        Fenlei.SelectedValue = reader0["Fenlei"].ToString();
                        Zhuangtai.SelectedValue = reader0["Zhuangtai"].ToString();
                        QianYueKH.Text = reader0["QianYueKH"].ToString();
                        QianYueWF.Text = reader0["QianYueWF"].ToString();
                        Beizhu.Text = reader0["Beizhu"].ToString();
                    }
                    if (reader0 != null)
                    {
                        reader0.Close();
                    }
                }
                // This sits outside the IsPostBack check, so the file list is rebound on every
                // request, using the Number value loaded on the first one.
                BindFjlbList();
            }
        }
        public void BindDroList()
        {
            // The 1=1 condition adds no filter, so every realname is listed.
            string sql = "select realname from qp_crm_Username where  1=1";
            list.Bind_DropDownList_kong(normalcontent, sql, "realname", "realname");
            // Fenlei lists qp_crm_DataFile rows with type 34 and ifdel=0, using id as the value
            // and Name as the text.
            string sql3 = "select * from qp_crm_DataFile where type=34 and ifdel=0";
            list.Bind_DropDownList_kong(Fenlei, sql3, "id", "Name");
        }
        public void BindAttribute()
        {
            Riqi.Attributes.Add("readonly", "readonly");
            GysName.Attributes.Add("readonly", "readonly");
            Button6.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";
            Button4.Attributes["onclick"] = "javascript:return checkForm();";
            Button3.Attributes["onclick"] = "javascript:return delfj();";
            Button12.Attributes["onclick"] = "javascript:return openfile();";
        }
        protected void Button4_Click(object sender, EventArgs e)
        {
            // Server.MapPath resolves File/ against this page's folder, which matches the
            // CGGL/CaiGou/File/ path stored with the record.
            string filepath = Server.MapPath(@"File/");
            string file = string.Empty;
            string rename = string.Empty;
            // A ContentLength of zero skips the upload with no message.
            if (uploadFile.PostedFile.ContentLength != 0)
            {
                string fileName = System.IO.Path.GetFileName(uploadFile.PostedFile.FileName);
                string extendName = System.IO.Path.GetExtension(fileName);
                // A name that IsScriptFile flags is refused with an alert before anything is
                // saved.
                if (List.IsScriptFile(fileName))
                {
                    Response.Write("<script language=javascript>alert('不允许上传该类型的文件！');</script>");
                    return;
                }
                Random rm = new Random();
                string suiji = rm.Next(10000).ToString();
                // The date and time parts are not zero-padded, so month 1 day 12 and month 11 day
                // 2 both give 112. The random suffix from 0 to 9999 makes equal names less likely.
                rename = (DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString() + DateTime.Now.Millisecond.ToString() + suiji);
                // The saved file keeps the extension of the uploaded name; only the part before it
                // is replaced.
                uploadFile.PostedFile.SaveAs(filepath + rename + extendName);
                file = rename + extendName;
                //写入附件库
                List.Insertfile(fileName, "CGGL/CaiGou/File/" + file + "", Number.Text);
                // Page_Load bound the list before this handler ran, so it is rebound here to show
                // the new file in this response.
                BindFjlbList();
            }
        }
        public void BindFjlbList()
        {
            // KeyField is compared with the Number text, the same key Button4_Click passes to
            // Insertfile.
            string Sql = "select * from qp_crm_fileupload where KeyField='" + List.GetFormatStr(Number.Text) + "'";
            // Each item's value is the stored NewName and its text the Name column.
            list.Bind_DropDownList_nothing(fjlb, Sql, "NewName", "Name");
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            // The id is passed on as it came in the query string.
            Response.Redirect("CaiGouST.aspx?id=" + Request.QueryString["id"] + "");
        }

        protected void Button6_Click(object sender, EventArgs e)
        {
            // Every shown column except Number is rewritten from the form. int.Parse throws for a
            // missing or non-numeric id, so in that case the SQL is never run.
            string sql = "Update qp_crm_CaiGou   Set Zhuti='"
                + List.GetFormatStr(Zhuti.Text)
                + "',GysId='" + List.GetFormatStr(GysId.Text)
                + "',Riqi='" + List.GetFormatStr(Riqi.Text)
                + "',Danhao='" + List.GetFormatStr(Danhao.Text)
                + "',Jine='" + List.GetFormatStr(Jine.Text)
                + "',Fenlei='" + List.GetFormatStr(Fenlei.SelectedValue)
                + "',QianYueKH='" + List.GetFormatStr(QianYueKH.Text)
                + "',QianYueWF='" + List.GetFormatStr(QianYueWF.Text)
                + "',Beizhu='" + List.GetFormatStr(Beizhu.Text)
                + "',Zhuangtai='" + List.GetFormatStr(Zhuangtai.SelectedValue)
                + "'  where id='" + int.Parse(Request.QueryString["id"]) + "'";
            List.ExeSql(sql);
            List.InsertLog("修改采购管理[" + Zhuti.Text + "]", "采购管理");
            // After the alert the browser goes to the same CaiGouST.aspx address that
            // Button2_Click redirects to.
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='CaiGouST.aspx?id=" + Request.QueryString["id"] + "'</script>");
        }


    }
}
