/*
 * Lists contracts from qp_crm_HeTong joined to customer, storeroom and user rows in a GridView.
 * The list can be limited to one user by the id query-string value and to a start-date range from
 * two text boxes, and totals are shown under the grid. The first load, the search button and
 * paging each rebuild the filter with sqlCretom and rebind through DataBindToGridview. While
 * binding, GridView1_RowDataBound rewrites cells and adds to three counters, which
 * DataBindToGridview copies to labels after DataBind returns.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ixvetro.Public;

namespace mivetia.PublicPage
{
    public partial class RenXx : System.Web.UI.Page
    {
        /// <summary>
        /// An empty string means "no user filter" in DataBindToGridview.
        /// </summary>
        private string id = "";
        Db List = new Db();
        /// <summary>
        /// A new page object serves each request, so these start at zero and sum only the rows
        /// bound in that request.
        /// </summary>
        int zshus = 0, zzengs = 0, zjines = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (Request.QueryString["id"] != null) {

                    // The id is read on every request, postbacks included, because each rebind
                    // applies it again.
                    id = Request.QueryString["id"].ToString();
                }
                if (!this.Page.IsPostBack)
                {
                    DataBindToGridview(sqlCretom());

                }
            }


        }

        public void DataBindToGridview(string SqlCreate)
        {
            string sqlconstr = " select A.Zhuti as Value,B.Id as Id,B.Sex as Sex,B.Name as Name,B.Dianhua as Dianhua,A.Hetonghao as Shuliang,A.Zbnummber as Zengpin,A.Jine as Jine,A.KaishiRi as Kaishi,A.JieshuRi as Jieshu,C.Name as Didian";
            sqlconstr += ",A.Realname as Yisheng,A.NowTimes as Luru from qp_crm_HeTong as A ";
            sqlconstr += " inner join [qp_crm_Customer] as [B] on [A].[KhId] = [B].id ";
            sqlconstr += " inner join [qp_crm_KuFang] as [C] on [A].[Didian] = [C].id";
            // SqlCreate starts with "and" or is empty, which is why the WHERE begins with "1=1".
            sqlconstr += " inner join [qp_crm_Username] as [U] on [A].[Username] = [U].Username  where 1=1 " + SqlCreate;
            if (!id.Equals("")) {

                // Single quotes are doubled, so "a'b" becomes "a''b".
                sqlconstr = sqlconstr + " and U.id='" + id.Replace("'", "''") + "'";
            }
            DataView myview = List.GetGrid_Pages_not(sqlconstr);
            this.GridView1.DataSource = myview;
            this.GridView1.DataBind();
            // This runs after DataBind, once RowDataBound has added every bound row into the
            // counters.
            Zshuliang.Text = zshus.ToString();
            Zzengpin.Text = zzengs.ToString();
            Zjine.Text = zjines.ToString();
        }
        
        private string sqlCretom()
        {
            string SqlCreate="";
            // Both boxes empty gives "", so only "where 1=1" applies. TextBox1 alone gives "and
            // A.KaishiRi>='…' ", and both boxes give a closed range.
            if (!"".Equals(TextBox1.Text))
            {
                SqlCreate = SqlCreate + "and A.KaishiRi>='" + TextBox1.Text.Replace("'", "''") + "' ";
            }
            if (!"".Equals(TextBox2.Text))
            {
                SqlCreate = SqlCreate + "and A.KaishiRi<='" + TextBox2.Text.Replace("'", "''") + "' ";
            }
            return SqlCreate;
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            DataBindToGridview(sqlCretom());
        }

        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header and footer rows have RowIndex -1, so only data rows are changed and counted.
            if (e.Row.RowIndex >= 0)
            {
                // RowIndex counts within the rows bound this time, so the numbering restarts at 1
                // on each page.
                e.Row.Cells[0].Text = Convert.ToString(e.Row.RowIndex + 1);
                // A sex value of 0 becomes "女". Any other number becomes "男".
                if (int.Parse(e.Row.Cells[3].Text) == 0)
                {
                    e.Row.Cells[3].Text = "女";
                }
                else
                {
                    e.Row.Cells[3].Text = "男";
                }
                zshus += int.Parse(e.Row.Cells[5].Text);
                zzengs += int.Parse(e.Row.Cells[6].Text);
                // The amount keeps only the part before the decimal point, so "1250.50" adds 1250.
                // Text without a '.' is used whole.
                zjines += int.Parse(e.Row.Cells[4].Text.Split('.')[0]);
            }
        }

        protected void GridView1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // PageIndex is set before rebinding so the new page is the one bound. The filter is
            // read again from the text boxes.
            this.GridView1.PageIndex = e.NewPageIndex;
            this.DataBindToGridview(sqlCretom());
        }


    }
}
