/*
 * Lists contract rows joined with their customer and warehouse, limited to the warehouse ids given
 * in the id query string. Page_Load fills the id and Realname fields again on every request. The
 * search button and the paging handler run after it, so they rebuild the same query. sqlCretom
 * adds the user filter and an optional start-date range taken from the two text boxes.
 * DataBindToGridview appends that to the base query and rebinds GridView1, and row binding then
 * numbers each row and turns the sex code into text.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace mivetia.PublicPage
{
    public partial class DianpuXx : System.Web.UI.Page
    {
        /// <summary>
        /// Raw id query value, stored so that Button1_Click and the paging handler can rebuild the
        /// same warehouse filter.
        /// </summary>
        string id = "";
        /// <summary>
        /// Either empty or an "and A.Realname=..." clause; sqlCretom always starts its filter from
        /// this value.
        /// </summary>
        string Realname = "";
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            try
            {
                Realname = "";
                // When the session Realname equals the administrator value, this stays empty so
                // every user's contracts are listed. If the session value or the id parameter is
                // missing, this block throws. The catch only writes to the console, so the grid is
                // left unbound.
                if (Session["Realname"].ToString().Equals("管理员"))
                {
                    //如果用户名是管理员那么sql 语句为查询所有
                }
                else
                {
                    Realname = "and A.Realname='" + List.GetFormatStr(Convert.ToString(Session["Realname"])) + "' ";
                }

                 id = Request.QueryString["id"].ToString();
                if (this.Page.IsPostBack == false)
                {
                    DataBindToGridview(id,sqlCretom());
                }
            }
            catch(Exception a) {
                Console.WriteLine(a.ToString());
            }

        }
        //绑定GridView
        public void DataBindToGridview(string id,string SqlCreate)
        {
            // Keeps only the parts that parse as integers, so "3, x,7" becomes "3,7". If no part
            // parses, the list falls back to "0" so that the IN clause is never empty.
            string safeId = "";
            foreach (string part in (id ?? "").Split(','))
            {
                int n;
                if (int.TryParse(part.Trim(), out n))
                {
                    safeId += (safeId == "" ? "" : ",") + n;
                }
            }
            if (safeId == "")
            {
                safeId = "0";
            }

            string sql = " select A.Zhuti as Value,B.Id as Id,B.Sex as Sex,B.Name as Name,B.Dianhua as Dianhua,A.Hetonghao as Shuliang,A.Zbnummber as Zengpin,A.Jine as Jine,A.KaishiRi as Kaishi,A.JieshuRi as Jieshu,C.Name as Didian";

            sql += ",A.Realname as Yisheng,A.NowTimes as Luru from qp_crm_HeTong as A "; //合同表
            sql += " inner join [qp_crm_Customer] as [B] on [A].[KhId] = [B].id ";//客户表
            sql += " inner join [qp_crm_KuFang] as [C] on [A].[Didian] = [C].id"; //库房表
            sql += " where A.IfDel =0 ";
            sql += "and A.Didian in (" + safeId + ") ";//库房ID
            // SqlCreate begins with "and", so it can follow the fixed where clause directly.
            string sql2 = sql + SqlCreate;
            DataView SortDv = List.GetGrid_Pages_not(sql2);
            GridView1.DataSource = SortDv;        //注意，是控件名 和DataGrid一样
            GridView1.DataBind();
        }

        //更改sql语句
        private string sqlCretom() {
            string sql = Realname;
            // Single quotes are doubled before the text goes into the literal, so O'Neil becomes
            // O''Neil. Both bounds filter on the start date column KaishiRi.
            if (!"".Equals(TextBox1.Text)) {
                sql += "and A.KaishiRi>='"+TextBox1.Text.Replace("'", "''")+"' ";            
            }
            if (!"".Equals(TextBox2.Text))
            {
                sql += "and A.KaishiRi<='" + TextBox2.Text.Replace("'", "''") + "' ";
            }
            return sql;
        }

        protected void GridView1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            DataBindToGridview(id,sqlCretom());
        }
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // RowIndex is -1 for header and footer rows, so only data rows get a 1-based number in
            // cell 0.
            if (e.Row.RowIndex >= 0)
            {
                e.Row.Cells[0].Text = Convert.ToString(e.Row.RowIndex + 1);
            }
            if (e.Row.RowIndex >= 0)
            {
                // Cell 3 must hold an integer. A value of 0 shows one label and any other value
                // shows the other.
                if (int.Parse(e.Row.Cells[3].Text) == 0)
                {
                    e.Row.Cells[3].Text = "女";
                }
                else
                {
                    e.Row.Cells[3].Text = "男";
                }
            }
        }
        protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The grid holds no data between requests, so the new page index only shows after the
            // grid is rebound.
            GridView1.PageIndex = e.NewPageIndex;
            DataBindToGridview(id, sqlCretom());
        }
    }
}
