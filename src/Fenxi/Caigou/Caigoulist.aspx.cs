/*
 * Lists records from qp_crm_CaiGou, joined to qp_crm_DataFile and qp_crm_GongyinShang, and shows
 * only rows whose Username is in the comma list RyUsername stored for the session user in
 * qp_crm_JianKong. The query-string Key picks the extra filter that CreateMidSql appends:
 * category, year/month, one user, a set of user ids, or a month range. CreateMidSql also stores
 * the matching HTML title in ViewState. DataBindToGridview joins that filter with the sort text
 * kept in the hidden SortText field, then fills two total labels, the grid, the record count and
 * the pager labels and command names. Sorting, the pager links and the go-to-page button all
 * rebuild the filter from the query string and rebind, so every postback needs the same query
 * string as the first request.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace mivetia.Fenxi.Caigou
{
    public class Caigoulist : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected GridView GridView1;
        protected Label AllMoney;
        protected Label ALLHkjine;
        protected LinkButton btnFirst;
        protected LinkButton btnPrev;
        protected LinkButton btnNext;
        protected LinkButton btnLast;
        protected TextBox GoPage;
        protected Button Button1;
        protected Label CountsLabel;
        protected Label CurrentlyPageLabel;
        protected Label AllPageLabel;
        protected HtmlInputHidden SortText;

        /// <summary>
        /// The one Db helper behind every query, GetFormatStr, TypeCode and GetCount call on this
        /// page.
        /// </summary>
        private ixvetro.Public.Db List = new ixvetro.Public.Db();
        /// <summary>
        /// Built in Page_Load on each request around the same Db instance.
        /// </summary>
        private ixvetro.Public.BindDrowDownList list = null;

        /// <summary>
        /// Splits the value on commas, trims each piece, keeps only pieces that parse as Int32 and
        /// rejoins them with commas. For example "3, x,12" gives "3,12".
        /// </summary>
        private static string SafeIdList(object ids)
        {
            string result = string.Empty;
            if (ids != null)
            {
                foreach (string part in ids.ToString().Split(','))
                {
                    int id;
                    if (int.TryParse(part.Trim(), out id))
                    {
                        // A comma goes before every id except the first, so the result never
                        // starts or ends with a separator.
                        result += (result == string.Empty ? "" : ",") + id;
                    }
                }
            }
            // Null input, or input with no valid id, gives "0" so the caller's "id in (...)" stays
            // valid SQL.
            return result == string.Empty ? "0" : result;
        }

        /// <summary>
        /// Accepts only blank text or one "order by column" with an optional " desc". The column
        /// may use letters, digits, underscore, dot and square brackets. " order by A.Riqi desc"
        /// passes; "order by A.Riqi, A.id" fails because of the comma. Null or rejected text
        /// becomes "", so no ORDER BY is added.
        /// </summary>
        private static string SafeSort(string sort)
        {
            if (sort == null || !Regex.IsMatch(sort, @"^\s*(order by [A-Za-z0-9_\.\[\]]+( desc)?)?\s*$"))
            {
                return "";
            }
            return sort;
        }

        /// <summary>
        /// Returns a fragment that begins with " and", to go straight after a WHERE clause, or ""
        /// when Key matches no branch. Key must be present, because calling ToString on a missing
        /// query value throws. Only one branch can match, since the Key values differ. A branch
        /// that needs a query value which is absent throws in the same way.
        /// </summary>
        public string CreateMidSql()
        {
            string sqlwhere = string.Empty;
            // Keys 1 and 2 apply the same category filter and differ only in the title text.
            if (Request.QueryString["Key"].ToString() == "1")
            {
                sqlwhere += " and A.Fenlei = '" + List.GetFormatStr(Request.QueryString["Fenlei"].ToString()) + "'";
                // The category shown in the title comes from TypeCode over qp_crm_DataFile, not
                // from the raw id.
                ViewState["Title"] = "<font color=red>采购单数量分类分布，</font><font color=blue>分类：" + List.TypeCode("qp_crm_DataFile", Request.QueryString["Fenlei"].ToString()) + "，</font>";
            }
            if (Request.QueryString["Key"].ToString() == "2")
            {
                sqlwhere += " and A.Fenlei = '" + List.GetFormatStr(Request.QueryString["Fenlei"].ToString()) + "'";
                ViewState["Title"] = "<font color=red>采购单金额分类统计，</font><font color=blue>分类：" + List.TypeCode("qp_crm_DataFile", Request.QueryString["Fenlei"].ToString()) + "，</font>";
            }
            if (Request.QueryString["Key"].ToString() == "3")
            {
                // Keys 3 and 4 compare Year(Riqi) and Month(Riqi) with quoted query values, so SQL
                // Server converts the strings for the comparison.
                sqlwhere += "  and Year(Riqi)='" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "' and  Month(Riqi)='" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "'";
                ViewState["Title"] = "<font color=red>月度采购单数量，</font><font color=blue>" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "月，</font>";
            }
            if (Request.QueryString["Key"].ToString() == "4")
            {
                sqlwhere += "  and Year(Riqi)='" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "' and  Month(Riqi)='" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "'";
                ViewState["Title"] = "<font color=red>月度采购单金额，</font><font color=blue>" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "月，</font>";
            }
            if (Request.QueryString["Key"].ToString() == "5")
            {
                // Keys 5 and 6 filter on one username and look up that user's realname only for
                // the title.
                sqlwhere += " and A.username = '" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "'";
                string strSQL = "select realname from qp_crm_Username where username='" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' ";
                SqlDataReader dr = List.GetList(strSQL);
                // When no user row is found, ViewState["Title"] is left as it was.
                if (dr != null && dr.Read())
                {
                    ViewState["Title"] = "<font color=red>人员采购单数量，</font><font color=blue>员工：" + dr["realname"].ToString() + "，</font>";
                }
                if (dr != null)
                {
                    // The reader is closed before any later query on the same helper.
                    dr.Close();
                }
            }
            if (Request.QueryString["Key"].ToString() == "6")
            {
                sqlwhere += " and A.username = '" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "'";
                string strSQL = "select realname from qp_crm_Username where username='" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' ";
                SqlDataReader dr = List.GetList(strSQL);
                if (dr != null && dr.Read())
                {
                    ViewState["Title"] = "<font color=red>人员采购单金额，</font><font color=blue>员工：" + dr["realname"].ToString() + "，</font>";
                }
                if (dr != null)
                {
                    dr.Close();
                }
            }
            if (Request.QueryString["Key"].ToString() == "7")
            {
                // Key 7 combines the single-user filter with the year/month filter; Key 11 builds
                // the same clause with a different title.
                sqlwhere += " and  A.username = '" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' and Year(A.Riqi)='" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "' and  Month(A.Riqi)='" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "'";
                string strSQL = "select realname from qp_crm_Username where username='" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' ";
                SqlDataReader dr = List.GetList(strSQL);
                if (dr != null && dr.Read())
                {
                    ViewState["Title"] = "<font color=red>采购单数量人员/月度统计，</font><font color=blue>员工：" + dr["realname"].ToString() + "&nbsp;" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "月，</font>";
                }
                if (dr != null)
                {
                    dr.Close();
                }
            }
            if (Request.QueryString["Key"].ToString() == "8")
            {
                // The range starts on the first day of SYear-SMonth and is built as text.
                string strSTime = "" + List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "-" + List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "-01";
                string strETime = "";
                DateTime dt;
                // The end month is parsed, moved forward one month and then back one day, which
                // gives the last day of the end month. For example, month 4 gives day 1 of month 5
                // minus one day, which is day 30. Text that does not parse makes DateTime.Parse
                // throw.
                dt = DateTime.Parse("" + Request.QueryString["EYear"].ToString() + "-" + Request.QueryString["EMonth"].ToString() + "-01");
                dt = dt.AddMonths(1);
                // Converting the DateTime to a string uses the current culture and includes a
                // midnight time part.
                strETime = "" + dt.AddDays(-1) + "";
                // BETWEEN alone would stop at midnight of the last day. The datediff(dd, …)=0
                // tests also accept any time on the first or last day.
                sqlwhere += " and  A.username = '" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' and ((A.Riqi between '" + strSTime + "'and  '" + strETime + "') or datediff(dd,A.Riqi,'" + strSTime + "')=0 or datediff(dd,A.Riqi,'" + strETime + "')=0) ";
                string strSQL = "select realname from qp_crm_Username where username='" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "'";
                SqlDataReader dr = List.GetList(strSQL);
                if (dr != null && dr.Read())
                {
                    ViewState["Title"] = "<font color=red>采购单数量人员/月度统计，</font><font color=blue>员工：" + dr["realname"].ToString() + "&nbsp;" + List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "月&nbsp;至&nbsp;" + List.GetFormatStr(Request.QueryString["EYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["EMonth"].ToString()) + "月，</font>";
                }
                if (dr != null)
                {
                    dr.Close();
                }
            }
            if (Request.QueryString["Key"].ToString() == "9")
            {
                string usernid = null;
                string realid = null;
                // Key 9 passes UserId through SafeIdList, then collects a quoted, comma-terminated
                // username list and a comma-joined realname list for the title.
                string nameSql = "select username,realname  from qp_crm_Username where id in (" + SafeIdList(Request.QueryString["UserId"]) + ")";
                SqlDataReader dr;
                dr = List.GetList(nameSql);
                while (dr.Read())
                {
                    usernid = usernid + "'" + List.GetFormatStr(dr["username"].ToString()) + "',";
                    realid = realid + "" + dr["realname"] + ",";
                }
                dr.Close();
                // The closing "'0'" ends the list after its trailing comma and keeps IN non-empty
                // when no ids matched.
                usernid += "'0'";
                sqlwhere += " and  A.username in (" + usernid + ")  and Year(A.Riqi)='" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "' and  Month(A.Riqi)='" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "'";
                ViewState["Title"] = "<font color=red>采购单数量人员/月度统计，</font><font color=blue>员工：" + realid + "&nbsp;" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "月，</font>";
            }
            // Key 10 combines the id-set filter of Key 9 with the month range of Key 8.
            if (Request.QueryString["Key"].ToString() == "10")
            {
                string strSTime = "" + List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "-" + List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "-01";
                string strETime = "";
                DateTime dt;
                dt = DateTime.Parse("" + Request.QueryString["EYear"].ToString() + "-" + Request.QueryString["EMonth"].ToString() + "-01");
                dt = dt.AddMonths(1);
                strETime = "" + dt.AddDays(-1) + "";
                string usernid = null;
                string realid = null;
                string nameSql = "select username,realname  from qp_crm_Username where id in (" + SafeIdList(Request.QueryString["UserId"]) + ")";
                SqlDataReader dr;
                dr = List.GetList(nameSql);
                while (dr.Read())
                {
                    usernid = usernid + "'" + List.GetFormatStr(dr["username"].ToString()) + "',";
                    realid = realid + "" + dr["realname"] + ",";
                }
                dr.Close();
                usernid += "'0'";
                sqlwhere += " and  A.username in (" + usernid + ") and ((A.Riqi between '" + strSTime + "'and  '" + strETime + "') or datediff(dd,A.Riqi,'" + strSTime + "')=0 or datediff(dd,A.Riqi,'" + strETime + "')=0) ";
                ViewState["Title"] = "<font color=red>采购单数量人员/月度统计，</font><font color=blue>员工：" + realid + "&nbsp;" + List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "月&nbsp;至&nbsp;" + List.GetFormatStr(Request.QueryString["EYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["EMonth"].ToString()) + "月，</font>";
            }
            // Same filter as Key 7; only the title wording differs.
            if (Request.QueryString["Key"].ToString() == "11")
            {
                sqlwhere += " and  A.username = '" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' and Year(A.Riqi)='" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "' and  Month(A.Riqi)='" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "'";
                string strSQL = "select realname from qp_crm_Username where username='" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' ";
                SqlDataReader dr = List.GetList(strSQL);
                if (dr != null && dr.Read())
                {
                    ViewState["Title"] = "<font color=red>采购单金额人员/月度统计，</font><font color=blue>员工：" + dr["realname"].ToString() + "&nbsp;" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "月，</font>";
                }
                if (dr != null)
                {
                    dr.Close();
                }
            }
            // Same range and single-user filter as Key 8; only the title wording differs.
            if (Request.QueryString["Key"].ToString() == "12")
            {
                string strSTime = "" + List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "-" + List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "-01";
                string strETime = "";
                DateTime dt;
                dt = DateTime.Parse("" + Request.QueryString["EYear"].ToString() + "-" + Request.QueryString["EMonth"].ToString() + "-01");
                dt = dt.AddMonths(1);
                strETime = "" + dt.AddDays(-1) + "";
                sqlwhere += " and  A.username = '" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' and ((A.Riqi between '" + strSTime + "'and  '" + strETime + "') or datediff(dd,A.Riqi,'" + strSTime + "')=0 or datediff(dd,A.Riqi,'" + strETime + "')=0) ";
                string strSQL = "select realname from qp_crm_Username where username='" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "'";
                SqlDataReader dr = List.GetList(strSQL);
                if (dr != null && dr.Read())
                {
                    ViewState["Title"] = "<font color=red>采购单金额人员/月度统计，</font><font color=blue>员工：" + dr["realname"].ToString() + "&nbsp;" + List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "月&nbsp;至&nbsp;" + List.GetFormatStr(Request.QueryString["EYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["EMonth"].ToString()) + "月，</font>";
                }
                if (dr != null)
                {
                    dr.Close();
                }
            }
            // Same id-set and year/month filter as Key 9, with a different title.
            if (Request.QueryString["Key"].ToString() == "13")
            {
                string usernid = null;
                string realid = null;
                string nameSql = "select username,realname  from qp_crm_Username where id in (" + SafeIdList(Request.QueryString["UserId"]) + ")";
                SqlDataReader dr;
                dr = List.GetList(nameSql);
                while (dr.Read())
                {
                    usernid = usernid + "'" + List.GetFormatStr(dr["username"].ToString()) + "',";
                    realid = realid + "" + dr["realname"] + ",";
                }
                dr.Close();
                usernid += "'0'";
                sqlwhere += " and  A.username in (" + usernid + ")  and Year(A.Riqi)='" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "' and  Month(A.Riqi)='" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "'";
                ViewState["Title"] = "<font color=red>采购单金额人员/月度统计，</font><font color=blue>员工：" + realid + "&nbsp;" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "月，</font>";
            }
            // Same id-set and month-range filter as Key 10, with a different title.
            if (Request.QueryString["Key"].ToString() == "14")
            {
                string strSTime = "" + List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "-" + List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "-01";
                string strETime = "";
                DateTime dt;
                dt = DateTime.Parse("" + Request.QueryString["EYear"].ToString() + "-" + Request.QueryString["EMonth"].ToString() + "-01");
                dt = dt.AddMonths(1);
                strETime = "" + dt.AddDays(-1) + "";
                string usernid = null;
                string realid = null;
                string nameSql = "select username,realname  from qp_crm_Username where id in (" + SafeIdList(Request.QueryString["UserId"]) + ")";
                SqlDataReader dr;
                dr = List.GetList(nameSql);
                while (dr.Read())
                {
                    usernid = usernid + "'" + List.GetFormatStr(dr["username"].ToString()) + "',";
                    realid = realid + "" + dr["realname"] + ",";
                }
                dr.Close();
                usernid += "'0'";
                sqlwhere += " and  A.username in (" + usernid + ") and ((A.Riqi between '" + strSTime + "'and  '" + strETime + "') or datediff(dd,A.Riqi,'" + strSTime + "')=0 or datediff(dd,A.Riqi,'" + strETime + "')=0) ";
                ViewState["Title"] = "<font color=red>采购单金额人员/月度统计，</font><font color=blue>员工：" + realid + "&nbsp;" + List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "月&nbsp;至&nbsp;" + List.GetFormatStr(Request.QueryString["EYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["EMonth"].ToString()) + "月，</font>";
            }
            return sqlwhere;
        }
        /// <summary>
        /// Each request first rebuilds the helper wrapper, then checks the session.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null)
            {
                // With no username in the session, a script alerts the user and sends the parent
                // window to /main_d.aspx. Response.End then stops the rest of the request.
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                // Binding happens only on the first load; on postbacks the event handlers rebind
                // with the current sort and filter.
                if (!Page.IsPostBack)
                {
                    BindAttribute();
                    // SortText is empty on the first load, so the grid starts unsorted.
                    DataBindToGridview(SortText.Value, CreateMidSql());
                }
            }
        }
        /// <summary>
        /// 绑定客户端函数
        /// </summary>
        public void BindAttribute()
        {
            // The script value each link returns decides whether its postback goes ahead.
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";
            // The go-to-page button posts back only if chkyema returns true on the client.
            Button1.Attributes["onclick"] = "javascript:return chkyema();";
        }
        /// <summary>
        /// 绑定数据
        /// </summary>
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            // The sort text is checked before it is joined into SQL; rejected text drops the sort.
            Sqlsort = SafeSort(Sqlsort);
            // The visibility test wraps both sides in commas, so only whole usernames match. With
            // RyUsername "ab,cd", the text ",ab,cd," contains ",cd," but not ",c,". If the session
            // user has no JianKong row, the subquery is NULL and no rows match. More than one such
            // row makes the scalar subquery raise an error.
            string Sql = "select A.id,A.Zhuti,A.GysId,A.Riqi,A.Jine,A.Fenlei,A.Zhuangtai,A.Username,A.Realname,B.Name as FenleiName,C.ZhuJi as GysName from [qp_crm_CaiGou] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id " + " inner join [qp_crm_GongyinShang] as [C] on [A].[GysId] = [C].id where   CHARINDEX(','+A.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0  and  C.IfDel=0 and A.IfDel=0";
            string SqlCounta = Sql + SqlCreate;
            // The first total sums A.Jine under the same visibility and filter as the grid. With
            // no rows SUM returns NULL, which reads as "" and shows "0.00".
            string strSQL1 = "select sum(A.Jine) as AllShuliang from [qp_crm_CaiGou] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id " + " inner join [qp_crm_GongyinShang] as [C] on [A].[GysId] = [C].id where C.IfDel=0 and A.IfDel=0  and CHARINDEX(','+A.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0  " + SqlCreate + " ";
            SqlDataReader dr;
            dr = List.GetList(strSQL1);
            if (dr != null && dr.Read())
            {
                // Any failure while formatting the sum falls back to "0.00".
                try
                {
                    if (dr["AllShuliang"].ToString() == "")
                    {
                        AllMoney.Text = "0.00";
                    }
                    else
                    {
                        // "{0:N}" formats with group separators and two decimals in the current
                        // culture.
                        AllMoney.Text = string.Format("{0:N}", dr["AllShuliang"]);
                    }
                }
                catch
                {
                    AllMoney.Text = "0.00";
                }
            }
            else
            {
                AllMoney.Text = "0.00";
            }
            if (dr != null)
            {
                dr.Close();
            }
            // The second total sums D.jine over qp_crm_FuKuanJL rows joined to each visible
            // record. Records with no such rows drop out through the inner join, and records with
            // several rows contribute each one.
            string strSQL2 = "select sum(D.jine) as AllShuliang from  [qp_crm_CaiGou] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id  inner join [qp_crm_GongyinShang] as [C] on [A].[GysId] = [C].id " + " inner join [qp_crm_FuKuanJL] as [D] on [D].[CgId] = [A].id " + " where C.IfDel=0 and A.IfDel=0  and CHARINDEX(','+A.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0 " + SqlCreate + " ";
            dr = List.GetList(strSQL2);
            if (dr != null && dr.Read())
            {
                if (dr["AllShuliang"].ToString() == "")
                {
                    ALLHkjine.Text = "0.00";
                }
                else
                {
                    ALLHkjine.Text = string.Format("{0:N}", dr["AllShuliang"]);
                }
            }
            else
            {
                ALLHkjine.Text = "0.00";
            }
            if (dr != null)
            {
                dr.Close();
            }
            // The sort clause goes after the WHERE text built from the base query and the filter.
            string grid_Sql = "" + SqlCounta + " " + Sqlsort + "";
            // The grid shows the page given by GridView1.PageIndex, which the handlers set before
            // calling this method.
            GridView1.DataSource = List.GetGrid_Pages_not(grid_Sql);
            GridView1.DataBind();
            // The record count uses the same joins, visibility test and filter as the grid query.
            string strSQL = "select count(A.id) from [qp_crm_CaiGou] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id " + " inner join [qp_crm_GongyinShang] as [C] on [A].[GysId] = [C].id where C.IfDel=0 and A.IfDel=0 and CHARINDEX(','+A.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0 ";
            string counta_Sql = "" + strSQL + "" + SqlCreate + "";
            CountsLabel.Text = "" + List.GetCount(counta_Sql) + "";
            // PageCount and PageIndex are read after DataBind, so the labels match the page just
            // bound.
            AllPageLabel.Text = Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = Convert.ToString(GridView1.PageIndex + 1);
            // The pager links store 1-based page numbers in CommandName, and PagerButtonClick
            // reads them back.
            btnFirst.CommandName = "1";
            // Because PageIndex is 0-based, its value is already the 1-based number of the
            // previous page. Index 3 (page 4) stores "3"; on the first page the link stays at "1".
            btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString();
            // Next stores PageIndex + 2, so index 3 stores "5". Only a single-page grid is capped
            // at PageCount.
            btnNext.CommandName = GridView1.PageCount == 1 ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            btnLast.CommandName = GridView1.PageCount.ToString();

        }
        /// <summary>
        /// Adds hover script to header and data rows. For each data row it also runs its own SUM
        /// query on qp_crm_FuKuanJL.
        /// </summary>
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // The row template must hold Labels named Lid and Label2; Lid's text is the record
                // id used as CgId.
                Label Lid = (Label)e.Row.FindControl("Lid");
                Label Label2 = (Label)e.Row.FindControl("Label2");
                string strSQL = "select sum(Jine) as AllShuliang from [qp_crm_FuKuanJL]  where CgId='" + Lid.Text + "'";
                SqlDataReader dr;
                dr = List.GetList(strSQL);
                if (dr != null && dr.Read())
                {
                    // A NULL sum, for a record with no rows in qp_crm_FuKuanJL, is shown as "0"
                    // rather than blank.
                    if (dr["AllShuliang"].ToString() == "")
                    {
                        Label2.Text = "0";
                    }
                    else
                    {
                        Label2.Text = dr["AllShuliang"].ToString();
                    }
                }
                else
                {
                    Label2.Text = "0";
                }
                if (dr != null)
                {
                    dr.Close();
                }

            }
        }
        /// <summary>
        /// 排序
        /// </summary>
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            // One direction value in ViewState is shared by all columns and flips on every sort.
            // The first click gives " desc", the next "", and so on, even after switching columns.
            string sName = "";
            if (ViewState["SortDirection"] == null)
            {
                ViewState["SortDirection"] = " desc";
            }
            else if (ViewState["SortDirection"].ToString().CompareTo("") == 0)
            {     //降序操作
                ViewState["SortDirection"] = " desc";
            }
            else ViewState["SortDirection"] = "";
            // The result must still pass SafeSort, so a SortExpression with characters outside the
            // allowed set removes the sort.
            sName = " order by " + e.SortExpression + ViewState["SortDirection"] + "";
            //返回排序后的结果集重新绑定Gridview
            DataBindToGridview(sName, CreateMidSql());
            // The sort is saved after binding so later paging and go-to-page rebinding keep it.
            SortText.Value = sName;
        }
        /// <summary>
        /// 上下页控制
        /// </summary>
        protected void PagerButtonClick(object sender, EventArgs e)
        {
            // The CommandName of the clicked link is a 1-based page number, converted to the
            // grid's 0-based index. Any exception, such as text that is not a number, shows an
            // alert instead of rebinding.
            try
            {
                //判断点击的是那个按钮
                GridView1.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1; ;   //为页索引赋值
                DataBindToGridview(SortText.Value, CreateMidSql());   //重新绑定数据
            }
            catch
            {
                Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");
            }
        }

        protected void Button1_Click1(object sender, EventArgs e)
        {
            // An empty entry, "0", or a number above PageCount gets an alert and the index is not
            // changed. In every case the grid is rebound afterwards.
            try
            {
                if (GoPage.Text.Trim().ToString() == "")
                {
                    Response.Write("<script language='javascript'>alert('页码不可以为空!');</script>");
                }
                else
                {
                    // A negative entry such as "-1" passes this test. It gives pp = -2, fails the
                    // range check below and leaves the index unchanged.
                    if (GoPage.Text.Trim().ToString() == "0" || Convert.ToInt32(GoPage.Text.Trim().ToString()) > GridView1.PageCount)
                    {
                        Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
                    }
                    else
                    {
                        int pp;
                        if (GoPage.Text.Trim() != "")
                        {
                            // int.Parse here cannot fail on text that Convert.ToInt32 has already
                            // accepted above.
                            pp = int.Parse(GoPage.Text.Trim()) - 1;
                            if (pp >= 0 && pp < GridView1.PageCount)
                            {
                                GridView1.PageIndex = pp;
                            }
                        }
                    }
                }
                DataBindToGridview(SortText.Value, CreateMidSql());   //重新绑定数据
            }
            catch
            {
                // Text that is not a number makes Convert.ToInt32 throw. The grid is still rebound
                // on the current page before the alert.
                DataBindToGridview(SortText.Value, CreateMidSql());   //重新绑定数据
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }
        }
    }
}
