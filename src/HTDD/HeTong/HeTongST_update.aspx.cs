/*
 * Edits the qp_crm_HeTong row named by the id query value. The first load binds three dropdowns,
 * sets client attributes and copies the row into the controls. Every request then rebinds the
 * attachment list fjlb from qp_crm_fileupload rows keyed by the Number text. Button4 saves an
 * uploaded file under File/ and records it against that Number. Button6 writes the edited fields
 * back and logs, and Button2 returns to HeTongST.aspx with the same id.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace mivetia.HTDD.HeTong
{
    public partial class HeTongST_update : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, System.EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            // A missing session user gets an alert, the parent window moves to /main_d.aspx, and
            // Response.End ends the request.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!IsPostBack)
                {
                    // Dropdowns are bound before the row is read, because assigning SelectedValue
                    // to Fangshi and Fenlei needs their items to exist already.
                    BindDroList();
                    BindAttribute();
                    string Sql = "select * from qp_crm_HeTong  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    SqlDataReader dr = List.GetList(Sql);
                    // If GetList returns null or the id matches no row, the controls keep their
                    // bound defaults and the page still shows.
                    if (dr != null && dr.Read())
                    {
                        Number.Text = dr["Number"].ToString();
                        KhId.Text = dr["KhId"].ToString();
                        // KhName shows the name List.TypeCode finds in qp_crm_Customer for the
                        // stored KhId. KhId keeps the raw id, which is what Button6 saves.
                        KhName.Text = List.TypeCode("qp_crm_Customer", dr["KhId"].ToString());
                        Zhuti.Text = dr["Zhuti"].ToString();
                        Hetonghao.Text = dr["Hetonghao"].ToString();
                        Fangshi.SelectedValue = dr["Fangshi"].ToString();
                        Jine.Text = dr["Jine"].ToString();
                        Fenlei.SelectedValue = dr["Fenlei"].ToString();
                        Zhuangtai.SelectedValue = dr["Zhuangtai"].ToString();
                        // Dates are shown as short dates in the server culture. An empty column
                        // yields "" and DateTime.Parse then throws a FormatException.
                        KaishiRi.Text = DateTime.Parse(dr["KaishiRi"].ToString()).ToShortDateString();
                        JieshuRi.Text = DateTime.Parse(dr["JieshuRi"].ToString()).ToShortDateString();
                        QyShijian.Text = DateTime.Parse(dr["QyShijian"].ToString()).ToShortDateString();
                        Didian.Text = dr["Didian"].ToString();
                        QianYueKH.Text = dr["QianYueKH"].ToString();
                        QianYueWF.Text = dr["QianYueWF"].ToString();
                        Beizhu.Text = dr["Beizhu"].ToString();
                    }
                    if (dr != null) { dr.Close(); }
                }
                // This runs outside the IsPostBack block and after Number is filled, so the
                // attachment list follows the current Number on every request.
                BindFjlbList();
                
            }
        }
        public void BindDroList()
        {
            // normalcontent lists every realname in qp_crm_Username, using realname as both text
            // and value.
            string where1 = "select realname from qp_crm_Username where  1=1";
            list.Bind_DropDownList_kong(normalcontent, where1, "realname", "realname");

            string fangshi = "select * from qp_crm_DataFile where type=31 and ifdel=0";
            list.Bind_DropDownList_kong(Fangshi, fangshi, "id", "Name");
            string fenlei = "select * from qp_crm_DataFile where type=17 and ifdel=0";
            list.Bind_DropDownList_kong(Fenlei, fenlei, "id", "Name");
        }
        public void BindAttribute()
        {
            // readonly stops typing into these boxes in the browser, while their values are still
            // posted back.
            KaishiRi.Attributes.Add("readonly", "readonly");
            JieshuRi.Attributes.Add("readonly", "readonly");
            QyShijian.Attributes.Add("readonly", "readonly");
            KhName.Attributes.Add("readonly", "readonly");
            Button6.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";
            // Each onclick returns its script's result; a false result cancels that button's
            // postback.
            Button4.Attributes["onclick"] = "javascript:return checkForm();";
            Button3.Attributes["onclick"] = "javascript:return delfj();";
            Button12.Attributes["onclick"] = "javascript:return openfile();";
        }
        protected void Button4_Click(object sender, EventArgs e)
        {
            // Files are stored in the File folder beside this page, mapped to a physical path.
            string tofiledir = Server.MapPath("File/");
            string new_name = string.Empty;
            string rename = string.Empty;
            // A zero-length post, such as when no file is chosen, saves nothing and leaves fjlb
            // unchanged.
            if (uploadFile.PostedFile.ContentLength != 0)
            {
                string name = System.IO.Path.GetFileName(uploadFile.PostedFile.FileName);
                string lastname = System.IO.Path.GetExtension(name);
                // When List.IsScriptFile flags the name, an alert is written and the handler
                // returns before anything is saved.
                if (List.IsScriptFile(name))
                {
                    Response.Write("<script language=javascript>alert('不允许上传该类型的文件！');</script>");
                    return;
                }
                Random ran = new Random();
                string suiji = ran.Next(10000).ToString();
                // The new name joins the year, month, day, hour, minute, second and millisecond
                // without zero padding, then adds a random 0–9999 suffix. For example, month 1 day
                // 12 and month 11 day 2 both produce "112" in that part.
                rename = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString() + DateTime.Now.Millisecond.ToString() + suiji;
                uploadFile.PostedFile.SaveAs(tofiledir + rename + lastname);
                new_name = rename + lastname;

                // The record keeps the original name, the site-relative path under
                // HTDD/HeTong/File/, and Number as its key. It is rebound here because Page_Load's
                // bind ran before this click.
                List.Insertfile(name, "HTDD/HeTong/File/" + new_name + "", Number.Text);
                BindFjlbList();
            }
        }
        public void BindFjlbList()
        {
            string sql = "select * from qp_crm_fileupload where KeyField='" + List.GetFormatStr(Number.Text) + "'";
            // fjlb shows the original Name and carries NewName, the stored path, as its value.
            list.Bind_DropDownList_nothing(fjlb, sql, "NewName", "Name");
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // The id query value is passed on unchanged.
            Response.Redirect("HeTongST.aspx?id=" + Request.QueryString["id"] + "");
        }

        protected void Button6_Click(object sender, EventArgs e)
        {
            // int.Parse throws if id is missing or not an integer, and then no update runs.
            // Zhuangtai.Text on a RadioButtonList returns its selected value. Number and KhName
            // are never written.
            string sql = "Update qp_crm_HeTong   Set KhId='" + List.GetFormatStr(KhId.Text) + "',Zhuti='" + List.GetFormatStr(Zhuti.Text) + "',Hetonghao='" + List.GetFormatStr(Hetonghao.Text) + "',Fangshi='" + Fangshi.SelectedValue + "',Jine='" + List.GetFormatStr(Jine.Text) + "',Fenlei='" + Fenlei.SelectedValue + "',Zhuangtai='" + List.GetFormatStr(Zhuangtai.Text) + "',KaishiRi='" + List.GetFormatStr(KaishiRi.Text) + "',JieshuRi='" + List.GetFormatStr(JieshuRi.Text) + "',Didian='" + List.GetFormatStr(Didian.Text) + "',QianYueKH='" + List.GetFormatStr(QianYueKH.Text) + "',QianYueWF='" + List.GetFormatStr(QianYueWF.Text) + "',QyShijian='" + List.GetFormatStr(QyShijian.Text) + "',Beizhu='" + List.GetFormatStr(Beizhu.Text) + "'  where id='" + int.Parse(Request.QueryString["id"]) + "'";
            List.ExeSql(sql);
            List.InsertLog("修改合同[" + Zhuti.Text + "]", "我的合同");
            // After the alert, the browser goes to the detail page for the same id.
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='HeTongST.aspx?id=" + Request.QueryString["id"] + "'</script>");
        }
    }
}
