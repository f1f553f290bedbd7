/*
 * Lists contract totals per qp_crm_KuFang location: summed Jine, Hetonghao and Zbnummber. The
 * results can be narrowed by a date range and by a type 70 qp_crm_DataFile value matched against
 * B.did. CreateMidSql turns the two date boxes into conditions on contract rows.
 * DataBindToGridview places those conditions inside a derived table, right-joins the locations and
 * binds the grouped rows to GridView1. It runs on first load and on each Button1 click.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
namespace mivetia.Fenxi.Hetong
{
    public class Hetongzong : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox Starttime;
        protected TextBox Endtime;
        protected DropDownList DropShengfen;
        protected Button Button1;
        protected GridView GridView1;

        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;

        protected void Page_Load(object sender, EventArgs e)
        {

            // Created on every request because the field starts null on each page instance.
            list = new ixvetro.Public.BindDrowDownList(List);
            if (!this.Page.IsPostBack)
            {
                string sql = "select * from qp_crm_DataFile where type in (70) and ifdel=0 ";
                list.Bind_DropDownList_kong(DropShengfen, sql, "id", "Name");
              
           
                DataBindToGridview(CreateMidSql());
            }

        }

        protected void Starttime_TextChanged(object sender, EventArgs e)
        {

        }

        public void DataBindToGridview(string SqlCreate)
        {


            string condition="";
            // An empty selection adds no condition, so every location is listed.
            if (!DropShengfen.SelectedValue.Equals(""))
            {
                condition = condition + " and B.did='" + DropShengfen.SelectedValue.Replace("'", "''") + "' ";
            }
            // The date conditions sit inside the derived table, so the right join still returns
            // every location; those with no matching contracts show 0 through isnull.
            string sql01 = @" select isnull(sum(A.Jine),0) as jie,isnull(sum(A.Hetonghao),0) as heshu,isnull(sum(A.Zbnummber),0) as zengp,B.Name as Name,B.Id as id from ( select * from [qp_crm_HeTong] as a where 1=1 "
+ SqlCreate +
" ) as [A]  right join [qp_crm_KuFang] as [B] on [A].[Didian] = [B].id where 1=1 " + condition
+ " group by b.name,b.id order by jie desc ";





            System.Data.DataView myview= List.GetGrid_Pages_not(sql01);
            if (myview != null && myview.Count > 0)
            {
                // Page size equals the row count so every row fits on one page; a null or empty
                // result leaves the page size unchanged.
                GridView1.PageSize = myview.Count;
            }
            GridView1.DataSource = myview;
            GridView1.DataBind();

        }

        protected void GridView1_RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            // Header and footer rows have RowIndex -1, so only data rows are numbered, starting at
            // "1".
            if (e.Row.RowIndex >= 0)
            {
                e.Row.Cells[0].Text = Convert.ToString(e.Row.RowIndex + 1);
            }
        }
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {

        }
        public string CreateMidSql()
        {

            string Sqlin = string.Empty;


            // Each date is compared as a quoted string with single quotes doubled; KaishiRi bounds
            // the start and JieshuRi the end.
            if (!"".Equals(Starttime.Text) && Starttime.Text != null)
            {
                Sqlin = Sqlin + " and a.KaishiRi>='" + Starttime.Text.Replace("'", "''") + "' ";
            }


            if (!"".Equals(Endtime.Text) && Endtime.Text != null)
            {
                Sqlin = Sqlin + " and  a.JieshuRi<='" + Endtime.Text.Replace("'", "''") + "' ";
            }

            return Sqlin;
        }

 

        protected void Button1_Click(object sender, EventArgs e)
        {
            DataBindToGridview(CreateMidSql());
        }
    }
}
