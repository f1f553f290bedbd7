/*
 * Shows one qp_crm_CaiGou record, picked by the id query-string value and limited to rows whose
 * Username matches the session user, with six related grids. Page_Load turns away requests with no
 * session user. On the first request it wires the client-side add buttons, applies permission
 * visibility, and fills the header labels and attachments. On every request, postbacks included,
 * it rebinds all six grids through DataBindToGridview, whose RowDataBound handlers attach hover
 * and view scripts to each row. The update button redirects to the edit page, and the delete
 * button removes the record and writes a log entry.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using ixvetro.Public;
namespace mivetia.CGGL.CaiGou
{
    public partial class CaiGouST : System.Web.UI.Page
    {
        /// <summary>
        /// Data-access helper used for every query, name lookup, permission check and log call on
        /// this page; list below is built from it on each request.
        /// </summary>
        Db List = new Db();
        BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
            // A request with no session user gets a script that alerts and sends the parent window
            // to the main page; Response.End stops the rest of the page, and the return keeps
            // Page_Load from going any further.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            if (!IsPostBack)
            {
                // With addDoubleQuotes true the id becomes a quoted JavaScript literal, so id=42
                // gives AddJFJH("42") and a missing id gives AddJFJH(""). All six add buttons get
                // the same id.
                string jsId = HttpUtility.JavaScriptStringEncode(Request.QueryString["id"], true);
                AddJFJH.Attributes["onclick"] = "javascript:return AddJFJH(" + jsId + ");";
                AddJFJL.Attributes["onclick"] = "javascript:return AddJFJL(" + jsId + ");";
                AddHKJH.Attributes["onclick"] = "javascript:return AddHKJH(" + jsId + ");";
                AddHKJL.Attributes["onclick"] = "javascript:return AddHKJL(" + jsId + ");";
                AddKPJL.Attributes["onclick"] = "javascript:return AddKPJL(" + jsId + ");";
                AddCKJL.Attributes["onclick"] = "javascript:return AddCKJL(" + jsId + ");";
                // Each control is paired with its own permission code and checked against the
                // session permission string; Session["perstr"] must be set, because ToString on a
                // null entry throws.
                List.QuanXianVis(UpdateData, "eeee1d", Session["perstr"].ToString());
                List.QuanXianVis(DelData, "eeee1e", Session["perstr"].ToString());
                List.QuanXianVis(AddJFJH, "eeee2b", Session["perstr"].ToString());
                List.QuanXianVis(AddJFJL, "eeee3b", Session["perstr"].ToString());
                List.QuanXianVis(AddHKJH, "eeee4b", Session["perstr"].ToString());
                List.QuanXianVis(AddHKJL, "eeee5b", Session["perstr"].ToString());
                List.QuanXianVis(AddKPJL, "eeee6b", Session["perstr"].ToString());
                List.QuanXianVis(AddCKJL, "eeee7", Session["perstr"].ToString());
                // The record is matched on id and on the session username together, so a record
                // owned by another user takes the not-found branch below.
                string Sql = "select * from qp_crm_CaiGou  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "' and Username='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "'";
                SqlDataReader rsd = List.GetList(Sql);
                if (rsd != null && rsd.Read())
                {
                    Number.Text = rsd["Number"].ToString();
                    GysId.Text = rsd["GysId"].ToString();
                    // GysId keeps the raw id, and GysName shows the Mingcheng value looked up in
                    // qp_crm_GongyinShang for that id.
                    GysName.Text = List.TypeCodecrm("Mingcheng", "qp_crm_GongyinShang", rsd["GysId"].ToString());
                    Zhuti.Text = rsd["Zhuti"].ToString();
                    // DateTime.Parse needs the stored value to read as a date; ToShortDateString
                    // then formats it in the current thread culture.
                    Riqi.Text = DateTime.Parse(rsd["Riqi"].ToString()).ToShortDateString();
                    Danhao.Text = rsd["Danhao"].ToString();
                    Jine.Text = rsd["Jine"].ToString();
                    Fenlei.Text = List.TypeCode("qp_crm_DataFile", rsd["Fenlei"].ToString());
                    // Status codes map by plain string replacement: "1" becomes 执行中, "2" becomes
                    // 结束 and "3" becomes 意外终止. Every such digit is replaced wherever it appears,
                    // so the display is one status word only when the value is a single code.
                    Zhuangtai.Text = rsd["Zhuangtai"].ToString().Replace("1", "执行中").Replace("2", "结束").Replace("3", "意外终止");
                    QianYueKH.Text = rsd["QianYueKH"].ToString();
                    QianYueWF.Text = rsd["QianYueWF"].ToString();
                    Beizhu.Text = List.TbToLb(rsd["Beizhu"].ToString());
                    Realname.Text = rsd["Realname"].ToString();
                    NowTimes.Text = DateTime.Parse(rsd["NowTimes"].ToString()).ToShortDateString();
                }
                else
                {
                    // The reader is closed before leaving. The return skips the attachment load
                    // and the grid binding, so the page only shows the alert and closes its
                    // window.
                    if (rsd != null) rsd.Close();
                    Response.Write("<script language=javascript>alert('未找到相关数据！');window.close()</script>");
                    return;
                }
                if (rsd != null)
                {
                    rsd.Close();
                }
                // Uses the Number.Text value set by the read above, so it must stay after the
                // record is loaded.
                List.GetFile(Number.Text, fujian);
                // The delete button runs the client function zx first; a false return from it
                // cancels the postback to DelData_Click.
                DelData.Attributes.Add("onclick", "javascript:return zx();");
            }
            // Runs on every request, postbacks included, so the grids are bound before any button
            // handler runs; the sort clause lists the highest A.id first.
            DataBindToGridview("order by A.id desc");
           
        }

        /// <summary>
        /// Binds the six grids for the id in the query string, each from its own table. Sqlsort is
        /// appended after each filter, so it must be a whole clause such as "order by A.id desc".
        /// Every query aliases A.Username and A.Realname to AUsername and ARealname next to A.*.
        /// </summary>
        public void DataBindToGridview(string Sqlsort)
        {


            // qp_crm_CaiGouMx rows are joined to qp_crm_ChangPin to get CpName. The CgId filter
            // sits in the ON clause, which gives the same rows as a WHERE filter for an inner
            // join. Rows whose CpId has no match in qp_crm_ChangPin are dropped.
            string strSql = "select A.Username as AUsername,A.Realname as ARealname,A.*,B.Mingcheng as CpName from [qp_crm_CaiGouMx] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id and A.CgId='" + List.GetFormatStr(Request.QueryString["id"]) + "' " + Sqlsort + "";
            GridView1.DataSource = List.GetGrid_Pages_not(strSql);
            GridView1.DataBind();

            // qp_crm_CaiGouJF uses the same join and filter as GridView1, so its rows also need a
            // matching CpId.
            string strSql1 = "select A.Username as AUsername,A.Realname as ARealname,A.*,B.Mingcheng as CpName from [qp_crm_CaiGouJF] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id  and A.CgId='" + List.GetFormatStr(Request.QueryString["id"]) + "' " + Sqlsort + "";
            GridView2.DataSource = List.GetGrid_Pages_not(strSql1);
            GridView2.DataBind();

            // GridView3 and GridView4 read qp_crm_FuKuanJH and qp_crm_FuKuanJL alone, with no
            // join, so every row with this CgId is listed.
            string strSql2 = "select A.Username as AUsername,A.Realname as ARealname,A.* from [qp_crm_FuKuanJH] as [A] where  A.CgId='" + List.GetFormatStr(Request.QueryString["id"]) + "' " + Sqlsort + "";
            GridView3.DataSource = List.GetGrid_Pages_not(strSql2);
            GridView3.DataBind();

            string strSql3 = "select A.Username as AUsername,A.Realname as ARealname,A.* from [qp_crm_FuKuanJL] as [A]  where  A.CgId='" + List.GetFormatStr(Request.QueryString["id"]) + "'  " + Sqlsort + "";
            GridView4.DataSource = List.GetGrid_Pages_not(strSql3);
            GridView4.DataBind();

            // The join on Leixing supplies LeixingName; a qp_crm_Fapiao row whose Leixing has no
            // qp_crm_DataFile match is not listed.
            string strSql5 = "select A.Username as AUsername,A.Realname as ARealname,A.*,B.Name as LeixingName from [qp_crm_Fapiao] as [A]  inner join [qp_crm_DataFile] as [B] on [A].[Leixing] = [B].id  where  A.CgId='" + List.GetFormatStr(Request.QueryString["id"]) + "'  " + Sqlsort + "";
            GridView5.DataSource = List.GetGrid_Pages_not(strSql5);
            GridView5.DataBind();

            // The join on CkId supplies CkName from qp_crm_KuFang and drops rows that have no
            // match.
            string strSql4 = "select A.Username as AUsername,A.Realname as ARealname,A.*,B.Name as CkName from [qp_crm_RuKu] as [A] inner join [qp_crm_KuFang] as [B] on [A].[CkId] = [B].id  where A.CgId='" + List.GetFormatStr(Request.QueryString["id"]) + "' " + Sqlsort + "";
            GridView6.DataSource = List.GetGrid_Pages_not(strSql4);
            GridView6.DataBind();
        }
        protected void UpdateData_Click(object sender, EventArgs e)
        {
            // Passes the current id, after List.GetFormatStr, on to CaiGouST_update.aspx.
            Response.Redirect("CaiGouST_update.aspx?id=" + List.GetFormatStr(Request.QueryString["id"]) + "");
        }


        protected void DelData_Click(object sender, EventArgs e)
        {
            // The delete has the same Username condition as the load, so it removes a record only
            // when that record is owned by the session user.
            string Sql = "  Delete from qp_crm_CaiGou  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "' and Username='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "'";
            List.ExeSql(Sql);

            // Zhuti.Text was filled on the first request and kept across this postback by the
            // label's view state, so the log entry names the deleted record.
            List.InsertLog("删除采购订单[" + Zhuti.Text + "]", "采购订单");
            // The opener window is reloaded so its list reflects the deletion, and then this
            // window closes.
            Response.Write("<script language=javascript>alert('删除成功！');window.opener.location.reload();window.close();</script>");

        }

        /// <summary>
        /// Header and data rows get hover-color scripts. Data rows then get a view link and an
        /// action link that call client functions with the row's CommandArgument written in as is,
        /// so an argument of 7 gives ShowJFJH(7). The row template must contain controls with the
        /// IDs ChaKan, JiaoFu and JfJL; if one is missing, the cast yields null and the next line
        /// throws.
        /// </summary>
        protected void GridView1_RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            // 处理数据行的情况。
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }

            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                LinkButton delBtn = (LinkButton)e.Row.FindControl("ChaKan");
                delBtn.Attributes.Add("onclick", "javascript:ShowJFJH(" + delBtn.CommandArgument + ")");

                LinkButton JiaoFu = (LinkButton)e.Row.FindControl("JiaoFu");
                JiaoFu.Attributes.Add("onclick", "javascript:JFJH_jl(" + JiaoFu.CommandArgument + ")");
                Label JfJL = (Label)e.Row.FindControl("JfJL");
                // The action link is shown only when JfJL reads exactly "1"; any other text,
                // including empty, hides it.
                if (JfJL.Text == "1")
                {
                    JiaoFu.Visible = true;
                }
                else
                {
                    JiaoFu.Visible = false;
                }
            }
        }


        /// <summary>
        /// Wires the rows like GridView1 but adds only the ChaKan view link, which calls ShowJFJL.
        /// </summary>
        protected void GridView2_RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            // 处理数据行的情况。
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }

            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                LinkButton delBtn = (LinkButton)e.Row.FindControl("ChaKan");
                delBtn.Attributes.Add("onclick", "javascript:ShowJFJL(" + delBtn.CommandArgument + ")");
            }
        }

        /// <summary>
        /// Follows the GridView1 pattern, but here the action link has the ID Huikuan and calls
        /// HKJH_hk, still gated by the JfJL label.
        /// </summary>
        protected void GridView3_RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            // 处理数据行的情况。
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }

            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                LinkButton delBtn = (LinkButton)e.Row.FindControl("ChaKan");
                delBtn.Attributes.Add("onclick", "javascript:ShowHKJH(" + delBtn.CommandArgument + ")");

                LinkButton JiaoFu = (LinkButton)e.Row.FindControl("Huikuan");
                JiaoFu.Attributes.Add("onclick", "javascript:HKJH_hk(" + JiaoFu.CommandArgument + ")");
                Label JfJL = (Label)e.Row.FindControl("JfJL");
                if (JfJL.Text == "1")
                {
                    JiaoFu.Visible = true;
                }
                else
                {
                    JiaoFu.Visible = false;
                }
            }
        }


        /// <summary>
        /// Follows the GridView1 pattern with ShowHKJL for viewing and HKJL_CP for the action link
        /// gated by JfJL.
        /// </summary>
        protected void GridView4_RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            // 处理数据行的情况。
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }

            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                LinkButton delBtn = (LinkButton)e.Row.FindControl("ChaKan");
                delBtn.Attributes.Add("onclick", "javascript:ShowHKJL(" + delBtn.CommandArgument + ")");

                LinkButton JiaoFu = (LinkButton)e.Row.FindControl("JiaoFu");
                JiaoFu.Attributes.Add("onclick", "javascript:HKJL_CP(" + JiaoFu.CommandArgument + ")");
                Label JfJL = (Label)e.Row.FindControl("JfJL");
                if (JfJL.Text == "1")
                {
                    JiaoFu.Visible = true;
                }
                else
                {
                    JiaoFu.Visible = false;
                }
            }
        }

        /// <summary>
        /// Follows the GridView1 pattern with ShowKPJL for viewing and KPJL_HK for the action link
        /// gated by JfJL.
        /// </summary>
        protected void GridView5_RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            // 处理数据行的情况。
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }

            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                LinkButton delBtn = (LinkButton)e.Row.FindControl("ChaKan");
                delBtn.Attributes.Add("onclick", "javascript:ShowKPJL(" + delBtn.CommandArgument + ")");

                LinkButton JiaoFu = (LinkButton)e.Row.FindControl("JiaoFu");
                JiaoFu.Attributes.Add("onclick", "javascript:KPJL_HK(" + JiaoFu.CommandArgument + ")");
                Label JfJL = (Label)e.Row.FindControl("JfJL");
                if (JfJL.Text == "1")
                {
                    JiaoFu.Visible = true;
                }
                else
                {
                    JiaoFu.Visible = false;
                }
            }
        }

        /// <summary>
        /// Wires only the ChaKan view link, which calls ShowCKJL; there is no gated action link.
        /// </summary>
        protected void GridView6_RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            // 处理数据行的情况。
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }

            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                LinkButton delBtn = (LinkButton)e.Row.FindControl("ChaKan");
                delBtn.Attributes.Add("onclick", "javascript:ShowCKJL(" + delBtn.CommandArgument + ")");
            }
        }
    }
}
