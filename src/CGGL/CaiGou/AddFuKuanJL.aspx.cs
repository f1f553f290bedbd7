/*
 * Records a payment against an existing payment plan. The plan row in qp_crm_FuKuanJH picked by
 * the query-string id prefills the form, and submitting inserts a qp_crm_FuKuanJL row and sets
 * that plan's Huikuan to '2'. Page_Load checks Session["username"] on every request, and fills the
 * fields and binds the Fangshi and Fenlei lists only on the first load. View state carries those
 * values into the postback. Button1_Click reads the id from the query string again, so the
 * postback must keep the same URL.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace mivetia.CGGL.CaiGou
{
    public class AddFuKuanJL : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label CgName;
        protected TextBox HuikuanRq;
        protected DropDownList Qici;
        protected TextBox Jine;
        protected TextBox WbBeizhu;
        protected RadioButtonList Fapiao;
        protected DropDownList Fangshi;
        protected DropDownList Fenlei;
        protected TextBox Beizhu;
        protected Button Button1;
        protected TextBox CgId;

        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null)
            {
                // With no session the script sends the parent window to /main_d.aspx, and
                // Response.End stops the request, so neither the form fill nor Button1_Click runs.
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!Page.IsPostBack)
                {
                    string webUrl = "select * from qp_crm_FuKuanJH where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    SqlDataReader myReader = List.GetList(webUrl);
                    // A missing or unmatched id leaves the fields empty, but the page still
                    // renders and the lists are still bound.
                    if (myReader != null && myReader.Read())
                    {
                        CgName.Text = List.TypeCodecrm("Zhuti", "qp_crm_CaiGou", myReader["CgId"].ToString());
                        CgId.Text = myReader["CgId"].ToString();
                        // DateTime.Parse throws on an empty or unparsable HuikuanRq. The short
                        // date follows the server culture, so that is the format posted back into
                        // the insert.
                        HuikuanRq.Text = DateTime.Parse(myReader["HuikuanRq"].ToString()).ToShortDateString();
                        Qici.SelectedValue = myReader["Qici"].ToString();
                        Jine.Text = myReader["Jine"].ToString();
                        WbBeizhu.Text = myReader["WbBeizhu"].ToString();
                    }
                    if (myReader != null)
                    {
                        myReader.Close();
                    }
                    BindAttribute();
                    string webUrl1 = "select * from qp_crm_DataFile where type=31 and ifdel=0";
                    list.Bind_DropDownList_kong(Fangshi, webUrl1, "id", "Name");
                    string webUrl2 = "select * from qp_crm_DataFile where type=18 and ifdel=0";
                    list.Bind_DropDownList_kong(Fenlei, webUrl2, "id", "Name");
                }
            }
        }
        /// <summary>
        /// 控件属性设置
        /// </summary>
        public void BindAttribute()
        {
            CgName.Attributes.Add("readonly", "readonly");
            HuikuanRq.Attributes.Add("readonly", "readonly");
            // A false return from chknull() cancels the postback, so Button1_Click runs only when
            // the client check passes.
            Button1.Attributes["onclick"] = "javascript:return chknull();";
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            // NowTimes is today's server date with no time part. CgId comes from the text box
            // filled on first load, not from a fresh read of the plan row.
            string webUrl = "insert into qp_crm_FuKuanJL (Username,Realname,NowTimes,CgId,HuikuanRq,Qici,Jine,WbBeizhu,Fapiao,Fangshi,Fenlei,Beizhu) values ('" + List.GetFormatStr(Convert.ToString(Session["Username"])) + "','" + List.GetFormatStr(Convert.ToString(Session["Realname"])) + "','" + DateTime.Now.ToShortDateString() + "','" + List.GetFormatStr(CgId.Text) + "','" + List.GetFormatStr(HuikuanRq.Text) + "','" + List.GetFormatStr(Qici.SelectedValue) + "','" + List.GetFormatStr(Jine.Text) + "','" + List.GetFormatStr(WbBeizhu.Text) + "','" + List.GetFormatStr(Fapiao.SelectedValue) + "','" + List.GetFormatStr(Fangshi.SelectedValue) + "','" + List.GetFormatStr(Fenlei.SelectedValue) + "','" + List.GetFormatStr(Beizhu.Text) + "')";
            List.ExeSql(webUrl);
            // This runs after the insert, so a missing or non-numeric id makes int.Parse throw
            // with the payment row already written and the plan left unchanged.
            string jur = "Update qp_crm_FuKuanJH   Set  Huikuan='2' where id='" + int.Parse(Request.QueryString["id"]) + "'";
            List.ExeSql(jur);
            List.InsertLog("新增回款记录", "合同/订单");
            Response.Write("<script language=javascript>alert('提交成功！');window.close();</script>");
        }
    }
}
