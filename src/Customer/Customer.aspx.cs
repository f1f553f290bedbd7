/*
 * Backs a customer search page. Page_Load checks the session, fills the filter drop-downs on the
 * first request and binds the grid. Search, sort, paging and delete handlers rebuild an SQL WHERE
 * fragment from the filter controls with CreateMidSql and pass it to DataBindToGridview. That
 * method appends the per-user clause kept in ko and the result of shengJisuan, then runs three
 * queries: the grouped customer rows, their count, and contract totals for the summary labels. Row
 * binding turns numeric codes into display text, and the checkbox helpers collect the selected ids
 * for the delete, view and update actions.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace mivetia.Customer
{
    public partial class Customer : System.Web.UI.Page
    {
        /// <summary>
        /// Helper whose methods run every query on this page; Page_Load hands it to the drop-down
        /// binder created there.
        /// </summary>
        private ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        /// <summary>
        /// Filter codes taken from the three radio groups; 0 means the group adds no condition. A
        /// new page object is built for each request, so they start at 0 each time.
        /// </summary>
        private int dianhuaq = 0;
        private int bingqi = 0;
        private int bishu = 0;
        /// <summary>
        /// Extra AND clause restricting non-admin users to their own rows. Page_Load fills it
        /// before any postback handler runs, and DataBindToGridview appends to it again, so the
        /// same equality can appear twice; repeating an AND of one condition leaves the rows
        /// unchanged.
        /// </summary>
        private string ko = "";
        #region 检索字符创建

        /// <summary>
        /// SQL字符串转义
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlStr(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal: O'Neil
            // becomes O''Neil, and null becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// 创建中间SQL
        /// </summary>
        /// <returns></returns>
        public string CreateMidSql()
        {
            // Every condition starts with " and ", so the result can be appended directly after
            // the "where A.IfDel=0" built in DataBindToGridview; an empty string adds no filter.
            string CreateMidSql = string.Empty;
            if (Name.Text != "")
            {
                CreateMidSql += " and A.Name like '%" + List.GetFormatStr(Name.Text) + "%' ";
            }
            //状态
            if (JieDuan.SelectedValue != "")
            {
                CreateMidSql += " and A.JieDuan = '" + List.GetFormatStr(JieDuan.SelectedValue) + " '";
            }
            if (Starttime.Text != "" && Endtime.Text != "")
            {
                // Needs both ends. BETWEEN alone would miss a SetTimes that falls later on the end
                // day, because a date with no time compares as midnight. The datediff(dd, ...)=0
                // tests also match any time on the start day or the end day.
                CreateMidSql += " and ((SetTimes between '" + SqlStr(Starttime.Text) + "'and  '" + SqlStr(Endtime.Text) + "') or datediff(dd,SetTimes,'" + SqlStr(Starttime.Text) + "')=0 or datediff(dd,SetTimes,'" + SqlStr(Endtime.Text) + "')=0) ";
            }
            if (tele.Text != null && !"".Equals(tele.Text.Trim()))
            {
                CreateMidSql += " and (A.Dianhua like '%" + SqlStr(tele.Text.Trim()) + "%' or Chuanzheng like '%" + SqlStr(tele.Text.Trim()) + "%' ) ";
            }
            if (TextZJ.Text != null && !"".Equals(TextZJ.Text.Trim()))
            {
                CreateMidSql += " and (A.ZhuJiJc like '%" + SqlStr(TextZJ.Text.Trim()) + "%') ";
            }
            // sex is a Label, not an input; bingqingx cycles its text. Only the two exact values
            // map to 1 or 0, and any other text, such as "不限性别", adds no sex condition.
            if (sex.Text != null)
            {
                int sexV = -1;
                if (sex.Text.Equals("男"))
                {
                    sexV = 1;
                }
                else if (sex.Text.Equals("女"))
                {
                    sexV = 0;
                }
                else
                { }
                if (sexV >= 0)
                { CreateMidSql = CreateMidSql + " and A.sex =" + sexV; }
            }
            long zhongLei;
            // TryParse also skips a blank or non-numeric selection, so the number goes into the
            // SQL without quotes.
            if (Dropleixing.SelectedValue != null && !"".Equals(Dropleixing.SelectedValue) && long.TryParse(Dropleixing.SelectedValue, out zhongLei))
            {
                CreateMidSql += " and A.ZhongLei =" + zhongLei;
            }
            long hangYe;
            if (DropDiqu.SelectedValue != null && !"".Equals(DropDiqu.SelectedValue) && long.TryParse(DropDiqu.SelectedValue, out hangYe))
            {
                CreateMidSql += " and A.HangYe =" + hangYe;
            }
            //医生username
            if (DropYisheng.SelectedValue != null && !"".Equals(DropYisheng.SelectedValue))
            {
                CreateMidSql += " and A.Username='" + SqlStr(DropYisheng.SelectedValue) + "'";
            }
            decimal shu1;
            if (Textshu1.Text != null && !"".Equals(Textshu1.Text) && decimal.TryParse(Textshu1.Text, out shu1))
            {
                // Invariant culture keeps the decimal point as ".", so 1.5 never becomes "1,5" on
                // a server whose culture uses a comma.
                CreateMidSql += " and G.Hetonghao>=" + shu1.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            decimal shu2;
            if (Textshu2.Text != null && !"".Equals(Textshu2.Text) && decimal.TryParse(Textshu2.Text, out shu2))
            {
                CreateMidSql += " and G.Hetonghao<=" + shu2.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            //成交金额、成交日期
            if (Textgouq.Text != null && !"".Equals(Textgouq.Text))
            {
                CreateMidSql += " and G.KaishiRi>='" + SqlStr(Textgouq.Text) + "' ";
            }
            if (Textgouh.Text != null && !"".Equals(Textgouh.Text))
            {
                CreateMidSql += " and G.KaishiRi<='" + SqlStr(Textgouh.Text) + "' ";
            }
            // Age bounds. Both lists are filled with numbers from 20 to 90 and always have a
            // selected item, so this condition is always added; by default it covers 20 to 90. The
            // defaults of 1 and 100 apply only if a list is empty.
            int x = 1; int h = 100;
            if (DropNianling1.SelectedValue != null && !"".Equals(DropNianling1.SelectedValue))
            {
                x = int.Parse(DropNianling1.SelectedValue);
            }
            if (DropNianling2.SelectedValue != null && !"".Equals(DropNianling2.SelectedValue))
            {
                h = int.Parse(DropNianling2.SelectedValue);
            }
            // Order-insensitive range: choosing 60 and 30 gives x=60 and h=30, so the swapped
            // branch filters shengrishu between 30 and 60. Equal picks filter on that single
            // value.
            if (x > h)
            {
                CreateMidSql += " and A.shengrishu>=" + h + " and A.shengrishu<=" + x;
            }
            else if (x < h)
            {
                CreateMidSql += " and A.shengrishu>=" + x + " and A.shengrishu<=" + h;
            }
            else
            {
                CreateMidSql = CreateMidSql + " and A.shengrishu =" + h;
            }
            if (TextZi1.Text != null && !"".Equals(TextZi1.Text))
            {
                CreateMidSql += " and A.zixunri>='" + SqlStr(TextZi1.Text) + "'";
            }
            if (TextZi2.Text != null && !"".Equals(TextZi2.Text))
            {
                CreateMidSql += " and A.zixunri<='" + SqlStr(TextZi2.Text) + "'";
            }
            // Maps each radio group to its stored code, for example RadioButton1 gives 3 and
            // RadioButton2 gives 1. This overrides any value set by a CheckedChanged handler when
            // a button is checked.
            if (RadioButton1.Checked) { dianhuaq = 3; } else if (RadioButton2.Checked) { dianhuaq = 1; } else if (RadioButton3.Checked) { dianhuaq = 2; }
            if (RadioButton4.Checked) { bingqi = 1; } else if (RadioButton5.Checked) { bingqi = 2; } else if (RadioButton6.Checked) { bingqi = 3; }
            if (RadioButton7.Checked) { bishu = 1; } else if (RadioButton8.Checked) { bishu = 2; } else if (RadioButton9.Checked) { bishu = 3; } else if (RadioButton10.Checked) { bishu = 4; }
            if (dianhuaq != 0)
            {
                CreateMidSql = CreateMidSql + " and  A.JiaZhiPg=" + dianhuaq;
            }
            if (bingqi != 0)
            {
                CreateMidSql = CreateMidSql + " and A.XinYongDj=" + bingqi;
            }
            // The tingfudate and huaiyundate bounds take effect only when a Zhuangtai radio button
            // is chosen; otherwise those boxes are ignored.
            if (bishu != 0)
            {
                CreateMidSql = CreateMidSql + " and A.Zhuangtai=" + bishu;
                if (Texttingfu.Text != null && !"".Equals(Texttingfu.Text))
                {
                    CreateMidSql += " and A.tingfudate >='" + SqlStr(Texttingfu.Text) + "'";
                }
                if (Texttingfu2.Text != null && !"".Equals(Texttingfu2.Text))
                {
                    CreateMidSql += " and A.tingfudate <='" + SqlStr(Texttingfu2.Text) + "'";
                }
                if (Texthuaiyun.Text != null && !"".Equals(Texthuaiyun.Text))
                {
                    CreateMidSql += " and A.huaiyundate>='" + SqlStr(Texthuaiyun.Text) + "'";
                }
                if (Texthuaiyun2.Text != null && !"".Equals(Texthuaiyun2.Text))
                {
                    CreateMidSql += " and A.huaiyundate<='" + SqlStr(Texthuaiyun2.Text) + "'";
                }
            }

            // RadioCF1 selects cfzhen 0, which GridView1_RowDataBound shows as "初诊"; RadioCF2
            // selects 1.
            if (RadioCF1.Checked)
            {
                CreateMidSql += " and A.cfzhen=0 ";
            }
            else if (RadioCF2.Checked)
            {
                CreateMidSql += " and A.cfzhen=1 ";
            }
                return CreateMidSql;
        }
        #endregion


        /// <summary>
        /// Returns an extra clause limiting A.username to every user who shares the given user's
        /// sid, when that sid is above 0. A sid of 0, no matching row, or an empty username returns
        /// "", which adds no restriction. The reader is closed before returning.
        /// </summary>
        public string shengJisuan(string username)
        { 
            string MidSql = "";
            SqlDataReader sdr = null;
            if (username != null && !"".Equals(username) )
            {
                string szSQL = "select sid from qp_crm_Username where username ='" + SqlStr(username) + "'";

                sdr = List.GetList(szSQL);
                int intSid = 0;
                if (sdr != null && sdr.Read())
                {
                    // Only the first matching row is read; any further rows with the same username
                    // are ignored.
                    intSid = int.Parse(sdr["sid"].ToString());
                }
                //判断是否是省级
                if (intSid > 0)
                {
                    // The subquery repeats the username lookup instead of using intSid, so the
                    // clause stays valid SQL when it is embedded in the three queries built in
                    // DataBindToGridview.
                    string szSidView = "select username from qp_crm_Username where sid in (select sid from qp_crm_Username where username ='" + SqlStr(username) + "') ";
                    MidSql = " and A.username in(" + szSidView + ") ";
                
                }            
            }
            if (sdr != null)
            {
                if (sdr != null)
                {
                    sdr.Close();
                }
            }
            return MidSql;

        }
        #region 页面读取
        protected void Page_Load(object sender, EventArgs e)
        {
            // Rebuilt on each request before any event handler, since
            // DropQuyu_SelectedIndexChanged, bingqingx and bingqingW also use it on postbacks.
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null)//判断用户名 
            {
                // Without a session the page writes a script that sends the parent frame to the
                // login page. Response.End then stops the request, so no handler and no binding
                // run.
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");//如果没有登陆就跳转帐户登陆界面
                Response.End();
            }
            else
            {
                string userSql = "select * from qp_crm_Username ";
                if (!this.Page.IsPostBack)
                {
                    //病情1化验，2受孕过程  3科室
                    string sqlJieduan = "select * from qp_crm_DataFile where type in (8,60) and ifdel=0";
                    //选择阶段
                    list.Bind_DropDownList_kong(JieDuan, sqlJieduan, "id", "Name");
                    // Starting text for the sex label; CreateMidSql treats it as no sex filter,
                    // and bingqingx cycles from it.
                    sex.Text = "不限性别";


                    string sqlZhongLei = "select * from qp_crm_DataFile where type in (3) and ifdel=0";
                    //选择种类
                    list.Bind_DropDownList_kong(Dropleixing, sqlZhongLei, "id", "Name");



                    string sqlQuyu = "select * from qp_crm_Didianyi ";
                    //选择区域
                    list.Bind_DropDownList_kong(DropQuyu, sqlQuyu, "did", "Names");

                    string sqlHangyeValue = "select * from qp_crm_DataFile where type in (4) and ifdel=0";
                    //选择行业
                    list.Bind_DropDownList_kong(DropDiqu, sqlHangyeValue, "id", "Name");

                    //医生查询
                    //判断是否是管理员
                    if (Session["Realname"].ToString().Equals("管理员"))
                    {
                        DropYisheng.Enabled = true;
                        list.Bind_DropDownList_kong(DropYisheng, userSql, "Username", "Realname");
                    }
                    else
                    {
                        DropYisheng.Enabled = false;
                    }


                    // Fills the age lists in opposite directions, 20 up to 90 and 90 down to 20,
                    // so the default selections give the widest range.
                    for (int i = 19; i < 90; i++)
                    {
                        DropNianling1.Items.Add(new ListItem((i + 1) + "", (i + 1) + ""));
                        DropNianling2.Items.Add(new ListItem((109 - i) + "", (109 - i) + ""));
                    }


                    //病者种类1化验，2受孕过程
                    string sqlBingz = "select * from qp_crm_Bing ";
                    //选择病种
                    list.Bind_DropDownList_kong(DropBingzl, sqlBingz, "did", "Name");
                    // Selects the second item; the page expects at least two entries here.
                    DropBingzl.SelectedIndex = 1;

                    BindAttribute();

                    // Called during the first load before ko is filled below, so the non-admin
                    // clause on this first bind comes only from DataBindToGridview itself.
                    DataBindToGridview(SortText.Value, CreateMidSql());

                    Bindquanxian();//绑定权限等
                }
                string ssss = Session["Realname"].ToString();
                if (Session["Realname"].ToString().Equals("管理员"))
                {
                }
                else
                {
                    // Runs on every request, including postbacks, so handlers that rebind later in
                    // the same request already see this clause.
                    this.ko += " and A.Username='" + SqlStr(Convert.ToString(Session["Username"])) + "'";
                }
                 
            }
        }

        public void Bindquanxian()
        {
            // The date boxes get a client-side readonly attribute, so values are expected to come
            // from a picker in the page markup rather than from typing.
            Starttime.Attributes.Add("readonly", "readonly");
            Endtime.Attributes.Add("readonly", "readonly");
            // Each action control is passed with its own code string and the session perstr, which
            // decides whether it is shown.
            List.QuanXianVis(AddData, "aaaa2b", Session["perstr"].ToString());
            List.QuanXianVis(UpdateData, "aaaa2d", Session["perstr"].ToString());
            List.QuanXianVis(GridView1, "aaaa2c", Session["perstr"].ToString());
            List.QuanXianVis(DelData, "aaaa2e", Session["perstr"].ToString());
        }

        /// <summary>
        /// 绑定属性
        /// </summary>
        public void BindAttribute()
        {
            // Pressing Enter in the name box clicks the search button and returns false, so the
            // form is not submitted a second time by the key press.
            Name.Attributes["onkeydown"] = "if (event.keyCode==13) { document.all.SearchData.click(); return false;}";
            SearchData.Attributes["onclick"] = "javascript:return showwait();";
            AddData.Attributes["onclick"] = "javascript:return showwait();";
            // When these onclick scripts return false, the postback is cancelled and the
            // server-side click handler never runs.
            UpdateData.Attributes["onclick"] = "javascript:return updatecheck();";
            DelData.Attributes["onclick"] = "javascript:return delcheck();";
        }

        #endregion


        /// <summary>
        /// 数据绑定到表格
        /// </summary>
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            // Accepts only " order by " followed by one identifier made of word characters, dots
            // or brackets, with an optional " desc". " order by A.Name desc" passes, but anything
            // with spaces, commas or semicolons is dropped and the rows come back unsorted.
            if (Sqlsort == null || !Regex.IsMatch(Sqlsort, @"^ order by [\w\.\[\]]+( desc)?$"))
            {
                Sqlsort = "";
            }
            string userNmae = Session["Realname"].ToString();
            if (Session["Realname"].ToString().Equals("管理员"))
            {
            }
            else
            {
                this.ko += " and A.Username='" + SqlStr(Convert.ToString(Session["Username"])) + "'";
            }

            // GROUP BY A.id with max() on each customer column gives one row per customer even
            // when several G contract rows join to it, while the sums add up Jine, Hetonghao and
            // Zbnummber across that customer's contracts.
            string szWhere = " select max(A.id)id,max(A.Name)Name,max(A.ZhuJiJc)ZhuJiJc,max(A.JieDuan)JieDuan,max(A.ZhongLei)ZhongLei,max(A.SetTimes)SetTimes,max(A.UpdateTimes)UpdateTimes,max(A.Dianhua)Kehudianhua,max(B.Name)JieDuanName,";
            szWhere += " max(C.Name)ZhongLeiName,max(D.Name)Dizi,isnull(sum(G.Jine),0)Jine,isnull(sum(G.Hetonghao),0)Hetonghao,isnull(sum(G.Zbnummber),0)Zbnummber ,max(isnull(A.zixunri,''))zixunri,max(isnull(A.shengrishu,0))suishu ,max(A.cfzhen) cfzhen,max(A.Zhuangtai) Zhuangtai,max(A.JiaZhiPg) JiaZhiPg ,max(A.XinYongDj) XinYongDj";
            // The inner joins drop any customer whose JieDuan, ZhongLei or HangYe has no matching
            // DataFile row; the left join keeps customers with no contract, and isnull turns their
            // sums into 0.
            szWhere += " from [qp_crm_Customer] as [A]  inner join [qp_crm_DataFile] as [B] on [A].[JieDuan] = [B].id  inner join [qp_crm_DataFile] as [C] on [A].[ZhongLei] = [C].id inner join [qp_crm_DataFile] as [D] on [A].[Hangye] = [D].id inner join [qp_crm_DataFile] as [E] on [A].[ZhongLei] = [E].id inner join [qp_crm_DataFile] as [F] on [A].[HangYe] = [F].id left join  [qp_crm_HeTong ] as [G] on  [G].KhId = [A].[id]  ";
            szWhere += "where A.IfDel=0";
            szWhere += this.ko;
            string SqlString = szWhere + SqlCreate;
            string SqlString1 = "" + SqlString + shengJisuan(Session["Username"].ToString()) + " GROUP BY A.id  " + Sqlsort + "";
            GridView1.DataSource = List.GetGrid_Pages_not(SqlString1);
            GridView1.DataBind();

            //绑定数据记录数
            string szCount = " select count(*) from ( select max(A.id)id ";
            // Uses the same joins and filters as the row query and wraps the grouped query in an
            // outer count, so the label shows the number of customers rather than the number of
            // joined contract rows.
            szCount += " from [qp_crm_Customer] as [A]  inner join [qp_crm_DataFile] as [B] on [A].[JieDuan] = [B].id  inner join [qp_crm_DataFile] as [C] on [A].[ZhongLei] = [C].id inner join [qp_crm_DataFile] as [D] on [A].[Hangye] = [D].id inner join [qp_crm_DataFile] as [E] on [A].[ZhongLei] = [E].id inner join [qp_crm_DataFile] as [F] on [A].[HangYe] = [F].id left join  [qp_crm_HeTong ] as [G] on  [G].KhId = [A].[id]  ";
            szCount += "where A.IfDel=0 ";
            szCount += this.ko;
            string szSSSSS = szCount + SqlCreate + shengJisuan(Session["Username"].ToString()) + " GROUP BY A.id ) AAA";
            CountsLabel.Text = "" + List.GetCount(szSSSSS) + "";

            //绑定页码信息      


            AllPageLabel.Text = Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = Convert.ToString(GridView1.PageIndex + 1);
            btnFirst.CommandName = "1";
            // CommandName holds a 1-based page number that PagerButtonClick converts back. On the
            // third page, PageIndex is 2, so Prev gets "2" and Next gets "4"; on the first page,
            // Prev stays at "1".
            btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString();
            btnNext.CommandName = GridView1.PageCount == 1 ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            btnLast.CommandName = GridView1.PageCount.ToString();


            // When the filters match nothing and a phone number was entered, the phone is looked
            // up on its own, ignoring the other filters. The Username of the first matching live
            // customer is then shown in the alert.
            if (GridView1.Rows.Count == 0)
            {
                if (tele != null && !tele.Text.Equals(""))
                {
                    string irtzy = "";
                    string sqlO = "select * from qp_crm_Customer where Dianhua like ('%" + SqlStr(tele.Text) + "%') and  IfDel=0 ";
                    SqlDataReader sdr = List.GetList(sqlO);
                    if (sdr.Read())
                    {
                        irtzy = irtzy + "  " + sdr["Username"].ToString();
                    }

                    if (!irtzy.Equals(""))
                    {
                        irtzy = "系统已存入此用户！由 " + irtzy + "   输入系统！";
                    }

                    Response.Write("<script language=javascript>alert('数据有问题！" + irtzy + "');</script>");
                    if (sdr != null)
                    {
                        sdr.Close();
                    }
                }
                else
                {
                    Response.Write("<script language=javascript>alert('查无此数据！');</script>");
                }

            }

            //等额统计
            string szWhereSum = " select isnull(sum(G.Jine),0) Jine ,isnull(sum(G.Hetonghao),0) Hetonghao ,isnull(sum(G.Zbnummber),0) Zbnummber";
            szWhereSum += " from [qp_crm_Customer] as [A]  inner join [qp_crm_DataFile] as [B] on [A].[JieDuan] = [B].id  inner join [qp_crm_DataFile] as [C] on [A].[ZhongLei] = [C].id inner join [qp_crm_DataFile] as [D] on [A].[Hangye] = [D].id inner join [qp_crm_DataFile] as [E] on [A].[ZhongLei] = [E].id inner join [qp_crm_DataFile] as [F] on [A].[HangYe] = [F].id left join  [qp_crm_HeTong ] as [G] on  [G].KhId = [A].[id]  ";
            szWhereSum += "where A.IfDel=0";
            szWhereSum += this.ko;
           
            string SqlStringSum = szWhereSum + SqlCreate;
            string SqlString1Sum = "" + SqlStringSum + shengJisuan(Session["Username"].ToString()) + "";

            SqlDataReader sdrSum = List.GetList(SqlString1Sum);
            if (sdrSum != null && sdrSum.Read())
            {

                if (sdrSum["Jine"] != null)
                {
                    Labelzj.Text = sdrSum["Jine"].ToString();
                }
                else
                {
                    Labelzj.Text = "0";
                }
                if (sdrSum["Hetonghao"] != null)
                {
                    Labelzs.Text = sdrSum["Hetonghao"].ToString();
                }
                else
                {
                    Labelzs.Text = "0";
                }
                if (sdrSum["Zbnummber"] != null)
                {
                    Labelzp.Text = sdrSum["Zbnummber"].ToString();
                }
                else
                {
                    Labelzp.Text = "0";
                }
            }
            if (sdrSum != null)
            {
                sdrSum.Close();
            }
        }



        #region 编号转换
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            //鼠标指向表格行时设置背景色   
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {

                // Cell positions 13 to 16 depend on the column order in the page markup. Adding or
                // moving a column shifts which value each of these checks reads.
                if (e.Row.Cells[13].Text == "0")
                {
                    e.Row.Cells[13].Text = "初诊";
                }
                else
                {
                    e.Row.Cells[13].Text = "复诊";
                }

                // Codes 1 to 4 are the same values the RadioButton7 to RadioButton10 group writes
                // into the Zhuangtai filter; any other value shows as "其它".
                if (e.Row.Cells[14].Text == "1")
                {
                    e.Row.Cells[14].Text = "未服";
                }
                else if (e.Row.Cells[14].Text == "4")
                {
                    e.Row.Cells[14].Text = "吃药";
                }
                else if (e.Row.Cells[14].Text == "2")
                {
                    e.Row.Cells[14].Text = "停服";
                }
                else if (e.Row.Cells[14].Text == "3")
                {
                    e.Row.Cells[14].Text = "怀孕";
                }
                else
                {
                    e.Row.Cells[14].Text = "其它";
                }

                if (e.Row.Cells[15].Text == "1")
                {
                    e.Row.Cells[15].Text = "正常";
                }
                else if (e.Row.Cells[15].Text == "2")
                {
                    e.Row.Cells[15].Text = "停机";
                }
                else if (e.Row.Cells[15].Text == "3")
                {
                    e.Row.Cells[15].Text = "空号";
                }
                else
                {
                    // Unknown codes, including an empty value, are shown as an empty cell.
                    e.Row.Cells[15].Text = "";
                }

                if (e.Row.Cells[16].Text == "1")
                {
                    e.Row.Cells[16].Text = "认可";
                }
                else if (e.Row.Cells[16].Text == "2")
                {
                    e.Row.Cells[16].Text = "一般";
                }
                else
                {
                    e.Row.Cells[16].Text = "不认可";
                }

            }
        }
        #endregion
        /// <summary>
        /// 检查Gridview控件中复选框是否选择,返回ID
        /// </summary>
        /// <returns></returns>
        private string CheckCbxDel()
        {
            // Starts at "0", so the CheckBoxStr == "" branch never runs and the list always begins
            // with 0. With rows 12 and 15 checked the result is "0,12,15"; with none checked it is
            // "0", which keeps the IN list in DelData_Click valid.
            string CheckBoxStr = "0";
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow gr = GridView1.Rows[i];
                CheckBox cb = (CheckBox)gr.FindControl("CheckSelect");
                Label lb = (Label)gr.FindControl("LabVisible");
                if (cb.Checked == true)
                {
                    if (CheckBoxStr == "")
                    {
                        CheckBoxStr = lb.Text.ToString();
                    }
                    else
                    {
                        CheckBoxStr = CheckBoxStr + "," + lb.Text.ToString();
                    }
                }
            }
            return CheckBoxStr;
        }

        /// <summary>
        /// 检查Gridview控件中复选框是否选择,返回名字
        /// </summary>
        /// <returns></returns>
        private string CheckCbxNameDel()
        {
            // Joins the LabNameVisible text of the checked rows with commas; the result is empty
            // when nothing is checked.
            string CheckBoxStr = string.Empty;
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow gr = GridView1.Rows[i];
                CheckBox cb = (CheckBox)gr.FindControl("CheckSelect");
                Label lb = (Label)gr.FindControl("LabNameVisible");
                if (cb.Checked == true)
                {
                    if (CheckBoxStr == "")
                    {
                        CheckBoxStr = lb.Text.ToString();
                    }
                    else
                    {
                        CheckBoxStr = CheckBoxStr + "," + lb.Text.ToString();
                    }
                }
            }
            return CheckBoxStr;
        }

        /// <summary>
        /// 检查Gridview控件中复选框是否选择,返回ID
        /// </summary>
        /// <returns></returns>
        private string CheckCbxUpdate()
        {
            // Unlike CheckCbxDel this starts empty: no checked rows gives "", one gives "12", and
            // two give "12,15". The value is passed unchanged as the id query parameter.
            string CheckBoxStr = string.Empty;
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow gr = GridView1.Rows[i];
                CheckBox cb = (CheckBox)gr.FindControl("CheckSelect");
                Label lb = (Label)gr.FindControl("LabVisible");
                if (cb.Checked == true)
                {
                    if (CheckBoxStr == "")
                    {
                        CheckBoxStr = lb.Text.ToString();
                    }
                    else
                    {
                        CheckBoxStr = CheckBoxStr + "," + lb.Text.ToString();
                    }
                }
            }
            return CheckBoxStr;
        }

        /// <summary>
        /// Gridview控件排序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            string Sqlsort = "";
            // The direction is stored in ViewState and toggles on each sort click, whatever column
            // is clicked. The first click sorts descending, the next ascending, and so on.
            if (ViewState["SortDirection"] == null || ViewState["SortDirection"].ToString().CompareTo("") == 0)
            {
                ViewState["SortDirection"] = " desc";
            }
            else
                ViewState["SortDirection"] = "";
            // Built from the column's SortExpression; DataBindToGridview then checks it against
            // its pattern before using it.
            Sqlsort = " order by " + e.SortExpression + ViewState["SortDirection"] + "";
            DataBindToGridview(Sqlsort, CreateMidSql());
            // Saved after binding so that later paging and search postbacks reuse the same order
            // through SortText.
            SortText.Value = Sqlsort;
        }

        /// <summary>
        /// 第一页 上一页 下一页 最后一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // The LinkButton's CommandName, set in DataBindToGridview, is a 1-based page
                // number, so 1 is subtracted. A failed cast or conversion falls to the catch and
                // shows an alert.
                GridView1.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");
            }
        }

        #region 转到特定页


        /// <summary>
        /// 转到特定页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Button1_Click1(object sender, EventArgs e)
        {
            try
            {
                int pageIndex;

                if (GoPage.Text.Trim().ToString() == "")
                {
                    Response.Write("<script language='javascript'>alert('页码不可以为空!');</script>");
                }
                else if (GoPage.Text.Trim().ToString() == "0" || Convert.ToInt32(GoPage.Text.Trim().ToString()) > GridView1.PageCount)
                {
                    Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
                }
                else
                {
                    if (GoPage.Text.Trim() != "")
                    {
                        pageIndex = int.Parse(GoPage.Text.Trim()) - 1;
                        // Guards negative input: "-1" passes the checks above but gives pageIndex
                        // -2, so the page is left unchanged and the grid is simply rebound.
                        if (pageIndex >= 0 && pageIndex < GridView1.PageCount)
                        {
                            GridView1.PageIndex = pageIndex;

                        }
                    }

                }
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                DataBindToGridview(SortText.Value, CreateMidSql());
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }
        }
        #endregion
        /// <summary>
        /// 按条件搜索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void SearchData_Click(object sender, EventArgs e)
        {
            string tel = tele.Text;
            if (tel != null && !"".Equals(tel))
            {
                //先判断客户电话是不是存在
                string szSQL = "select * from qp_crm_Customer as a where a.Dianhua like '%" + SqlStr(tel) + "%'";
                DataView dv1 = List.GetGrid_Pages_not(szSQL);
                if (dv1.Count == 0)
                {
                    Response.Redirect("Customer_add.aspx?tele=" + tel);

                }
                else
                {
                    DataBindToGridview(SortText.Value, CreateMidSql());
                }
            }
            else
            {
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void DelData_Click(object sender, EventArgs e)
        {
            string ret = CheckCbxDel();
            // Soft delete: the rows stay in the table with IfDel set to 1, and every grid query
            // filters on IfDel=0. With nothing checked the list is just "0", which targets only id
            // 0.
            string CreateSQL = " update qp_crm_Customer set IfDel='1' where  ID in (" + ret + ")";

            List.ExeSql(CreateSQL);
            // The log entry is written even when no row was checked.
            List.InsertLog("删除客户信息", "我的客户");
            DataBindToGridview(SortText.Value, CreateMidSql());

        }
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void AddData_Click(object sender, EventArgs e)
        {
            Response.Redirect("Customer_add.aspx");
        }
        /// <summary>
        /// 查看详细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ShowData_Click(object sender, EventArgs e)
        {
            // Several checked rows produce a comma-separated id list, and none produces an empty
            // id.
            Response.Redirect("Customer_show.aspx?id=" + CheckCbxUpdate() + "");
            
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void UpdateData_Click(object sender, EventArgs e)
        {
            Response.Redirect("Customer_update.aspx?id=" + CheckCbxUpdate() + "");
            
        }
        /// <summary>
        /// 刷新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Button2_Click(object sender, EventArgs e)
        {
            // Redirecting to the page itself starts a fresh first load, so every filter and the
            // sort order go back to their defaults.
            Response.Redirect("Customer.aspx");
        }
        /// <summary>
        /// 单选按钮选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void RadioButton1_CheckedChanged(object sender, EventArgs e)
        {

        }

        protected void RadioButton2_CheckedChanged(object sender, EventArgs e)
        {

        }

        protected void Button3_Click(object sender, EventArgs e)
        {
            //判断病情状态
            if (DropBingzl.SelectedValue != null && !DropBingzl.SelectedValue.Equals("") && int.Parse(DropBingzl.SelectedValue) != 0)
            {
                bingqingW(int.Parse(DropBingzl.SelectedValue));
            }
            else
            {
                //病情选择类型
                bingqingx();
            }




        }

        protected void Textshu1_TextChanged(object sender, EventArgs e)
        {

        }

        protected void RadioButton1_CheckedChanged1(object sender, EventArgs e)
        {
            // Change handlers run before the click handler of the same postback, and CreateMidSql
            // sets these fields again from the Checked state, so the value here only lasts for
            // this request.
            dianhuaq = 3;
        }

        protected void RadioButton2_CheckedChanged1(object sender, EventArgs e)
        {
            dianhuaq = 1;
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
            string drop = DropQuyu.SelectedValue;
            long suos;
            // A blank or non-numeric region reloads every type-4 item; a numeric one keeps only
            // items whose suos equals the selected region.
            if (drop == null || "".Equals(drop) || !long.TryParse(drop, out suos))
            {
                 
                string szdiqu = "select * from qp_crm_DataFile where type in (4) and ifdel=0 ";
                list.Bind_DropDownList_kong(DropDiqu, szdiqu, "id", "Name");
            }
            else
            {
                string szdiqu = "select * from qp_crm_DataFile where type in (4) and ifdel=0 and suos =" + suos;
                list.Bind_DropDownList_kong(DropDiqu, szdiqu, "id", "Name");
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

        protected void DropBingzl_SelectedIndexChanged(object sender, EventArgs e)
        {
            //判断病情状态
            if (DropBingzl.SelectedValue != null && !DropBingzl.SelectedValue.Equals("") && int.Parse(DropBingzl.SelectedValue) != 0)
            {
                bingqingW(int.Parse(DropBingzl.SelectedValue));
            }
            else
            {
                //病情选择类型
                bingqingx();
            }
        }
        /// <summary>
        /// 病情推荐
        /// </summary>
        private void bingqingx()
        {
            //病情状态化验or过程选择
            string ff = " in (8,60)";

            // Each call moves the label one step: any other text becomes "男" with type 8, "男"
            // becomes "女" with type 60, and "女" goes back to "不限性别" with both types. CreateMidSql
            // then filters on the new label text.
            if (sex.Text.Equals("男"))
            {
                sex.Text = "女";
                ff = " in (60) ";
            }
            else if (sex.Text.Equals("女"))
            {
                sex.Text = "不限性别";
                ff = " in (8,60) ";
            }
            else
            {
                sex.Text = "男";
                ff = " in (8) ";
            }

            //病者种类1化验，2受孕过程
            string sqlJieduan = "select * from qp_crm_DataFile where type " + ff + " and ifdel=0";
            //选择阶段
            list.Bind_DropDownList_kong(JieDuan, sqlJieduan, "id", "Name");
        }

        /// <summary>
        /// 病情 病种对应查询
        /// </summary>
        /// <param name="i"></param>
        private void bingqingW(int i)
        {
            //病情状态化验or过程选择
            string ff = " in (" + i + ")";
            // Resets the sex label so CreateMidSql adds no sex condition while a specific disease
            // type drives the stage list.
            sex.Text = "不限性别";
            //病者种类1化验，2受孕过程
            string sqlJieduan = "select * from qp_crm_DataFile where type " + ff + " and ifdel=0";
            //选择阶段
            list.Bind_DropDownList_kong(JieDuan, sqlJieduan, "id", "Name");
        }
        #region  重置检索字符
        /// <summary>
        /// Clears every filter control back to its first item or an empty value. It does not rebind
        /// the grid or clear SortText, so the old results stay visible until the next search.
        /// </summary>
        protected void Button4_Click(object sender, EventArgs e)
        {
            Name.Text = "";
            TextZJ.Text = "";
            tele.Text = "";
            Dropleixing.SelectedIndex = 0;
            RadioButton4.Checked = false;
            RadioButton5.Checked = false;
            RadioButton6.Checked = false;

            RadioCF1.Checked = false;
            RadioCF2.Checked = false;

            // DropDiqu keeps whatever items the last region change loaded; only its selection goes
            // back to the first item.
            DropQuyu.SelectedIndex = 0;
            DropDiqu.SelectedIndex = 0;
            DropNianling1.SelectedIndex = 0;
            DropNianling2.SelectedIndex = 0;
            sex.Text = "不限性别";
            RadioButton1.Checked = false;
            RadioButton2.Checked = false;
            RadioButton3.Checked = false;
            DropBingzl.SelectedIndex = 0;
            JieDuan.SelectedIndex = 0;
            Starttime.Text = "";
            Endtime.Text = "";
            RadioButton10.Checked = false;
            RadioButton7.Checked = false;
            RadioButton8.Checked = false;
            RadioButton9.Checked = false;
            Texttingfu.Text = "";
            Texttingfu2.Text = "";
            Texthuaiyun.Text = "";
            Texthuaiyun2.Text = "";
            DropYisheng.SelectedIndex = 0;
            Textshu1.Text = "";
            Textshu2.Text = "";
            Textgouq.Text = "";
            Textgouh.Text = "";
            TextZi1.Text = "";
            TextZi2.Text = "";

        }
        #endregion


        protected void GridView1_SelectedIndexChanged(object sender, EventArgs e)
        {


        }
    }
}
