/*
 * Loads one purchase record from qp_crm_CaiGou, chosen by the query-string id, into an edit form,
 * attaches uploaded files to it and writes the edited fields back. Page_Load turns away requests
 * with no session user. On the first request it fills the dropdowns, wires the button scripts and
 * copies the row into the controls. On every request it rebinds the attachment list, which is
 * keyed by the record's Number.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace mivetia.PublicPage
{
    public partial class CaiGouST_update : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Built here, not at the field, so it exists before BindDroList and BindFjlbList use
            // it.
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null)
            {
                // Without a session user the page alerts and redirects the parent frame, and
                // Response.End stops the rest of the request.
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            if (Page.IsPostBack==false)
            {
                // The dropdowns are filled before the row is read, so the stored Fenlei value can
                // be selected among their items.
                BindDroList();
                BindAttribute();
                string sqllist = "select * from qp_crm_CaiGou  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                SqlDataReader sqldrlist = List.GetList(sqllist);
                if (sqldrlist != null && sqldrlist.Read())
                {
                    Number.Text = sqldrlist["Number"].ToString();
                    GysId.Text = sqldrlist["GysId"].ToString();
                    GysName.Text = List.TypeCodecrm("Mingcheng", "qp_crm_GongyinShang", sqldrlist["GysId"].ToString());
                    Zhuti.Text = sqldrlist["Zhuti"].ToString();
                    // The stored date is re-parsed and shown as a short date in the server
                    // culture, which drops the time part.
                    Riqi.Text = DateTime.Parse(sqldrlist["Riqi"].ToString()).ToShortDateString();             
                    Danhao.Text = sqldrlist["Danhao"].ToString();
                    Jine.Text = sqldrlist["Jine"].ToString();
                    Fenlei.SelectedValue = sqldrlist["Fenlei"].ToString();
                    Zhuangtai.SelectedValue = sqldrlist["Zhuangtai"].ToString();
                    QianYueKH.Text = sqldrlist["QianYueKH"].ToString();
                    QianYueWF.Text = sqldrlist["QianYueWF"].ToString();
                    Beizhu.Text = sqldrlist["Beizhu"].ToString();
                }
                if (sqldrlist != null)
                {
                    sqldrlist.Close();
                }
                
            }          
            // This runs on postbacks too, and Number keeps its value through the form post, so the
            // list stays tied to the same record.
            BindFjlbList();
        }
        public void BindDroList()
        {
            string sql2 = "select realname from qp_crm_Username where  1=1";
            list.Bind_DropDownList_kong(normalcontent, sql2, "realname", "realname");
            string sqlzt8 = "select * from qp_crm_DataFile where type=34 and ifdel=0";
            list.Bind_DropDownList_kong(Fenlei, sqlzt8, "id", "Name");
        }
        public void BindAttribute() {
            Riqi.Attributes.Add("readonly", "readonly");GysName.Attributes.Add("readonly", "readonly");
            // Each onclick returns the result of a client-side check, and a false result cancels
            // the postback.
            Button6.Attributes["onclick"] = "javascript:return chknull();";
            Button4.Attributes["onclick"] = "javascript:return checkForm();";
            Button3.Attributes["onclick"] = "javascript:return delfj();";
            Button12.Attributes["onclick"] = "javascript:return openfile();";
        
        }
        protected void Button4_Click(object sender, EventArgs e)
        {
            string savepath = Server.MapPath("/CGGL/CaiGou/File/");
            string path = string.Empty;
            string filename = string.Empty;
            //判断是否有附件
            if (uploadFile.PostedFile.ContentLength != 0)
            {//取得上传文件的文件名
                string name = System.IO.Path.GetFileName(uploadFile.PostedFile.FileName);
                //取得文件的扩展名
                string extendname = System.IO.Path.GetExtension(name);
                if (List.IsScriptFile(name))
                {
                    Response.Write("<script language=javascript>alert('不允许上传该类型的文件！');</script>");
                    return;
                }
                Random rsd = new Random();
                string rad = rsd.Next(10000).ToString();
                // The name joins the unpadded date and time parts with a random number from 0 to
                // 9999, and the original name is kept only in the database row.
                filename = System.DateTime.Now.Year + System.DateTime.Now.Month.ToString() + System.DateTime.Now.Day.ToString() + System.DateTime.Now.Hour.ToString() + System.DateTime.Now.Minute.ToString() + System.DateTime.Now.Second.ToString() + System.DateTime.Now.Millisecond.ToString() + rad;
                //上传并保存
                uploadFile.PostedFile.SaveAs(savepath + filename + extendname);
                path = filename + extendname;
                // The row is keyed by Number.Text, the key BindFjlbList filters on, so the rebind
                // right after shows the new file.
                List.Insertfile(name, "/CGGL/CaiGou/File/" + path + "", Number.Text);
                BindFjlbList();
            }
        }
        public void BindFjlbList() {
            string sqll = "select * from qp_crm_fileupload where KeyField='" + List.GetFormatStr(Number.Text) + "'";//(Number) 通过基本信息中的编号
            list.Bind_DropDownList_nothing(fjlb, sqll, "NewName", "Name");
        }
        protected void Button6_Click(object sender, EventArgs e)
        {//根据编辑状态更新数据
            // The id goes through int.Parse, so a missing or non-numeric id throws before the
            // update runs.
            string sql = "Update qp_crm_CaiGou   Set Zhuti='" + List.GetFormatStr(Zhuti.Text) + "',GysId='" + List.GetFormatStr(GysId.Text) + "',Riqi='" + List.GetFormatStr(Riqi.Text) + "',Danhao='" + List.GetFormatStr(Danhao.Text) + "',Jine='" + List.GetFormatStr(Jine.Text) + "',Fenlei='" + Fenlei.SelectedValue + "',QianYueKH='" + List.GetFormatStr(QianYueKH.Text) + "',QianYueWF='" + List.GetFormatStr(QianYueWF.Text) + "',Beizhu='" + List.GetFormatStr(Beizhu.Text) + "',Zhuangtai='" + Zhuangtai.SelectedValue + "'  where id='" + int.Parse(Request.QueryString["id"]) + "'";
            List.ExeSql(sql);
            List.InsertLog("修改采购管理[" + Zhuti.Text + "]","采购管理");
            Response.Write("<script language=javascript>alert('提交成功！');window.close();</script>");        
        }
    }
}
