/*
 * Customer search page. Page_Load checks the session and, for anyone other than 管理员, puts an owner
 * condition in ko. On the first request it fills the dropdowns and binds the grid. CreateMidSql
 * turns the filter controls into a chain of " and ..." conditions. DataBindToGridview appends ko
 * and those conditions to a grouped customer/contract query and to a matching count query.
 * Searching, sorting, paging and deleting all rebuild the grid through these two methods. The sort
 * clause is kept in ViewState["SortText"], and the row checkboxes supply the ids that delete, show
 * and update act on.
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
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace mivetia.Customer.Jiankong
{
    public partial class Customer : System.Web.UI.Page
    {
        /// <summary>
        /// Used by every query, permission and log call on this page, and handed to
        /// BindDrowDownList in Page_Load.
        /// </summary>
        Db List = new Db();
        /// <summary>
        /// Assigned in Page_Load on every request, so the dropdown handlers below can use it
        /// because Page_Load has already run.
        /// </summary>
        BindDrowDownList list = null;
        /// <summary>
        /// The page object is rebuilt on each request, so dianhuaq, bingqi and bishu start at 1
        /// every time, and CreateMidSql sets them again from the radio buttons.
        /// </summary>
        private int dianhuaq = 1;//电话1长2短
        private int bingqi = 1;//病情1高2中3低
        private int bishu = 1;//比数单选按钮1存2丢失3转交
        /// <summary>
        /// Owner condition added to both the grid query and the count query; it stays empty for
        /// 管理员, so that user sees every customer.
        /// </summary>
        private string ko = "";

        /// <summary>
        /// SQL 字符串转义
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubles each single quote so the value can sit inside a '...' literal, e.g. O'Neil
            // becomes O''Neil; null is returned as null, which concatenates as empty text.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// SQL 数值转换
        /// </summary>
        private static string SqlNumber(string value)
        {
            decimal number;
            // Number style allows a sign, a decimal point and thousands separators under the
            // invariant culture, so "1,200.50" comes back as "1200.50".
            if (decimal.TryParse(value, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out number))
            {
                return number.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            // Empty, null or non-numeric input becomes "0", so the built condition stays valid SQL
            // and compares the column against 0.
            return "0";
        }

        /// <summary>
        /// 当前排序语句
        /// </summary>
        private string SortOrder()
        {
            // When nothing is stored, Convert.ToString(null) gives "", so no order by clause is
            // added.
            return Convert.ToString(ViewState["SortText"]);
        }

        /// <summary>
        /// 字段查询
        /// </summary>
        /// <returns></returns>
        public string CreateMidSql()
        {
            // Each clause starts with " and " so the result can follow the existing "where
            // A.IfDel=0". The age range and the three radio conditions are always added, so the
            // result is never empty.
            string SqlCreate = string.Empty;
            int sexid, nianl, nianl2;

            //客户名称
            if (Name.Text != "")
            {
                SqlCreate = SqlCreate + " and A.Name like '%" + List.GetFormatStr(Name.Text) + "%'";
            }

            //病情
            if (JieDuan.SelectedValue != "")
            {
                SqlCreate = SqlCreate + " and A.JieDuan = '" + List.GetFormatStr(JieDuan.SelectedValue) + "'";
            }

            //跟踪日
            if (Starttime.Text != "" && Endtime.Text != "")
            {
                // Matches SetTimes inside the range, or on the same calendar day as either bound
                // (datediff in days = 0), so a time later in the day on the end date still counts.
                SqlCreate = SqlCreate + " and ((SetTimes between '" + SqlText(Starttime.Text) + "'and  '" + SqlText(Endtime.Text) + "') or datediff(dd,SetTimes,'" + SqlText(Starttime.Text) + "')=0 or datediff(dd,SetTimes,'" + SqlText(Endtime.Text) + "')=0)";
            }

            //客户电话
            if (tele.Text == null || "".Equals(tele.Text.Trim()))
            {

            }
            else
            {

                // The trimmed phone text is matched as a substring of either Dianhua or
                // Chuanzheng.
                SqlCreate = SqlCreate + " and (A.Dianhua like '%" + SqlText(tele.Text.Trim()) + "%' or Chuanzheng like '%" + SqlText(tele.Text.Trim()) + "%' )";
            }
            
            //主机几次
            if (TextZJ.Text == null || "".Equals(TextZJ.Text.Trim()))
            {

            }
            else
            {

                SqlCreate = SqlCreate + " and (A.ZhuJiJc like '%" + SqlText(TextZJ.Text.Trim()) + "%') ";
            }

            //客户性别
            if (sex.Text != null)
            {
                // The sex label is cycled by bingqingx and bingqingW; 男 gives 1, 女 gives 0, and
                // "不限性别" or any other text leaves -1, so no sex condition is added.
                sexid = -1;
                if (sex.Text.Equals("男"))
                {
                    sexid = 1;
                }
                else
                {
                    if (sex.Text.Equals("女"))
                    {
                        sexid = 0;
                    }
                }
                if (sexid >= 0)
                {
                    SqlCreate = SqlCreate + " and A.sex =" + sexid;
                }
            }
            //客户类型
            if (Dropleixing.SelectedValue == null || "".Equals(Dropleixing.SelectedValue))
            {
            }
            else
            {
                SqlCreate = SqlCreate + " and A.ZhongLei =" + SqlNumber(Dropleixing.SelectedValue);
            }
            //客户地区
            if (DropDiqu.SelectedValue == null || "".Equals(DropDiqu.SelectedValue))
            {
            }
            else
            {
                SqlCreate = SqlCreate + " and A.HangYe =" + SqlNumber(DropDiqu.SelectedValue);
            }
            //客户医生
            if (DropYisheng.SelectedValue == null || "".Equals(DropYisheng.SelectedValue))
            {
            }
            else
            {
                SqlCreate = SqlCreate + " and A.Username='" + SqlText(DropYisheng.SelectedValue) + "'";
            }

            //合同数量
            if (Textshu1.Text == null || "".Equals(Textshu1.Text))
            {
            }
            else
            {
                // These conditions on the left-joined contract rows G apply before grouping, so
                // customers with no contract row drop out and the sums only cover contracts that
                // match.
                SqlCreate = SqlCreate + " and G.Hetonghao>=" + SqlNumber(Textshu1.Text);
            }
            if (Textshu2.Text == null || "".Equals(Textshu2.Text))
            {
            }
            else
            {
                SqlCreate = SqlCreate + " and G.Hetonghao<=" + SqlNumber(Textshu2.Text);
            }
            //购买日期
            if (Textgouq.Text == null || "".Equals(Textgouq.Text))
            {
            }
            else
            {
                SqlCreate = SqlCreate + " and G.KaishiRi>='" + SqlText(Textgouq.Text) + "' ";
            }
            if (Textgouh.Text == null || "".Equals(Textgouh.Text))
            {
            }
            else
            {
                SqlCreate = SqlCreate + " and G.KaishiRi<='" + SqlText(Textgouh.Text) + "' ";
            }
            //年龄范围查询
            nianl = 1;
            // Defaults for an empty age list. If both lists are empty, the clause still becomes
            // shengrishu between 1 and 100.
            nianl2 = 100;
            if (DropNianling1.SelectedValue == null || "".Equals(DropNianling1.SelectedValue))
            {
            }
            else
            {
                // After the first load the lists hold "1" to "100", so the value here is numeric.
                nianl = int.Parse(DropNianling1.SelectedValue);
            }
            if (DropNianling2.SelectedValue == null || "".Equals(DropNianling2.SelectedValue))
            {
            }
            else
            {
                nianl2 = int.Parse(DropNianling2.SelectedValue);
            }
            // Accepts the bounds in either order: choosing 60 then 20 produces shengrishu>=20 and
            // <=60, and equal values such as 30 and 30 give shengrishu = 30.
            if (nianl > nianl2)
            {
                //两个值顺序调换
                SqlCreate = SqlCreate + " and A.shengrishu>=" + nianl2 + " and A.shengrishu<=" + nianl;
            }
            else
            {
                if (nianl < nianl2)
                {
                    SqlCreate = SqlCreate + " and A.shengrishu>=" + nianl + " and A.shengrishu<=" + nianl2;
                }
                else
                {
                    SqlCreate = SqlCreate + " and A.shengrishu =" + nianl2;
                }
            }
            
            //资询日
            if (TextZi1.Text == null || "".Equals(TextZi1.Text))
            {
            }
            else
            {
                SqlCreate = SqlCreate + " and A.zixunri>='" + SqlText(TextZi1.Text) + "'";
            }
            if (TextZi2.Text == null || "".Equals(TextZi2.Text))
            {
            }
            else
            {
                SqlCreate = SqlCreate + " and A.zixunri<='" + SqlText(TextZi2.Text) + "'";
            }
            // Reads the Checked state directly. If no button in a group is checked, the field
            // keeps its current value: 1, or whatever a CheckedChanged handler set on this
            // request. RadioButton1 maps to 3, RadioButton2 to 1 and RadioButton3 to 2.
            if (RadioButton1.Checked) { dianhuaq = 3; } else if (RadioButton2.Checked) { dianhuaq = 1; } else if (RadioButton3.Checked) { dianhuaq = 2; }
            if (RadioButton4.Checked) { bingqi = 1; } else if (RadioButton5.Checked) { bingqi = 2; } else if (RadioButton6.Checked) { bingqi = 3; }
            if (RadioButton7.Checked) { bishu = 1; } else if (RadioButton8.Checked) { bishu = 2; } else if (RadioButton9.Checked) { bishu = 3; } else if (RadioButton10.Checked) { bishu = 4; }
            //价值评估
            SqlCreate = SqlCreate + " and  A.JiaZhiPg=" + dianhuaq;
            //是否病情
            SqlCreate = SqlCreate + " and A.XinYongDj=" + bingqi;
            // One value from each of the three radio groups is always required, so the grid never
            // shows rows across several values of JiaZhiPg, XinYongDj or Zhuangtai at once.
            SqlCreate = SqlCreate + " and A.Zhuangtai=" + bishu; 
            //停服日
            if (Texttingfu.Text == null || "".Equals(Texttingfu.Text))
            {

            }
            else
            {
                SqlCreate = SqlCreate + " and A.tingfudate >='" + SqlText(Texttingfu.Text) + "'";
            }

            if (Texttingfu2.Text == null || "".Equals(Texttingfu2.Text))
            {

            }
            else
            {
                SqlCreate = SqlCreate + " and A.tingfudate <='" + SqlText(Texttingfu2.Text) + "'";
            }
            //怀孕日
            if (Texthuaiyun.Text == null || "".Equals(Texthuaiyun.Text))
            {

            }
            else
            {
                SqlCreate = SqlCreate + " and A.huaiyundate>='" + SqlText(Texthuaiyun.Text) + "'";
            }

            if (Texthuaiyun2.Text == null || "".Equals(Texthuaiyun2.Text))
            {

            }
            else
            {
                SqlCreate = SqlCreate + " and A.huaiyundate<='" + SqlText(Texthuaiyun2.Text) + "'";
            }
            //长短周期
            if (Radiocfc.Checked == true)
            {
                // Radiocfc gives cfzhen 0, Radiocff gives 1, and neither (for example Radiocfbf
                // checked) adds no condition.
                SqlCreate = SqlCreate + " and A.cfzhen =0 ";
            }
            else
            {
                if (Radiocff.Checked == true)
                {
                    SqlCreate = SqlCreate + " and A.cfzhen =1 ";
                }
                else
                {

                }
            }
            return SqlCreate;

        }

        protected void Page_Load(object sender, EventArgs e)
        {

            // Rebuilt on every request, including postbacks, before any event handler uses it.
            list = new BindDrowDownList(List);
            if (Session["username"] == null)
            {
                // The script alerts and sends the parent frame back to the login page.
                // Response.End stops processing, so no event handler runs for an expired session.
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                // The check is on the display name in Session["Realname"]; only the exact text 管理员
                // skips the owner restriction.
                if (Session["Realname"].ToString().Equals("管理员"))
                {

                }
                else
                {
                    //非管理员浏览自己的客户
                    ko = ko + " and A.Username='" + SqlText(Convert.ToString(Session["Username"])) + "'";
                }
                String sql = "select * from qp_crm_Username ";
                // Runs only on the first request; on postbacks the controls keep their items and
                // selections through view state.
                if (!this.Page.IsPostBack)
                {

                    String sqldata1 = "select * from qp_crm_DataFile where type in (8,60) and ifdel=0";
                    list.Bind_DropDownList_kong(JieDuan, sqldata1, "id", "Name");

                    BindAttribute();
                    // Copies the hidden field's initial value into ViewState; if it is empty, the
                    // first bind has no order by.
                    ViewState["SortText"] = SortText.Value;
                    // The grid is bound before the dropdowns below are filled. CreateMidSql
                    // therefore sees them empty and uses its defaults: ages 1 to 100 and no type,
                    // area or doctor filter.
                    DataBindToGridview(SortOrder(), CreateMidSql());
                    Bindquanxian();
                    sex.Text = "不限性别";
                    //类型
                    String sql3 = "select * from qp_crm_DataFile where type in (3) and ifdel=0";
                    list.Bind_DropDownList_kong(Dropleixing, sql3, "id", "Name");
                    //地区
                    String sql1 = "select * from qp_crm_Didianyi ";
                    list.Bind_DropDownList_kong(DropQuyu, sql1, "did", "Names");
                    //类型
                    String sql2 = "select * from qp_crm_DataFile where type in (4) and ifdel=0";
                    list.Bind_DropDownList_kong(DropDiqu, sql2, "id", "Name");
                    //医生
                    if (Session["Realname"].ToString().Equals("管理员"))
                    {
                        DropYisheng.Enabled = true;
                        // Only 管理员 gets a populated doctor list. For other users it stays disabled
                        // and empty, so the doctor filter is never added and ko alone limits the
                        // rows.
                        list.Bind_DropDownList_kong(DropYisheng, sql, "Username", "Realname");

                    }
                    else
                    {
                        DropYisheng.Enabled = false;
                    }
                    //年龄范围
                    for (int i = 0; i < 100; i++)
                    {
                        // DropNianling1 runs from 1 to 100 and DropNianling2 from 100 down to 1,
                        // so the default selections are 1 and 100, the widest range.
                        this.DropNianling1.Items.Add(new ListItem((i + 1) + "", (i + 1) + ""));
                        this.DropNianling2.Items.Add(new ListItem((100 - i) + "", (100 - i) + ""));
                    }
                    //绑定病情种类
                    String sqlbing = "select * from qp_crm_Bing ";
                    list.Bind_DropDownList_kong(DropBingzl, sqlbing, "id", "Name");
                    //默认先天性
                    this.DropBingzl.SelectedIndex = 1;

                }
            }
        }

        //权限设置
        public void Bindquanxian()
        {
            // The readonly HTML attribute stops typing into the two date boxes in the browser.
            Starttime.Attributes.Add("readonly", "readonly");
            Endtime.Attributes.Add("readonly", "readonly");

            // Each control goes to List.QuanXianVis with a permission code and Session["perstr"],
            // which must already be set for the call to work.
            List.QuanXianVis(AddData, "aaaa2b", Session["perstr"].ToString());
            List.QuanXianVis(UpdateData, "aaaa2d", Session["perstr"].ToString());
            List.QuanXianVis(GridView1, "aaaa2c", Session["perstr"].ToString());
            List.QuanXianVis(DelData, "aaaa2e", Session["perstr"].ToString());
        }

        public void BindAttribute()
        {
            // Pressing Enter in the name box clicks the search button on the client and returns
            // false, which cancels the form's default submit.
            Name.Attributes["onkeydown"] = "if (event.keyCode==13) { document.all.SearchData.click(); return false;}";
            SearchData.Attributes["onclick"] = "javascript:return showwait();";
            AddData.Attributes["onclick"] = "javascript:return showwait();";
            // These client functions decide whether the postback goes ahead; returning false
            // cancels it.
            UpdateData.Attributes["onclick"] = "javascript:return updatecheck();";
            DelData.Attributes["onclick"] = "javascript:return delcheck();";
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";
            Button1.Attributes["onclick"] = "javascript:return chkyema();";
        }
        /// <summary>
        /// 字段显示（重新改SQL语句）
        /// </summary>
        /// <param name="Sqlsort"></param>
        /// <param name="SqlCreate"></param>
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            // The query is grouped by A.id, so each customer column is wrapped in max() to be
            // allowed. Contract amounts from G are summed with isnull, so a customer with no
            // contracts shows 0.
            string SqlStr = " select max(A.id)id,max(A.Name)Name,max(A.ZhuJiJc)ZhuJiJc,max(A.JieDuan)JieDuan,max(A.ZhongLei)ZhongLei,max(A.SetTimes)SetTimes,max(A.UpdateTimes)UpdateTimes,max(A.Dianhua)Kehudianhua,max(B.Name)JieDuanName,";
            SqlStr += " max(C.Name)ZhongLeiName,max(D.Name)Dizi,isnull(sum(G.Jine),0)Jine,isnull(sum(G.Hetonghao),0)Hetonghao,isnull(sum(G.Zbnummber),0)Zbnummber ,max(isnull(A.zixunri,''))zixunri,max(isnull(A.shengrishu,0))suishu ";
            // The inner joins to qp_crm_DataFile require JieDuan, ZhongLei and HangYe to match
            // existing rows; a customer missing any of these is not listed.
            SqlStr += " from [qp_crm_Customer] as [A]  inner join [qp_crm_DataFile] as [B] on [A].[JieDuan] = [B].id  inner join [qp_crm_DataFile] as [C] on [A].[ZhongLei] = [C].id inner join [qp_crm_DataFile] as [D] on [A].[Hangye] = [D].id inner join [qp_crm_DataFile] as [E] on [A].[ZhongLei] = [E].id inner join [qp_crm_DataFile] as [F] on [A].[HangYe] = [F].id left join  [qp_crm_HeTong ] as [G] on  [G].KhId = [A].[id]  ";
            SqlStr += "where A.IfDel=0";
            //用户名称
           
            SqlStr += ko;
            // The order is fixed: owner condition, then filters, then GROUP BY, then the optional
            // order by clause, which must come after GROUP BY.
            string sql1 = SqlStr + SqlCreate;
            string sql = "" + sql1 + " GROUP BY A.id  " + Sqlsort + "";

            // The whole result is bound and the GridView pages it itself, using the PageIndex the
            // caller set before this call.
            GridView1.DataSource = List.GetGrid_Pages_not(sql);
            GridView1.DataBind();

            // Counts the grouped query's rows, so the total is the number of customers rather than
            // joined contract rows. It uses the same ko and SqlCreate, so it matches the grid.
            string SqlPager = " select count(*) from ( select max(A.id)id ";
            SqlPager += " from [qp_crm_Customer] as [A]  inner join [qp_crm_DataFile] as [B] on [A].[JieDuan] = [B].id  inner join [qp_crm_DataFile] as [C] on [A].[ZhongLei] = [C].id inner join [qp_crm_DataFile] as [D] on [A].[Hangye] = [D].id inner join [qp_crm_DataFile] as [E] on [A].[ZhongLei] = [E].id inner join [qp_crm_DataFile] as [F] on [A].[HangYe] = [F].id left join  [qp_crm_HeTong ] as [G] on  [G].KhId = [A].[id]  ";
            SqlPager += "where A.IfDel=0 ";
            SqlPager += ko;
            string sqlpa = "" + SqlPager + SqlCreate + " GROUP BY A.id ) AAA";
            //创建分页
            CountsLabel.Text = "" + List.GetCount(sqlpa) + "";
            AllPageLabel.Text = System.Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = System.Convert.ToString(GridView1.PageIndex + 1);
            btnFirst.CommandName = "1";
            // Command names hold 1-based target pages. For example, at PageIndex 2 of 5 pages,
            // prev is "2", next is "4" and last is "5"; on the first page prev stays "1".
            btnPrev.CommandName = ((GridView1.PageIndex == 0) ? 1 : GridView1.PageIndex).ToString();
            btnNext.CommandName = ((GridView1.PageCount == 1) ? GridView1.PageCount : (GridView1.PageIndex + 2)).ToString();
            btnLast.CommandName = GridView1.PageCount.ToString();
        }
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            switch (e.Row.RowType)
            {
                case DataControlRowType.DataRow:
                case DataControlRowType.Header:
                    // Header and data rows both get the hover colour handlers; footer and pager
                    // rows do not.
                    e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                    e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
                    break;

            }
        }
        /// <summary>
        /// 判断用户是否选中操作的记录
        /// </summary>
        /// <returns>用逗号连接的所有用户的ID</returns>
        private string CheckCbxDel()
        {
            // Starts as "0" so the SQL IN list is never empty. Ids come from each checked row's
            // LabVisible label, e.g. rows 12 and 15 checked give "0,12,15".
            string isDelIds = "0";
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow gvr = GridView1.Rows[i];
                CheckBox chk = ((CheckBox)gvr.FindControl("CheckSelect"));
                Label LabId = ((Label)gvr.FindControl("LabVisible"));
                if (chk.Checked)
                {
                    if (isDelIds == "")
                    {
                        isDelIds = LabId.Text.ToString();
                    }
                    else
                    {
                        isDelIds = isDelIds + "," + LabId.Text.ToString();
                    }
                }

            }
            return isDelIds;
        }
        /// <summary>
        /// 判断用户是否选中操作的记录
        /// </summary>
        /// <returns>用逗号连接的所有用户的名称</returns>
        private string CheckCbxNameDel()
        {
            // Starts empty, so nothing checked returns "" and two checked rows give "Name1,Name2".
            string NameDelIds = string.Empty;
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow gvr = GridView1.Rows[i];
                CheckBox chk = ((CheckBox)gvr.FindControl("CheckSelect"));
                Label LabNameId = ((Label)gvr.FindControl("LabNameVisible"));
                if (chk.Checked)
                {
                    if (NameDelIds == "")
                    {
                        NameDelIds = LabNameId.Text.ToString();
                    }
                    else
                    {
                        NameDelIds = NameDelIds + "," + LabNameId.Text.ToString();
                    }
                }

            }
            return NameDelIds;
        }
        /// <summary>
        /// 判断用户是否选中操作的记录
        /// </summary>
        /// <returns>用逗号连接的所有用户的ID</returns>
        private string CheckCbxUpdate()
        {
            // No seed, so nothing checked returns "" and several checked rows give "12,15", which
            // goes straight into the redirect query string.
            string isUpdateIds = string.Empty;
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow gvr = GridView1.Rows[i];
                CheckBox chk = ((CheckBox)gvr.FindControl("CheckSelect"));
                Label LabId = ((Label)gvr.FindControl("LabVisible"));
                if (chk.Checked)
                {
                    if (isUpdateIds == "")
                    {
                        isUpdateIds = LabId.Text.ToString();
                    }
                    else
                    {
                        isUpdateIds = isUpdateIds + "," + LabId.Text.ToString();
                    }
                }

            }
            return isUpdateIds;
        }
        /// <summary>
        /// 该方法用于排序GridView中绑定的数据表
        /// </summary>
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            string sortparame = "";
            // The direction toggles on every sort click whatever the column: first click " desc",
            // next "" (ascending), and so on.
            if (ViewState["SortDirection"] == null || ViewState["SortDirection"].ToString().CompareTo("") == 0)
            {
                ViewState["SortDirection"] = " desc";
            }
            else ViewState["SortDirection"] = "";
            // SortExpression comes from the clicked column's definition and is placed after order
            // by unchanged.
            sortparame = " order by " + e.SortExpression + ViewState["SortDirection"];
            DataBindToGridview(sortparame, CreateMidSql());
            // Stored after binding so paging and searching reuse it. The hidden field copy is read
            // back only on a first load.
            ViewState["SortText"] = sortparame;
            SortText.Value = sortparame;
        }

        /// <summary>
        /// 该方法用于上一页，下一页按钮事件
        /// </summary>

        protected void PagerButtonClick(Object sender, EventArgs e)
        {
            try
            {
                // CommandName holds a 1-based page number, so subtracting 1 gives the index. A
                // non-numeric name or an error while binding shows the alert instead.
                GridView1.PageIndex = System.Convert.ToInt32((((LinkButton)sender).CommandName)) - 1;
                DataBindToGridview(SortOrder(), CreateMidSql());
            }
            catch
            {
                Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");

            }
        }
        
        //页数回车
        protected void Button1_Click1(object sender, EventArgs e)
        {
            try
            {

                // Empty text, "0" or a number above PageCount only show an alert, and the grid is
                // still rebound on its current page. Text that is not a number throws, and the
                // catch block rebinds and then alerts.
                if (GoPage.Text.Trim().ToString() == "")
                {
                    Response.Write("<script language='javascript'>alert('页码不可以为空!');</script>");
                }
                else if (GoPage.Text.Trim().ToString() == "0" || (System.Convert.ToInt32(GoPage.Text.Trim().ToString())) > (GridView1.PageCount))
                {
                    Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
                }
                else
                {
                    if (GoPage.Text.Trim() != "")
                    {
                        int i;
                        i = int.Parse(GoPage.Text.Trim()) - 1;
                        // A negative entry such as "-3" gets past the checks above but fails this
                        // range test, so the page stays as it was.
                        if (i >= 0 && i < GridView1.PageCount)
                        {
                            GridView1.PageIndex = int.Parse(GoPage.Text.Trim()) - 1;
                        }

                    }
                }
                DataBindToGridview(SortOrder(), CreateMidSql());
            }
            catch
            {
                DataBindToGridview(SortOrder(), CreateMidSql());
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }
        }
        protected void SearchData_Click(object sender, EventArgs e)
        {
            // If no customer's Dianhua contains the typed phone, the user goes to the add page
            // with that number in the query string. This lookup ignores ko and does not check
            // Chuanzheng.
            string s = tele.Text;
            if (s != null && !"".Equals(s))
            {
                string sql = "select * from qp_crm_Customer as a where a.Dianhua like '%" + SqlText(s) + "%'";
                DataView dv = List.GetGrid_Pages_not(sql);
                if (dv.Count == 0)
                {
                    Response.Redirect("Customer_add.aspx?tele=" + s + "");
                }
                else
                {
                    DataBindToGridview(SortOrder(), CreateMidSql());
                }
            }
            else
            {
                DataBindToGridview(SortOrder(), CreateMidSql());
            }
            
        }
        protected void DelData_Click(object sender, EventArgs e)
        {
            string iddel = CheckCbxDel();
            // Marks rows as deleted by setting IfDel to '1', which the grid query excludes. With
            // nothing checked the list is just "0", and the log entry is still written.
            string sql = " update qp_crm_Customer set IfDel='1' where  ID in (" + iddel + ")";
            List.ExeSql(sql);
            List.InsertLog("删除客户信息", "我的客户");
            DataBindToGridview(SortOrder(), CreateMidSql());
        }
        protected void AddData_Click(object sender, EventArgs e)
        {
            Response.Redirect("Customer_add.aspx");
        }
        protected void ShowData_Click(object sender, EventArgs e)
        {
            // Show and update both pass the comma-joined checked ids, or "" when none are checked.
            Response.Redirect("Customer_show.aspx?id=" + CheckCbxUpdate() + "");
        }
        protected void UpdateData_Click(object sender, EventArgs e)
        {
            Response.Redirect("Customer_update.aspx?id=" + CheckCbxUpdate() + "");
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            // Redirecting to the page itself starts a fresh first request, which clears every
            // filter, the sort state and the page index.
            Response.Redirect("Customer.aspx");
        }
        protected void RadioButton1_CheckedChanged(object sender, EventArgs e)
        {

        }
        protected void RadioButton2_CheckedChanged(object sender, EventArgs e)
        {

        }
        protected void Button3_Click(object sender, EventArgs e)
        {
            //修改病种栏
            if (DropBingzl.SelectedValue == null || DropBingzl.SelectedValue.Equals("") || int.Parse(DropBingzl.SelectedValue) == 1)
            {
                // Shares its logic with DropBingzl_SelectedIndexChanged. Each call moves the sex
                // label one step along its cycle and rebinds JieDuan.
                this.bingqingx();
            }
            else
            {
                //除了先天性其他一个值
                this.bingqingW(59);
            }
        }

        protected void Textshu1_TextChanged(object sender, EventArgs e)
        {

        }
        protected void RadioButton1_CheckedChanged1(object sender, EventArgs e)
        {
            // Only affects this request, and CreateMidSql reads the radio states again anyway.
            dianhuaq = 3;
        }
        protected void RadioButton2_CheckedChanged1(object sender, EventArgs e)
        {
            dianhuaq =1;
        }
        protected void RadioButton3_CheckedChanged(object sender, EventArgs e)
        {
            dianhuaq = 2;
        }
        protected void RadioButton4_CheckedChanged(object sender, EventArgs e)
        {
            bingqi = 1;
        }
        protected void RadioButton5_CheckedChanged(object sender, EventArgs e)
        {
            bingqi = 2;
        }
        protected void RadioButton6_CheckedChanged(object sender, EventArgs e)
        {
            bingqi = 3;
        }
        protected void RadioButton7_CheckedChanged(object sender, EventArgs e)
        {
            bishu = 1;
        }
        protected void RadioButton8_CheckedChanged(object sender, EventArgs e)
        {
            bishu = 2;
        }
        protected void RadioButton9_CheckedChanged(object sender, EventArgs e)
        {
            bishu = 3;
        }
        protected void Texttingfu_TextChanged(object sender, EventArgs e)
        {

        }
        protected void Texttingfu2_TextChanged(object sender, EventArgs e)
        {

        }
        protected void DropDiqu_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        protected void DropQuyu_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cascade: with no area chosen, DropDiqu lists every type 4 item; otherwise it lists
            // only items whose suos equals the chosen area's number.
            String sed = DropQuyu.SelectedValue;
            if (sed == null || "".Equals(sed))
            {
                String sql3 = "select * from qp_crm_DataFile where type in (4) and ifdel=0 ";
                list.Bind_DropDownList_kong(DropDiqu, sql3, "id", "Name");
            }
            else
            {


                String sql3 = "select * from qp_crm_DataFile where type in (4) and ifdel=0 and suos ="+SqlNumber(DropQuyu.SelectedValue);
                list.Bind_DropDownList_kong(DropDiqu, sql3, "id", "Name");
            }

        }
        protected void DropDownList2_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        protected void Textgouh_TextChanged(object sender, EventArgs e)
        {

        }
        protected void RadioButton10_CheckedChanged(object sender, EventArgs e)
        {
            bishu = 4;
        }
        //病情性别异步的处理方法
        protected void DropBingzl_SelectedIndexChanged(object sender, EventArgs e)
        {
            //修改病种栏
            if (DropBingzl.SelectedValue == null || DropBingzl.SelectedValue.Equals("") || int.Parse(DropBingzl.SelectedValue) == 1)
            {
                this.bingqingx();
            }
            else
            {
                //除了先天性其他一个值
                this.bingqingW(59);
            }
        }
        private void bingqingx()
        {
            // The label cycles 男 to 女 (type 60), 女 to 不限性别 (types 8 and 60), and any other text to
            // 男 (type 8). The JieDuan list then matches the new label, and CreateMidSql filters on
            // it.
            String type = " in (8,60)";
            if (sex.Text.Equals("男"))
            {
                sex.Text = "女";
                type = " in (60) ";
            }
            else
            {
                if (sex.Text.Equals("女"))
                {
                    sex.Text = "不限性别";
                    type = " in (8,60) ";
                }
                else
                {
                    sex.Text = "男";
                    type = " in (8) ";
                }
            }
            String sqldata = "select * from qp_crm_DataFile where type " + type + " and ifdel=0";
            list.Bind_DropDownList_kong(JieDuan, sqldata, "id", "Name");
        }
        private void bingqingW(int i)
        {
            // Builds " in (59)" from the integer argument, so the JieDuan list has a single type
            // no matter what the label cycles to.
            string type = " in ("+i+")";
            if (sex.Text.Equals("男"))
            {
                sex.Text = "女";
            }
            else
            {
                if (sex.Text.Equals("女"))
                {
                    sex.Text = "不限性别";
                }
                else
                {
                    sex.Text = "男";
                }
            }
            String sqldata = "select * from qp_crm_DataFile where type " + type + " and ifdel=0";
            list.Bind_DropDownList_kong(JieDuan, sqldata, "id", "Name");
        }
    }
}
