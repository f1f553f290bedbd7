/*
 * Shows, in a paged grid, the purchase records that the session user may see, joined to their
 * supplier's name, with optional filters on subject text and supplier id. A record is visible when
 * its Username appears in the comma-separated RyUsername list of the qp_crm_JianKong row whose
 * ZgUsername is the session user. Every request, and every search, reset or paging action,
 * rebuilds the filter from the current text boxes with CreateMidSql and rebinds through
 * DataBindToGridview.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.Sql;
using System.Data.SqlClient;

namespace mivetia.OpenWindows
{
    public class OpenCaiGouJk : System.Web.UI.Page
    {
        protected HtmlForm Form1;
        protected TextBox requeststr;
        protected TextBox Zhuti;
        protected TextBox GysName;
        protected Button Button4;
        protected Button Button5;
        protected GridView GridView1;
        protected TextBox GysId;

        #region Properties

        private ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        #endregion

        /// <summary>
        /// Returns extra " and ..." clauses to append after the base WHERE, or an empty string when
        /// both boxes are empty; e.g. subject "abc" alone gives " and A.Zhuti like '%abc%'" after
        /// List.GetFormatStr.
        /// </summary>
        public string CreateMidSql()
        {
            string strWhere = string.Empty;
            if (Zhuti.Text != "")
            {
                strWhere = strWhere + " and A.Zhuti like '%" + List.GetFormatStr(Zhuti.Text) + "%'";
            }
            if (GysId.Text != "")
            {
                strWhere = strWhere + " and A.GysId = '" + List.GetFormatStr(GysId.Text) + "'";
            }

            return strWhere;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
             list = new ixvetro.Public.BindDrowDownList(List);

            if (!Page.IsPostBack)
            {
                // Enter in the subject box clicks the search button and returns false so the form
                // is not submitted a second way.
                Zhuti.Attributes["onkeydown"] = "if (event.keyCode==13) { document.all.Button4.click(); return false;}";
                requeststr.Text = Server.UrlDecode(Request.QueryString["requeststr"].ToString());
            }
            if (!IsPostBack)
            {
                GysName.Attributes.Add("readonly", "readonly");
            }
            // Runs on postbacks too, so the button and paging handlers bind a second time with the
            // updated values.
            DataBindToGridview(CreateMidSql());
        }

        public void DataBindToGridview(string SqlCreate)
        {
            // Both sides are wrapped in commas so only whole names match: with RyUsername
            // "bob,al", Username "al" finds ",al," in ",bob,al,", but "a" finds no ",a,".
            string sqlwdjf = "select A.id,A.Zhuti,C.ZhuJi as GysName from [qp_crm_CaiGou] as [A] inner join [qp_crm_GongyinShang] as [C] on [A].[GysId] = [C].id where C.IfDel=0 and  CHARINDEX(','+A.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0 and A.IfDel=0";

            string sqlString = sqlwdjf + SqlCreate;

            string sql = "" + sqlString + " order by A.id desc";

            GridView1.DataSource = List.GetGrid_Pages_not(sql);
            GridView1.DataBind();
        }

        protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The new page index must be set before rebinding or the grid stays on the old page.
            GridView1.PageIndex = e.NewPageIndex;
            DataBindToGridview(CreateMidSql());
            GridView1.DataBind();
        }

        protected void Button4_Click(object sender, EventArgs e)
        {
            DataBindToGridview(CreateMidSql());
        }
        protected void Button5_Click(object sender, EventArgs e)
        {
            Zhuti.Text = "";
            GysName.Text = "";
            GysId.Text = "";
            DataBindToGridview(CreateMidSql());
        }

        public OpenCaiGouJk()
        {
        }
    }
}
