/*
 * Lists contract orders for a statistics drill-down page, filtered by query-string parameters and
 * limited to customers owned by users that the signed-in user may see. On the first request,
 * Page_Load wires up client scripts and calls DataBindToGridview with the hidden sort value and
 * the clause text that CreateMidSql builds from the Key parameter. The sorting handler, pager
 * links and go-to-page button call the same pair again after changing the sort or
 * GridView1.PageIndex. DataBindToGridview runs totals, paid-amount, grid and count queries that
 * share the same joins and the appended clauses, so those clauses must use the A and C aliases.
 * The sort text survives postbacks in the SortText hidden field, the sort direction in ViewState,
 * and the heading HTML in ViewState["Title"].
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
    public partial class HetongList : System.Web.UI.Page
    {
  
 
        /// <summary>
        /// Shared data-access object. Every query on this page goes through it, including the
        /// per-row lookups in GridView1_RowDataBound, and the caller closes each reader it returns.
        /// </summary>
        private ixvetro.Public.Db List = new ixvetro.Public.Db();
        /// <summary>
        /// Assigned in Page_Load from the shared Db instance on every request, postbacks included.
        /// </summary>
        ixvetro.Public.BindDrowDownList list = null;

        /// <summary>
        /// Keeps only the characters char.IsDigit accepts and commas, so the UserId text can be
        /// spliced into an IN (...) list. For example, "3, 7;x" becomes "3,7". Convert.ToString
        /// returns an empty string for null, so a missing UserId gives an empty result.
        /// </summary>
        private static string SafeIdList(object ids)
        {
            string value = Convert.ToString(ids);
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (char ch in value)
            {
                if (char.IsDigit(ch) || ch == ',')
                    sb.Append(ch);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Passes the sort clause through only when it has the exact shape GridView1_Sorting
        /// builds: a leading space, "order by", one name made of word characters, dots and square
        /// brackets, and an optional " desc". Anything else, including null, yields an empty
        /// string, so the grid query then carries no ORDER BY.
        /// </summary>
        private static string SafeSort(string sort)
        {
            if (sort != null && System.Text.RegularExpressions.Regex.IsMatch(sort, @"^ order by [\w\.\[\]]+( desc)?$"))
                return sort;
            return "";
        }
       
        #region 初始化中间sql语句

        /// <summary>
        /// Builds the extra WHERE conditions from the Key query-string parameter, each starting
        /// with " and ", and stores a matching HTML heading in ViewState["Title"] as a side effect.
        /// The conditions name the aliases A (qp_crm_HeTong) and C (qp_crm_Customer), so they only
        /// fit queries that join those tables under those names, as all four in DataBindToGridview
        /// do. Key is read with ToString, so a request without Key throws before any branch runs.
        /// </summary>
        public string CreateMidSql()
        {
            string sql = string.Empty;


            #region 点击类型


            // Keys 1, 2 and 5 filter on the Zhuangtai value alone and differ only in heading
            // wording. The heading shows what AllDataFile returns for that value.
            if (Request.QueryString["Key"].ToString() == "1")  //按状态分布
            {
                sql = sql + " and A.Zhuangtai = '" + List.GetFormatStr(Request.QueryString["Zhuangtai"].ToString()) + "'";
                ViewState["Title"] = "<font color=red>合同订单状态分布，</font><font color=blue>状态：" + List.AllDataFile(Request.QueryString["Zhuangtai"].ToString(), "8") + "，</font>";
            }

            if (Request.QueryString["Key"].ToString() == "2") //按状态金额分布
            {
                sql = sql + " and A.Zhuangtai = '" + List.GetFormatStr(Request.QueryString["Zhuangtai"].ToString()) + "'";
                ViewState["Title"] = "<font color=red>合同订单状态/金额分布，</font><font color=blue>状态：" + List.AllDataFile(Request.QueryString["Zhuangtai"].ToString(), "8") + "，</font>";
            }

            // Key 3 narrows to one customer owner and one Zhuangtai value, then reads that user's
            // realname for the heading. If no row is read, the title is not set on this request,
            // so a heading left in ViewState by an earlier request can remain.
            if (Request.QueryString["Key"].ToString() == "3") //指定人，指定状态
            {
                sql = sql + " and C.username = '" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' and A.Zhuangtai = '" + List.GetFormatStr(Request.QueryString["Zhuangtai"].ToString()) + "'";
                string sqlStr = "select realname from qp_crm_Username where username='" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' ";
                SqlDataReader dr = List.GetList(sqlStr);
                // The reader is checked for null before reading and again before closing, so a
                // null reader leaves the heading unset instead of throwing.
                if (dr != null)
                    if (dr.Read())
                    {
                        ViewState["Title"] = "<font color=red>合同订单拥有者/状态分布，</font><font color=blue>员工：" + dr["realname"].ToString() + "，状态：" +
                                             List.AllDataFile(Request.QueryString["Zhuangtai"].ToString(), "8") + "</font>";
                    }
                if (dr != null)
                    dr.Close();
            }
           
            // Key 4 filters by owner only, across all Zhuangtai values, and fills the heading with
            // the same lookup as key 3.
            if (Request.QueryString["Key"].ToString() == "4") //指定人，所有状态
            {
                sql = sql + " and C.username = '" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "'";
                string sqlStr = "select realname from qp_crm_Username where username='" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' ";
                SqlDataReader dr = List.GetList(sqlStr);
                if (dr!= null)
                    if (dr.Read())
                    {
                        ViewState["Title"] = "<font color=red>合同订单拥有者/状态分布，</font><font color=blue>员工：" + dr["realname"].ToString() +
                                             "，所有状态，</font>";
                    }
                if (dr != null)
                    dr.Close();
            }
 
            // Key 5 covers all owners that the base query allows, with one Zhuangtai value.
            if (Request.QueryString["Key"].ToString() == "5") //所有人，指定状态
            {
                sql = sql + " and A.Zhuangtai = '" + List.GetFormatStr(Request.QueryString["Zhuangtai"].ToString()) + "'";
                ViewState["Title"] = "<font color=red>合同订单拥有者/状态分布，</font><font color=blue>所有员工，状态：" + List.AllDataFile(Request.QueryString["Zhuangtai"].ToString(), "8") + "，</font>";
            }

            // Key 6 adds no condition, so the list is exactly what the base query in
            // DataBindToGridview allows; only the heading changes.
            if (Request.QueryString["Key"].ToString() == "6") //所有人，所有状态
            {                
                ViewState["Title"] = "<font color=red>合同订单拥有者/状态分布，</font><font color=blue>所有员工，所有状态，</font>";
            }
       
            // Keys 7 and 8 compare Year and Month of QyShijian with the query-string text. For
            // example, Month=3 keeps rows whose QyShijian falls in month 3 of the given year.
            // QyShijian is unqualified here, while the later keys write A.QyShijian.
            if (Request.QueryString["Key"].ToString() == "7") //所有人，所有状态，指定签约时间
            {
                sql = sql + "  and Year(QyShijian)='" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "' and  Month(QyShijian)='" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "'";
                ViewState["Title"] = "<font color=red>合同订单签约时间统计，</font><font color=blue>" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "月，</font>";
            }

            if (Request.QueryString["Key"].ToString() == "8") //所有人，所有状态，指定签约时间,金额
            {
                sql = sql + "  and Year(QyShijian)='" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "' and  Month(QyShijian)='" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "'";
                ViewState["Title"] = "<font color=red>合同订单签约金额月份统计，</font><font color=blue>" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "月，</font>";
            }

            // Key 9 filters by owner only, with the amount-by-person heading.
            if (Request.QueryString["Key"].ToString() == "9") //指定人，所有状态，金额
            {
                sql = sql + " and C.username = '" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "'";
                string sqlStr = "select realname from qp_crm_Username where username='" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' ";
                SqlDataReader dr = List.GetList(sqlStr);
                if (dr != null)
                    if (dr.Read())
                    {
                        ViewState["Title"] = "<font color=red>合同订单签约金额人员分布，</font><font color=blue>员工：" + dr["realname"].ToString() 
                            + "，</font>";
                    }

                if (dr != null)
                    dr.Close();
            }

            // Key 10 combines one owner with one year and month. Keys 14 and 18 build the
            // identical filter and differ only in heading wording.
            if (Request.QueryString["Key"].ToString() == "10")
            {
                sql = sql + " and  C.username = '" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' and Year(A.QyShijian)='" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "' and  Month(A.QyShijian)='" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "'";
                string sqlStr = "select realname from qp_crm_Username where username='" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' ";
                SqlDataReader dr = List.GetList(sqlStr);
                if (dr != null)
                    if (dr.Read())
                    {
                        ViewState["Title"] = "<font color=red>合同订单签约金额人员/月度统计，</font><font color=blue>员工：" + dr["realname"].ToString() + "" +
                                             List.GetFormatStr(Request.QueryString["Year"].ToString()) + "年" +
                                             List.GetFormatStr(Request.QueryString["Month"].ToString()) + "月，</font>";
                    }

                if (dr != null)
                    dr.Close();

            }

            // Key 11 filters one owner over a span of months, from the first day of SYear/SMonth
            // to the last day of EYear/EMonth. Keys 15 and 19 repeat this block with other
            // headings.
            if (Request.QueryString["Key"].ToString() == "11")
            {

                // firstday is plain text for the first of the start month, with single quotes
                // doubled. It is never parsed here, so SQL Server interprets the string when the
                // query runs.
                string firstday = "" + Request.QueryString["SYear"].ToString().Replace("'", "''") + "-" +
                                 Request.QueryString["SMonth"].ToString().Replace("'", "''") + "-01";
                // lastday is the first of the end month plus one month minus one day, which is
                // that month's last day. For example, EMonth=2 gives the last day of February,
                // including the leap day in a leap year. DateTime.Parse throws when the four
                // values do not form a date, and the result is formatted in the server's current
                // culture with a midnight time part.
                string lastday = "" +
                                 DateTime.Parse("" + Request.QueryString["EYear"].ToString() + "-" +
                                                Request.QueryString["EMonth"].ToString() + "-01").AddMonths(1).AddDays(-1) + "";
                // BETWEEN against a midnight lastday would drop rows later on that last day when
                // QyShijian carries a time. The two datediff(dd, ...)=0 terms add back any row on
                // the first or last calendar day, whatever its time.
                sql = sql + " and  C.username = '" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "'" +
                                     " and ((A.QyShijian between '" + firstday + "'and  '" + lastday +
                                     "') or datediff(dd,A.QyShijian,'" + firstday + "')=0 or datediff(dd,A.QyShijian,'" +
                                     lastday + "')=0) ";
                // Heading lookup as in key 3; the title stays unset when no user row is read.
                string sqlStr = "select realname from qp_crm_Username where username='" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "'";
                SqlDataReader dr = List.GetList(sqlStr);
                if (dr != null)
                    if (dr.Read())
                    {
                        ViewState["Title"] = "<font color=red>合同订单签约金额人员/月度统计，</font><font color=blue>员工：" + dr["realname"].ToString() + "" +
                                             List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "年" +
                                             List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "月&nbsp;至&nbsp;" +
                                             List.GetFormatStr(Request.QueryString["EYear"].ToString()) + "年" +
                                             List.GetFormatStr(Request.QueryString["EMonth"].ToString()) + "月，</font>";
                    }

                if (dr != null)
                    dr.Close();

            }


            // Key 12 takes a comma-separated list of user ids in UserId, maps them to usernames
            // and realnames, and keeps contracts owned by any of them in one year and month. Keys
            // 16 and 20 repeat this block with other headings.
            if (Request.QueryString["Key"].ToString() == "12")
            {
                string userwhere = null;
                string usernamewhere = null;

                // SafeIdList reduces the id list to digits and commas before it goes into the IN
                // list.
                string sqlusernamestr = "select username,realname  from qp_crm_Username where id in (" + SafeIdList(Request.QueryString["UserId"]) + ")";
                SqlDataReader sdr = List.GetList(sqlusernamestr);
                // Each row adds a quoted username with its single quotes doubled and a trailing
                // comma, and a realname with a trailing comma. Two rows a and b give 'a','b', for
                // the filter and a,b, for the heading.
                while (sdr.Read())
                {
                    userwhere = userwhere + "'" + Convert.ToString(sdr["username"]).Replace("'", "''") + "',";
                    usernamewhere = usernamewhere + "" + sdr["realname"] + ",";
                }

                sdr.Close();

                // Appending '0' closes the trailing comma and keeps the IN list from being empty
                // when no user row is read. Two rows give 'a','b','0', and no rows give just '0'.
                userwhere += "'0'";




                // The owner set and the year/month test are joined with AND, so a contract must
                // match both.
                sql = sql + " and  C.username in (" + userwhere + ")" +
                            "  and Year(A.QyShijian)='" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "'" +
                                     " and  Month(A.QyShijian)='" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "'";

                // The heading shows the realnames with their trailing comma. usernamewhere stays
                // null when no row was read, and concatenating null adds nothing.
                ViewState["Title"] = "<font color=red>合同订单签约金额人员/月度统计，</font><font color=blue>员工：" +
                                     usernamewhere + "" +
                                     List.GetFormatStr(Request.QueryString["Year"].ToString()) + "年" +
                                     List.GetFormatStr(Request.QueryString["Month"].ToString()) + "月，</font>";

            }


            // Key 13 merges the UserId lookup of key 12 with the month-span filter of key 11. Keys
            // 17 and 21 repeat this block with other headings.
            if (Request.QueryString["Key"].ToString() == "13")
            {

                string firstday = "" + Request.QueryString["SYear"].ToString().Replace("'", "''") + "-" +
                                 Request.QueryString["SMonth"].ToString().Replace("'", "''") + "-01";
                string lastday = "" +
                                 DateTime.Parse("" + Request.QueryString["EYear"].ToString() + "-" +
                                                Request.QueryString["EMonth"].ToString() + "-01").AddMonths(1).AddDays(-1) + "";
                string userwhere = null;
                string usernamewhere = null;

                string sqlusernamestr = "select username,realname  from qp_crm_Username where id in (" + SafeIdList(Request.QueryString["UserId"]) + ")";
                SqlDataReader sdr = List.GetList(sqlusernamestr);
                while (sdr.Read())
                {
                    userwhere = userwhere + "'" + Convert.ToString(sdr["username"]).Replace("'", "''") + "',";
                    usernamewhere = usernamewhere + "" + sdr["realname"] + ",";
                }

                sdr.Close();

                userwhere += "'0'";





                // Same span test as key 11, applied to the owner set instead of a single username.
                sql = sql + " and  C.username in (" + userwhere + ")" +
                                     " and ((A.QyShijian between '" + firstday + "'and  '" + lastday +
                                     "') or datediff(dd,A.QyShijian,'" + firstday + "')=0 or datediff(dd,A.QyShijian,'" +
                                     lastday + "')=0) ";

                ViewState["Title"] = "<font color=red>合同订单签约金额人员/月度统计，</font><font color=blue>员工：" +
                                     usernamewhere + "" +
                                     List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "年" +
                                     List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "月&nbsp;至&nbsp;" +
                                     List.GetFormatStr(Request.QueryString["EYear"].ToString()) + "年" +
                                     List.GetFormatStr(Request.QueryString["EMonth"].ToString()) + "月，</font>";
            }


            // Key 14 has the same filter as key 10; the heading words it as a count by person and
            // month.
            if (Request.QueryString["Key"].ToString() == "14")
            {
                sql = sql + " and  C.username = '" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' and Year(A.QyShijian)='" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "' and  Month(A.QyShijian)='" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "'";
                string sqlStr = "select realname from qp_crm_Username where username='" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' ";
                SqlDataReader dr = List.GetList(sqlStr);
                if (dr != null)
                    if (dr.Read())
                    {
                        ViewState["Title"] = "<font color=red>合同订单签约数量人员/月度统计，</font><font color=blue>员工：" + dr["realname"].ToString() + "" +
                                             List.GetFormatStr(Request.QueryString["Year"].ToString()) + "年" +
                                             List.GetFormatStr(Request.QueryString["Month"].ToString()) + "月，</font>";
                    }

                if (dr != null)
                    dr.Close();

            }

            // Key 15 has the same span filter and lookup as key 11, with the count heading.
            if (Request.QueryString["Key"].ToString() == "15")
            {

                string firstday = "" + Request.QueryString["SYear"].ToString().Replace("'", "''") + "-" +
                                 Request.QueryString["SMonth"].ToString().Replace("'", "''") + "-01";
                string lastday = "" +
                                 DateTime.Parse("" + Request.QueryString["EYear"].ToString() + "-" +
                                                Request.QueryString["EMonth"].ToString() + "-01").AddMonths(1).AddDays(-1) + "";
                sql = sql + " and  C.username = '" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "'" +
                                     " and ((A.QyShijian between '" + firstday + "'and  '" + lastday +
                                     "') or datediff(dd,A.QyShijian,'" + firstday + "')=0 or datediff(dd,A.QyShijian,'" +
                                     lastday + "')=0) ";
                string sqlStr = "select realname from qp_crm_Username where username='" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "'";
                SqlDataReader dr = List.GetList(sqlStr);
                if (dr != null)
                    if (dr.Read())
                    {
                        ViewState["Title"] = "<font color=red>合同订单签约数量人员/月度统计，</font><font color=blue>员工：" + dr["realname"].ToString() + "" +
                                             List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "年" +
                                             List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "月&nbsp;至&nbsp;" +
                                             List.GetFormatStr(Request.QueryString["EYear"].ToString()) + "年" +
                                             List.GetFormatStr(Request.QueryString["EMonth"].ToString()) + "月，</font>";
                    }

                if (dr != null)
                    dr.Close();

            }


            // Key 16 is the UserId-list and single-month variant with the count heading.
            if (Request.QueryString["Key"].ToString() == "16")
            {
                string userwhere = null;
                string usernamewhere = null;

                string sqlusernamestr = "select username,realname  from qp_crm_Username where id in (" + SafeIdList(Request.QueryString["UserId"]) + ")";
                SqlDataReader sdr = List.GetList(sqlusernamestr);
                while (sdr.Read())
                {
                    userwhere = userwhere + "'" + Convert.ToString(sdr["username"]).Replace("'", "''") + "',";
                    usernamewhere = usernamewhere + "" + sdr["realname"] + ",";
                }

                sdr.Close();

                userwhere += "'0'";




                sql = sql + " and  C.username in (" + userwhere + ")" +
                            "  and Year(A.QyShijian)='" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "'" +
                                     " and  Month(A.QyShijian)='" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "'";

                ViewState["Title"] = "<font color=red>合同订单签约数量人员/月度统计，</font><font color=blue>员工：" +
                                     usernamewhere + "" +
                                     List.GetFormatStr(Request.QueryString["Year"].ToString()) + "年" +
                                     List.GetFormatStr(Request.QueryString["Month"].ToString()) + "月，</font>";

            }


            // Key 17 is the UserId-list and month-span variant with the count heading.
            if (Request.QueryString["Key"].ToString() == "17")
            {

                string firstday = "" + Request.QueryString["SYear"].ToString().Replace("'", "''") + "-" +
                                 Request.QueryString["SMonth"].ToString().Replace("'", "''") + "-01";
                string lastday = "" +
                                 DateTime.Parse("" + Request.QueryString["EYear"].ToString() + "-" +
                                                Request.QueryString["EMonth"].ToString() + "-01").AddMonths(1).AddDays(-1) + "";
                string userwhere = null;
                string usernamewhere = null;

                string sqlusernamestr = "select username,realname  from qp_crm_Username where id in (" + SafeIdList(Request.QueryString["UserId"]) + ")";
                SqlDataReader sdr = List.GetList(sqlusernamestr);
                while (sdr.Read())
                {
                    userwhere = userwhere + "'" + Convert.ToString(sdr["username"]).Replace("'", "''") + "',";
                    usernamewhere = usernamewhere + "" + sdr["realname"] + ",";
                }

                sdr.Close();

                userwhere += "'0'";





                sql = sql + " and  C.username in (" + userwhere + ")" +
                                     " and ((A.QyShijian between '" + firstday + "'and  '" + lastday +
                                     "') or datediff(dd,A.QyShijian,'" + firstday + "')=0 or datediff(dd,A.QyShijian,'" +
                                     lastday + "')=0) ";

                ViewState["Title"] = "<font color=red>合同订单签约数量人员/月度统计，</font><font color=blue>员工：" +
                                     usernamewhere + "" +
                                     List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "年" +
                                     List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "月&nbsp;至&nbsp;" +
                                     List.GetFormatStr(Request.QueryString["EYear"].ToString()) + "年" +
                                     List.GetFormatStr(Request.QueryString["EMonth"].ToString()) + "月，</font>";
            }



            // Key 18 has the same filter as key 10, with the outstanding-collection heading.
            if (Request.QueryString["Key"].ToString() == "18")
            {
                sql = sql + " and  C.username = '" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' and Year(A.QyShijian)='" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "' and  Month(A.QyShijian)='" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "'";
                string sqlStr = "select realname from qp_crm_Username where username='" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' ";
                SqlDataReader dr = List.GetList(sqlStr);
                if (dr != null)
                    if (dr.Read())
                    {
                        ViewState["Title"] = "<font color=red>合同订单未尽收款金额按签约月份统计，</font><font color=blue>员工：" + dr["realname"].ToString() + "" +
                                             List.GetFormatStr(Request.QueryString["Year"].ToString()) + "年" +
                                             List.GetFormatStr(Request.QueryString["Month"].ToString()) + "月，</font>";
                    }

                if (dr != null)
                    dr.Close();

            }

            // Key 19 has the same span filter as key 11, with the outstanding-collection heading.
            if (Request.QueryString["Key"].ToString() == "19")
            {

                string firstday = "" + Request.QueryString["SYear"].ToString().Replace("'", "''") + "-" +
                                 Request.QueryString["SMonth"].ToString().Replace("'", "''") + "-01";
                string lastday = "" +
                                 DateTime.Parse("" + Request.QueryString["EYear"].ToString() + "-" +
                                                Request.QueryString["EMonth"].ToString() + "-01").AddMonths(1).AddDays(-1) + "";
                sql = sql + " and  C.username = '" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "'" +
                                     " and ((A.QyShijian between '" + firstday + "'and  '" + lastday +
                                     "') or datediff(dd,A.QyShijian,'" + firstday + "')=0 or datediff(dd,A.QyShijian,'" +
                                     lastday + "')=0) ";
                string sqlStr = "select realname from qp_crm_Username where username='" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "'";
                SqlDataReader dr = List.GetList(sqlStr);
                if (dr != null)
                    if (dr.Read())
                    {
                        ViewState["Title"] = "<font color=red>合同订单未尽收款金额按签约月份统计，</font><font color=blue>员工：" + dr["realname"].ToString() + "" +
                                             List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "年" +
                                             List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "月&nbsp;至&nbsp;" +
                                             List.GetFormatStr(Request.QueryString["EYear"].ToString()) + "年" +
                                             List.GetFormatStr(Request.QueryString["EMonth"].ToString()) + "月，</font>";
                    }

                if (dr != null)
                    dr.Close();

            }


            // Key 20 is the UserId-list and single-month variant with the outstanding-collection
            // heading.
            if (Request.QueryString["Key"].ToString() == "20")
            {
                string userwhere = null;
                string usernamewhere = null;

                string sqlusernamestr = "select username,realname  from qp_crm_Username where id in (" + SafeIdList(Request.QueryString["UserId"]) + ")";
                SqlDataReader sdr = List.GetList(sqlusernamestr);
                while (sdr.Read())
                {
                    userwhere = userwhere + "'" + Convert.ToString(sdr["username"]).Replace("'", "''") + "',";
                    usernamewhere = usernamewhere + "" + sdr["realname"] + ",";
                }

                sdr.Close();

                userwhere += "'0'";




                sql = sql + " and  C.username in (" + userwhere + ")" +
                            "  and Year(A.QyShijian)='" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "'" +
                                     " and  Month(A.QyShijian)='" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "'";

                ViewState["Title"] = "<font color=red>合同订单未尽收款金额按签约月份统计，</font><font color=blue>员工：" +
                                     usernamewhere + "" +
                                     List.GetFormatStr(Request.QueryString["Year"].ToString()) + "年" +
                                     List.GetFormatStr(Request.QueryString["Month"].ToString()) + "月，</font>";

            }


            // Key 21 is the UserId-list and month-span variant with the outstanding-collection
            // heading.
            if (Request.QueryString["Key"].ToString() == "21")
            {

                string firstday = "" + Request.QueryString["SYear"].ToString().Replace("'", "''") + "-" +
                                 Request.QueryString["SMonth"].ToString().Replace("'", "''") + "-01";
                string lastday = "" +
                                 DateTime.Parse("" + Request.QueryString["EYear"].ToString() + "-" +
                                                Request.QueryString["EMonth"].ToString() + "-01").AddMonths(1).AddDays(-1) + "";
                string userwhere = null;
                string usernamewhere = null;

                string sqlusernamestr = "select username,realname  from qp_crm_Username where id in (" + SafeIdList(Request.QueryString["UserId"]) + ")";
                SqlDataReader sdr = List.GetList(sqlusernamestr);
                while (sdr.Read())
                {
                    userwhere = userwhere + "'" + Convert.ToString(sdr["username"]).Replace("'", "''") + "',";
                    usernamewhere = usernamewhere + "" + sdr["realname"] + ",";
                }

                sdr.Close();

                userwhere += "'0'";




                sql = sql + " and  C.username in (" + userwhere + ")" +
                                     " and ((A.QyShijian between '" + firstday + "'and  '" + lastday +
                                     "') or datediff(dd,A.QyShijian,'" + firstday + "')=0 or datediff(dd,A.QyShijian,'" +
                                     lastday + "')=0) ";

                ViewState["Title"] = "<font color=red>合同订单未尽收款金额按签约月份统计，</font><font color=blue>员工：" +
                                     usernamewhere + "" +
                                     List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "年" +
                                     List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "月&nbsp;至&nbsp;" +
                                     List.GetFormatStr(Request.QueryString["EYear"].ToString()) + "年" +
                                     List.GetFormatStr(Request.QueryString["EMonth"].ToString()) + "月，</font>";
            }





            // Keys 22 and 23 filter on the Fenlei id, which is also the column joined to
            // qp_crm_DataFile as B. The heading shows what TypeCode returns for that id against
            // qp_crm_DataFile.
            if (Request.QueryString["Key"].ToString() == "22")  //按类型分布
            {
                sql = sql + " and A.Fenlei = '" + List.GetFormatStr(Request.QueryString["Fenlei"].ToString()) + "'";
                ViewState["Title"] = "<font color=red>合同订单类型分布，</font><font color=blue>分类：" + List.TypeCode("qp_crm_DataFile", Request.QueryString["Fenlei"].ToString()) + "，</font>";
            }

            if (Request.QueryString["Key"].ToString() == "23") //按类型金额分布
            {
                sql = sql + " and A.Fenlei = '" + List.GetFormatStr(Request.QueryString["Fenlei"].ToString()) + "'";
                ViewState["Title"] = "<font color=red>合同订单签约金额类型分布，</font><font color=blue>分类：" + List.TypeCode("qp_crm_DataFile", Request.QueryString["Fenlei"].ToString()) + "，</font>";
            }





            #endregion



            // Conditions start from an empty string. Key holds one value, so at most one branch
            // adds text, and a Key matching no branch returns an empty string with the title
            // untouched.
            return sql;
        }
        #endregion



    
        /// <summary>
        /// Without a session username, a script alerts and sends the parent frame to the main page,
        /// and Response.End stops the request before any query runs. Only the first, non-postback
        /// request binds here; on postbacks the grid is rebound by the sort, pager or go-to-page
        /// handler that fired.
        /// </summary>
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
                if (!this.Page.IsPostBack)
                {
                    // The client hooks are attached once, on first load.
                    BindAttribute();
                    // SortText is empty on first load, so SafeSort yields no ORDER BY and
                    // GridView1 starts at its default PageIndex.
                    DataBindToGridview(SortText.Value, CreateMidSql());
                }
            }

        }
        #region 属性绑定
        /// <summary>
        /// Attaches client-side functions to the pager links and the go-to-page button. Each
        /// onclick returns the function's result, so a false return stops that postback.
        /// </summary>
        public void BindAttribute()
        {
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";
            Button1.Attributes["onclick"] = "javascript:return chkyema();";


        }
        #endregion
        /// <summary>
        /// Fills the totals labels, the grid, the record count and the pager from one base filter
        /// plus SqlCreate, the clause text from CreateMidSql. Sqlsort applies to the grid query
        /// only. GridView1.PageIndex must be set before the call, because the pager labels and link
        /// targets are computed from it after binding.
        /// </summary>
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            // CHARINDEX wraps both sides in commas so only whole entries match. For RyUsername
            // "ann,bob", the search text is ",ann,bob,", which contains ",bob," but not ",bo,". If
            // the session user has no qp_crm_JianKong row, the subquery gives NULL, and under SQL
            // Server's default null concatenation the test is not true, so no rows pass.
            string sqlstr = "select A.Username as AUsername,A.Realname as ARealname,A.id,A.Zhuti,A.KhId,A.Fenlei,"
                + " A.Zhuangtai,A.KaishiRi,A.JieshuRi,A.Jine,A.HtDd,B.Name as FenleiName,C.ZhuJiJc as KhName,"
                + " C.Username,C.Realname,A.Hetonghao,A.Zbnummber from [qp_crm_HeTong] as [A] inner join [qp_crm_DataFile] as [B] "
                + " on [A].[Fenlei] = [B].id " +
                  " inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 " +
                  "and CHARINDEX(','+C.Username+',', " +
                  "','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + Convert.ToString(Session["username"]).Replace("'", "''") + "')+',') > 0 and A.IfDel=0";





            // wheresql is the grid query. The totals and count queries below repeat the same joins
            // and filters in their own strings, so a filter change must be made in all four.
            string wheresql = sqlstr + SqlCreate;




            #region 统计搜索出来的数据

            // Sums Jine over the filtered contracts, plus Hetonghao and Zbnummber wrapped in
            // isnull, so those two come back 0 rather than NULL when no rows match.
            string statisticsSql = "select sum(A.jine) as AllShuliang ,isnull(sum(A.Hetonghao),0) as Heshu ,isnull(sum(A.Zbnummber),0) as Zhengp from " +
                    " [qp_crm_HeTong] as [A] inner join [qp_crm_DataFile] as [B] " +
                    " on [A].[Fenlei] = [B].id" +
                    "  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and  CHARINDEX(','+C.Username+',', " +
                  "','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + Convert.ToString(Session["username"]).Replace("'", "''") + "')+',') > 0 and A.IfDel=0 " + SqlCreate +
                " ";
            SqlDataReader dr = List.GetList(statisticsSql);
            if (dr != null && dr.Read())
            {
                try
                {
                    // SUM over no rows returns NULL, which reads back as DBNull, whose ToString is
                    // an empty string. That case sets all three labels to zero.
                    if (dr["AllShuliang"].ToString() == "")
                    {
                        AllMoney.Text = "0.00";
                        zonghe.Text = "0";
                        zongz.Text = "0";
                    }
                    else
                    {
                        // {0:N} formats with group separators and two decimals in the current
                        // culture. For example, 1234567.5 becomes 1,234,567.50 under an English
                        // culture.
                        AllMoney.Text = string.Format("{0:N}", dr["AllShuliang"]);
                        zonghe.Text = dr["Heshu"].ToString();
                        zongz.Text = dr["Zhengp"].ToString();
                    }
                }
                catch
                {
                    // Any error while reading or formatting the row falls back to zero in all
                    // three labels instead of failing the page.
                    AllMoney.Text = "0.00";
                    zonghe.Text = "0";
                    zongz.Text = "0";
                }

            }
            else
            {
                // Without a row only AllMoney is reset; zonghe and zongz keep the text they
                // already had.
                AllMoney.Text = "0.00";
            }

            if (dr != null)
                dr.Close();


            // Sums Jine from qp_crm_HuiKuanJL rows whose HtDd equals a filtered contract id. The
            // inner join drops contracts that have no such rows, and a contract with several rows
            // contributes each of them.
            string sqlhk = "select sum(D.jine) as AllShuliang from " +
                    " [qp_crm_HeTong] as [A] inner join [qp_crm_DataFile] as [B] " +
                    " on [A].[Fenlei] = [B].id" +
                    "  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id" +
                    "  inner join [qp_crm_HuiKuanJL] as [D] on [D].HtDd=[A].[id]" +
                    "  where C.IfDel=0 and A.IfDel=0 and CHARINDEX(','+C.Username+',', " +
                  "','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + Convert.ToString(Session["username"]).Replace("'", "''") + "')+',') > 0  " + SqlCreate +
                " ";
            SqlDataReader drhk = List.GetList(sqlhk);
            if (drhk != null && drhk.Read())
            {
                // As with the totals above, a NULL sum reads back empty and is shown as 0.00.
                if (drhk["AllShuliang"].ToString() == "")
                {
                    ALLHkjine.Text = "0.00";
                }
                else
                {
                    ALLHkjine.Text = string.Format("{0:N}", drhk["AllShuliang"]);
                }
            }
            else
            {
                ALLHkjine.Text = "0.00";
            }

            if (drhk != null)
                drhk.Close();
            #endregion




            // Only the grid query gets the ORDER BY, and SafeSort drops any sort text not shaped
            // like the one GridView1_Sorting builds.
            string sqlstr1 = "" + "" + wheresql + " " + SafeSort(Sqlsort) + "";
            // The result of GetGrid_Pages_not becomes the data source. PageCount and PageIndex are
            // read below only after this bind.
            GridView1.DataSource = List.GetGrid_Pages_not(sqlstr1);
            GridView1.DataBind();


            #region 统计

            // Counts the filtered contracts for CountsLabel with the same joins and filters,
            // whatever page is shown.
            string sqlstr2 = "select count(A.id) from [qp_crm_HeTong] as [A] inner join [qp_crm_DataFile] as [B] " +
                  " on [A].[Fenlei] = [B].id" +
                  "  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',', " +
                  "','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + Convert.ToString(Session["username"]).Replace("'", "''") + "')+',') > 0 and A.IfDel=0" + SqlCreate + "";
            CountsLabel.Text = "" + List.GetCount(sqlstr2) + "";
            #endregion



            #region 页码按钮状态
            // PageIndex is zero-based, so the current-page label adds one.
            AllPageLabel.Text = Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = Convert.ToString(GridView1.PageIndex + 1);


            // Each pager link carries its 1-based target page in CommandName for PagerButtonClick.
            // With 5 pages at index 0, Prev gets 1, Next 2 and Last 5; at index 2, Prev gets 2 and
            // Next 4. With a single page Next gets 1, and on the last of several pages Next gets
            // PageCount plus one.
            btnFirst.CommandName = "1";
            btnPrev.CommandName = (GridView1.PageIndex == 0) ? "1" : GridView1.PageIndex.ToString();
            btnNext.CommandName = (GridView1.PageCount == 1) ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            btnLast.CommandName = GridView1.PageCount.ToString();






            #endregion

        }
        #region 表格绑定事件
        /// <summary>
        /// Adds hover handlers to header and data rows. For each data row, it then runs its own
        /// query for the total Jine in qp_crm_HuiKuanJL whose HtDd matches the id in the row's Lid
        /// label, writing that total to Label2, or 0 when the sum is NULL or no row is read.
        /// </summary>
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            switch (e.Row.RowType)
            {
                case DataControlRowType.Header:
                case DataControlRowType.DataRow:


                    e.Row.Attributes.Add("OnMouseOver", "javascript:setMouseOverColor(this);");
                    e.Row.Attributes.Add("OnMouseOut", "javascript:setMouseOutColor(this);");
                    break;
            }


            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // FindControl returns null when the row template lacks a control with that ID, and
                // reading Lid.Text would then throw.
                Label Lid = (Label)e.Row.FindControl("Lid");
                Label lblHuikuan = (Label)e.Row.FindControl("Label2");
                // This per-row sum covers every qp_crm_HuiKuanJL row for the contract, without the
                // page filters, and is written unformatted, unlike the {0:N} totals.
                string sqlstrhk = "select sum(Jine) as AllShuliang from [qp_crm_HuiKuanJL]  where HtDd='" + Lid.Text + "'";
                SqlDataReader drhk = List.GetList(sqlstrhk);
                if (drhk != null && drhk.Read())
                {
                    if (drhk["AllShuliang"].ToString() == "")
                    {
                        lblHuikuan.Text = "0";
                    }
                    else
                    {
                        lblHuikuan.Text = drhk["AllShuliang"].ToString();
                    }
                }
                else
                {
                    lblHuikuan.Text = "0";
                }

                if (drhk != null)
                    drhk.Close();
            }
        }
        #endregion

        #region 排序

        /// <summary>
        /// Toggles one shared direction in ViewState: a click when it is unset or empty sets "
        /// desc", and a click after " desc" clears it. A column is therefore sorted descending,
        /// then ascending, and so on. The direction is not tied to a column, so switching columns
        /// continues the alternation.
        /// </summary>
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            string sortfield = "";
            if (ViewState["SortDirection"] == null)
            {
                ViewState["SortDirection"] = " desc";
            }
            else if (ViewState["SortDirection"].ToString().CompareTo("") == 0)
            {
                ViewState["SortDirection"] = " desc";

            }
            else
                ViewState["SortDirection"] = "";
            // For example, SortExpression "A.Jine" with direction " desc" gives " order by A.Jine
            // desc", which passes SafeSort. A SortExpression containing spaces or commas fails
            // SafeSort, and the grid is bound unsorted.
            sortfield = " order by " + e.SortExpression + ViewState["SortDirection"] + "";

            DataBindToGridview(sortfield, CreateMidSql());
            // SortText is stored after the bind; the hidden input posts back with the form, so
            // paging and the go-to-page button reuse the same clause.
            SortText.Value = sortfield;
        }

        #endregion
        #region 页码按钮事件
        /// <summary>
        /// Reads the 1-based target page from the clicked link's CommandName, stores it zero-based
        /// in PageIndex, and rebinds with the saved sort and a fresh CreateMidSql. A sender that is
        /// not a LinkButton, a non-numeric CommandName or an exception during the rebind lands in
        /// the catch, which only writes an alert script.
        /// </summary>
        protected void PagerButtonClick(object sender, EventArgs e)
        {

            #region 页面跳转
            try
            {
                GridView1.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");
            }

            #endregion

        }
        #endregion

        #region 跳转到指定的页码

        /// <summary>
        /// Validates the typed page number and rebinds in every path, moving only when the number
        /// is in range. Empty text, "0" or a value above PageCount only writes an alert. Text that
        /// Convert.ToInt32 cannot parse throws into the catch, which rebinds and alerts.
        /// </summary>
        protected void Button1_Click1(object sender, EventArgs e)
        {
            try
            {

                int index;

                if (GoPage.Text.Trim().ToString() == "")
                {
                    Response.Write("<script language='javascript'>alert('页码不可以为空!');</script>");
                }
                else
                {
                    // "0" is compared as text, so "00" is not caught here. It parses to 0, becomes
                    // index -1 and is rejected by the range test below. A negative entry such as
                    // -3 likewise passes both checks, gives index -4 and leaves the page
                    // unchanged.
                    if (GoPage.Text.Trim().ToString() == "0" || Convert.ToInt32(GoPage.Text.Trim().ToString()) > GridView1.PageCount)
                    {
                        Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
                    }
                    else
                    {
                        // This repeats the emptiness test already done above, so the branch is
                        // always entered once the outer checks pass.
                        if (GoPage.Text.Trim() != "")
                        {
                            index = int.Parse(GoPage.Text.Trim()) - 1;
                            if (index >= 0 && index < GridView1.PageCount)
                            {
                                GridView1.PageIndex = index;
                            }
                        }
                    }
                }
                // The rebind runs after every non-throwing path, so an alert still shows the
                // current page beneath it.
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                // The rebind is repeated in the catch so the grid is still filled after
                // unparseable input, before the alert script is written.
                DataBindToGridview(SortText.Value, CreateMidSql());
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }
        }
        #endregion
    
    }
}
