/*
 * Shows a grid of per-Realname sums of jine, Hetonghao and Zbnummber from qp_crm_HeTong, joined to
 * qp_crm_Username by Realname. The rows can be filtered by a KaishiRi date range and by a U.sid
 * value picked from a drop-down. On first request Page_Load fills the drop-down from
 * qp_crm_DataFile type 70 and binds the grid, and Button1_Click rebinds on postback. Both paths
 * build the date conditions with CreateMidSql, and DataBindToGridview appends shengJisuan's
 * fragment for the current drop-down value.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace mivetia.Fenxi.Hetong
{ 
	public class Rentj:System.Web.UI.Page
	{
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox Starttime;
        protected System.Web.UI.WebControls.TextBox Endtime;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.DropDownList DropShengfen;
        protected System.Web.UI.WebControls.GridView GridView1;

        /// <summary>
        /// List runs every query on this page. list wraps it for drop-down binding and is rebuilt
        /// on every Page_Load, postbacks included.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            if (!this.IsPostBack)
            {
                string SqlShengfen = "select * from qp_crm_DataFile where type in (70) and ifdel=0";
                list.Bind_DropDownList_kong(DropShengfen, SqlShengfen, "id", "Name");
                DataBindToGridview(CreateMidSql());
            }
        }
        /// <summary>
        /// Returns an empty string unless sheng parses as an int, so a blank or non-numeric
        /// selection adds no filter. For example, "12" yields " and U.sid = 12". The appended value
        /// is the parsed int, not the raw text.
        /// </summary>
        public string shengJisuan(string sheng)
        {
            string strShengfen="";
            int shengId;
            if (!(null == sheng || "".Equals(sheng)) && int.TryParse(sheng, out shengId))
            {
                strShengfen = " and U.sid = " + shengId;
            }
            return strShengfen;
        }
        public void DataBindToGridview(string SqlCreate)
        {
            string Sql = @" select max(U.ID) as Id,
                            max(isnull(H.Realname,'无名')) as Name,
                            sum(H.jine) as jine ,
                            sum(H.Hetonghao) as Hetonghao ,
                            sum(H.Zbnummber) as Zbnummber 
                            from qp_crm_HeTong as H 
                            inner join qp_crm_Username as U on  H.Realname = U.Realname 
                            left  join qp_crm_Customer as C on  H.KhId = C.id
                            where 1=1  ";
            // The fragments go after "where 1=1" so each one can begin with "and". The group by
            // has to come last, after every condition.
            Sql +=  SqlCreate + shengJisuan(DropShengfen.SelectedValue) +
                   " group by H.Realname ";
                
                
            DataView dv = List.GetGrid_Pages_not(Sql);
            if ((null != dv && dv.Count > 0))
            {
                // The page size is set to the row count so every row shows on one page. On a null
                // or empty result the previous PageSize stays.
                GridView1.PageSize = dv.Count;
            }
            GridView1.DataSource = dv;
            GridView1.DataBind();
        }
        public string CreateMidSql()
        {
            string SqlCreate = string.Empty;

            // Each bound is added only when its box is non-empty. Both compare H.KaishiRi against
            // a quoted string, and both ends of the range are inclusive.
            if (!(null == Starttime.Text || "".Equals(Starttime.Text)))
                SqlCreate += " and  H.KaishiRi>='" + List.GetFormatStr(Starttime.Text) + "' ";


            if (!(null == Endtime.Text || "".Equals(Endtime.Text)))
                SqlCreate += " and   H.KaishiRi<='" + List.GetFormatStr(Endtime.Text) + "' ";

            return SqlCreate;
        }


        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if ((e.Row.RowIndex >= 0))
            {
                // Replaces the first cell with a 1-based row number. Header and footer rows have
                // RowIndex -1, so the check skips them.
                e.Row.Cells[0].Text = System.Convert.ToString(e.Row.RowIndex + 1);
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            DataBindToGridview(CreateMidSql());
        }

        protected void Starttime_TextChanged(object sender, EventArgs e)
        {
            
        }

    }
}
