/*
 * Records a payment against a purchase, starting from one qp_crm_Fapiao row chosen by the id in
 * the query string. On first load the page copies that row's CgId, date, Qici and Jine into the
 * form, looks up the purchase title for display, and binds the Fangshi and Fenlei dropdowns.
 * Button1_Click inserts a qp_crm_FuKuanJL row from the form. It then sets Huikuan to '2' on the
 * same qp_crm_Fapiao id, logs the action, reloads the opener window and closes this one.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace mivetia.CGGL.FuKuanJL
{
public class AddFuKuanJLKP : System.Web.UI.Page
{
    protected HtmlHead Head1;
    protected HtmlForm form1;
    protected TextBox CgName;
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
	ixvetro.Public.BindDrowDownList list=null;
    protected void Page_Load(object sender, EventArgs e)
    {
        list = new ixvetro.Public.BindDrowDownList(List);
        if (Session["username"] == null)
        {
            Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
            Response.End();
        }
        else
        {
            if (!this.IsPostBack)
            {
                //根据传过来的Id得到记录
                string sqlStr = "select * from qp_crm_Fapiao where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                SqlDataReader sqlReader = List.GetList(sqlStr);
                // With no matching row, the fields stay empty but the reader is closed and the
                // dropdowns are still bound.
                if ((sqlReader != null) && (sqlReader.Read()))
                {
                    CgName.Text = List.TypeCodecrm("Zhuti", "qp_crm_CaiGou", sqlReader["CgId"].ToString());
                    CgId.Text = sqlReader["CgId"].ToString();
                    // The invoice's Riqi becomes the proposed HuikuanRq, shown as a short date; an
                    // empty or non-date value makes DateTime.Parse throw.
                    HuikuanRq.Text = DateTime.Parse(sqlReader["Riqi"].ToString()).ToShortDateString();
                    // Selecting by value needs an item in Qici whose value equals the stored Qici.
                    Qici.SelectedValue = sqlReader["Qici"].ToString();
                    Jine.Text = sqlReader["Jine"].ToString();
                }
                if (sqlReader != null)
                {
                    sqlReader.Close();
                }
                BindAttribute();
            string sqlStrFangshi;
            sqlStrFangshi = "select * from qp_crm_DataFile where type=31 and ifdel=0";
            // Fangshi lists qp_crm_DataFile rows of type 31 and Fenlei rows of type 18, skipping
            // those flagged deleted, with id as the value and Name as the text.
            list.Bind_DropDownList_kong(Fangshi, sqlStrFangshi, "id", "Name");
                string sqlStrFenlei;
            sqlStrFenlei = "select * from qp_crm_DataFile where type=18 and ifdel=0";
            list.Bind_DropDownList_kong(Fenlei, sqlStrFenlei, "id", "Name");

            }
        }
    }
    public void BindAttribute()
    {
        CgName.Attributes.Add("readonly", "readonly");
        HuikuanRq.Attributes.Add("readonly", "readonly");
        Button1.Attributes["onclick"] = "javascript:return chknull();";
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
            // CgId comes from the box filled at load, not from the readonly title box. NowTimes is
            // today's short date.
            string strSql = "insert into qp_crm_FuKuanJL (Username,Realname,NowTimes,CgId,HuikuanRq,Qici,Jine,WbBeizhu,Fapiao,Fangshi,Fenlei,Beizhu) values ('" + List.GetFormatStr(Convert.ToString(Session["Username"])) + "','" + List.GetFormatStr(Convert.ToString(Session["Realname"])) + "','" + DateTime.Now.ToShortDateString() + "','" + List.GetFormatStr(CgId.Text) + "','" + List.GetFormatStr(HuikuanRq.Text) + "','" + List.GetFormatStr(Qici.SelectedValue) + "','" + List.GetFormatStr(Jine.Text) + "','" + List.GetFormatStr(WbBeizhu.Text) + "','" + List.GetFormatStr(Fapiao.SelectedValue) + "','" + List.GetFormatStr(Fangshi.SelectedValue) + "','" + List.GetFormatStr(Fenlei.SelectedValue) + "','" + List.GetFormatStr(Beizhu.Text) + "')";
            List.ExeSql(strSql);
        // Runs after the insert and targets the same id the form was loaded from; int.Parse throws
        // if that id is missing or non-numeric.
        string strSql4 = "Update qp_crm_FaPiao   Set  Huikuan='2' where id='" + int.Parse(Request.QueryString["id"]) + "'"; List.ExeSql(strSql4);
            List.InsertLog("新增付款记录", "采购订单");
            // The opener is reloaded before this window closes, so its list shows the new state.
            Response.Write("<script language=javascript>alert('提交成功！');window.opener.location.reload();window.close();</script>");
    }
}
}
