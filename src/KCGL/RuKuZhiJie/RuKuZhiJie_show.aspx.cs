/*
 * Shows one qp_crm_RuKuZhiJie record and its detail rows without editing anything. The first load
 * reads the record named by the query string id, turns the stored codes into display text and
 * fills the labels. The grid is rebound from qp_crm_RuKuZhiJieMx joined with qp_crm_ChangPin on
 * every request, and it takes the id from the query string each time rather than from ViewState.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace mivetia.KCGL.RuKuZhiJie
{
    public class RuKuZhiJie_show : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label Biaoti;
        protected Label Leixing;
        protected Label CkId;
        protected Label Riqi;
        protected Label Beizhu;
        protected Label Zhuangtai;
        protected GridView GridView1;
        protected TextBox CpId;

        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            // Without a username in the session the page writes an alert script that moves the
            // parent window, then ends the response.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            if (this.Page.IsPostBack == false)
            {

                // The query string id goes through GetFormatStr before it is placed in the quoted
                // literal.
                string Selectsqlstr = "select * from qp_crm_RuKuZhiJie "
           + " where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'  ";
                IDataReader rdr = List.GetList(Selectsqlstr);
                if (rdr != null && rdr.Read())
                {
                    Biaoti.Text = rdr["Biaoti"].ToString();
                    this.ViewState["CkId"] = rdr["CkId"].ToString();
                    // Riqi is parsed from its string form and shown as a short date in the current
                    // culture.
                    Riqi.Text = DateTime.Parse(rdr["Riqi"].ToString()).ToShortDateString();
                    // The warehouse and type labels get their text from List.TypeCode, using the
                    // tables named here and the stored ids.
                    CkId.Text = List.TypeCode("qp_crm_KuFang", rdr["CkId"].ToString());
                    Leixing.Text = List.TypeCode("qp_crm_DataFile", rdr["Leixing"].ToString());
                    Beizhu.Text = rdr["Beizhu"].ToString();
                    // Status codes 1, 2 and 3 are swapped for their labels by text replacement;
                    // any other value is shown as stored.
                    Zhuangtai.Text = rdr["Zhuangtai"].ToString().Replace("1", "执行中").Replace("2", "已执行").Replace("3", "已撤消");
                }
                // The reader is closed whether or not a row was read.
                if (rdr != null)
                { rdr.Close(); }
            }
            //绑定数据
            DataBindToGridview("order by id desc");

        }
        #region 绑定数据到GRIDVIEW
        /// <summary>
        /// Lists the detail rows whose Keyid equals the query string id, so it works on postbacks
        /// as well as on the first load.
        /// </summary>
        public void DataBindToGridview(string Sqlsort)
        {
            //查询
            string Str1 = "select A.*,B.Mingcheng from [qp_crm_RuKuZhiJieMx] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id "
                + " where Keyid='" + List.GetFormatStr(Request.QueryString["id"]) + "'";



            GridView1.DataSource = List.GetGrid_Pages_not(Str1);
            GridView1.DataBind();



        }
        #endregion
        #region GRIDVIEW 光棒
        /// <summary>
        /// 绑定GRIDVIEW
        /// </summary>
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType type = e.Row.RowType;
            // Header and data rows get the hover colour handlers; this view adds no row actions.
            if ((e.Row.RowType == DataControlRowType.DataRow) || (e.Row.RowType == DataControlRowType.Header))
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
            
        }
        #endregion
    }
}
