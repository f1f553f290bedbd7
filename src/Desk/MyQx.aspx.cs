/*
 * Shows the signed-in user's permission grid: every permission row from qp_crm_ResponQx is listed
 * with up to nine checkboxes, and a box is ticked when its id is found in the user's ResponQx
 * string. Page_Load first binds the grid through DataBindToGridview. It then reads the user's
 * record into the name labels and into ViewState["PerSessionStr"], and finally walks the bound
 * rows to tick boxes. GridView1_RowDataBound runs during that binding. It hides any checkbox whose
 * paired id label holds "0", so those boxes can never be ticked. The shared List helper serves
 * both the grid query and the user lookup.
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

namespace mivetia.Desk
{
    /// <summary>
    /// Each grid row is expected to carry nine CheckBox/Label pairs found by id (chaxun, quanbu,
    /// xinzeng, chakan, xiguai, shanchu, daochu, shenpi, shouquan); the label holds the permission
    /// id tested for that checkbox.
    /// </summary>
    public class MyQx : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox Number;
        protected Label Username;
        protected Label Realname;
        protected GridView GridView1;

        #region  读取字段
        /// <summary>
        /// One Db helper per page instance, used for the grid data source, the user lookup and the
        /// StrIFInStr membership test.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        #endregion
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a session username the page writes an alert script that sends the parent
            // window back to the login page.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                // Ending the response here keeps the rest of Page_Load from running without a
                // session.
                Response.End();
            }
            else
            {
             
                // Binding and ticking happen on first load only; on postback the grid and checkbox
                // states are restored from view state instead.
                if (!this.Page.IsPostBack)
                {
                    BindAttribute();
                    // Must run before the loop below, which reads GridView1.Rows; without it the
                    // loop would see no rows and tick nothing.
                    DataBindToGridview();
                   
                        // Single quotes in the session name are doubled so the value stays inside
                        // the SQL string literal.
                        string select = "select * from qp_crm_username  where Username='" + Session["username"].ToString().Replace("'", "''") + "'";
                        SqlDataReader rdr = List.GetList(select);
                        // The reader may come back null, so both the read and the Close are
                        // guarded; with no matching user the labels stay empty and PerSessionStr
                        // is not set.
                        if (rdr != null && rdr.Read())
                        {
                            Username.Text = rdr["Username"].ToString();
                            Realname.Text = rdr["Realname"].ToString();
                            // The user's permission string is kept in ViewState because the loop
                            // below tests every checkbox against it.
                            ViewState["PerSessionStr"] = rdr["ResponQx"].ToString();
                        }
                        if (rdr != null)
                        {
                            rdr.Close();
                        }
                    

                        //循环
                        for (int j = 0; j < this.GridView1.Rows.Count; j++)
                        {
                            #region  权限
                            // Each data row is handled alone: its nine checkbox/label pairs are
                            // looked up by control id, and each box is ticked independently of the
                            // others.
                            GridViewRow gvr = this.GridView1.Rows[j];
                            CheckBox chaxun = (CheckBox)gvr.FindControl("chaxun");
                            Label chaxunid = (Label)gvr.FindControl("chaxunid");

                            CheckBox quanbu = (CheckBox)gvr.FindControl("quanbu");
                            Label quanbuid = (Label)gvr.FindControl("quanbuid");

                            CheckBox xinzeng = (CheckBox)gvr.FindControl("xinzeng");
                            Label xinzengid = (Label)gvr.FindControl("xinzengid");

                            CheckBox chakan = (CheckBox)gvr.FindControl("chakan");
                            Label chakanid = (Label)gvr.FindControl("chakanid");

                            CheckBox xiguai = (CheckBox)gvr.FindControl("xiguai");
                            Label xiguaiid = (Label)gvr.FindControl("xiguaiid");

                            CheckBox shanchu = (CheckBox)gvr.FindControl("shanchu");
                            Label shanchuid = (Label)gvr.FindControl("shanchuid");

                            CheckBox daochu = (CheckBox)gvr.FindControl("daochu");
                            Label daochuid = (Label)gvr.FindControl("daochuid");

                            CheckBox shenpi = (CheckBox)gvr.FindControl("shenpi");
                            Label shenpiid = (Label)gvr.FindControl("shenpiid");

                            CheckBox shouquan = (CheckBox)gvr.FindControl("shouquan");
                            Label shouquanid = (Label)gvr.FindControl("shouquanid");

                            // A box is ticked only when StrIFInStr accepts the row's id against
                            // PerSessionStr and the id is not "0". For example, an id label of "0"
                            // never ticks, whatever the string holds, which matches the hidden
                            // boxes set up in RowDataBound.
                            if (List.StrIFInStr(quanbuid.Text, ViewState["PerSessionStr"].ToString()) && quanbuid.Text != "0")
                            {
                                quanbu.Checked = true;
                            }
                            if (List.StrIFInStr(xinzengid.Text, ViewState["PerSessionStr"].ToString()) && xinzengid.Text != "0")
                            {
                                xinzeng.Checked = true;
                            }
                            if (List.StrIFInStr(chakanid.Text, ViewState["PerSessionStr"].ToString()) && chakanid.Text != "0")
                            {
                                chakan.Checked = true;
                            }
                            if (List.StrIFInStr(xiguaiid.Text, ViewState["PerSessionStr"].ToString()) && xiguaiid.Text != "0")
                            {
                                xiguai.Checked = true;
                            }
                            if (List.StrIFInStr(shanchuid.Text, ViewState["PerSessionStr"].ToString()) && shanchuid.Text != "0")
                            {
                                shanchu.Checked = true;
                            }
                            if (List.StrIFInStr(daochuid.Text, ViewState["PerSessionStr"].ToString()) && daochuid.Text != "0")
                            {
                                daochu.Checked = true;
                            }

                            if (List.StrIFInStr(shenpiid.Text, ViewState["PerSessionStr"].ToString()) && shenpiid.Text != "0")
                            {
                                shenpi.Checked = true;
                            }

                            if (List.StrIFInStr(shouquanid.Text, ViewState["PerSessionStr"].ToString()) && shouquanid.Text != "0")
                            {
                                shouquan.Checked = true;
                            }

                            if (List.StrIFInStr(chaxunid.Text, ViewState["PerSessionStr"].ToString()) && chaxunid.Text != "0")
                            {
                                chaxun.Checked = true;
                            }
                            #endregion
                        }
                }
            }
        }

        #region  数据填充方法
        /// <summary>
        /// 数据绑定类型属性信息
        /// </summary>
        public void BindAttribute()
        {
            
        }

        /// <summary>
        /// GridView数据显示
        /// </summary>
        public void DataBindToGridview()
        {
            // Rows are shown in ascending paixu order; GetGrid_Pages_not supplies the data source
            // for the whole result.
            string sql = "select * from qp_crm_ResponQx order by paixu asc";
            this.GridView1.DataSource = this.List.GetGrid_Pages_not(sql);
            this.GridView1.DataBind();
        }
        /// <summary>
        /// Runs for each row as it is bound. It adds hover handlers to header and data rows, then
        /// re-applies the visibility rule to every row already in GridView1.Rows, not only e.Row.
        /// </summary>
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            //鼠标停留时高亮显示
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                // setMouseOverColor and setMouseOutColor are client functions the page markup is
                // expected to define.
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }

            #region  循环
            //遍历行
            for (int j = 0; j < this.GridView1.Rows.Count; j++)
            {
                // The same nine control lookups as in Page_Load; a missing control id in the row
                // template would make the Text access below throw.
                GridViewRow gvr = this.GridView1.Rows[j];
                CheckBox chaxun = (CheckBox)gvr.FindControl("chaxun");
                Label chaxunid = (Label)gvr.FindControl("chaxunid");

                CheckBox quanbu = (CheckBox)gvr.FindControl("quanbu");
                Label quanbuid = (Label)gvr.FindControl("quanbuid");

                CheckBox xinzeng = (CheckBox)gvr.FindControl("xinzeng");
                Label xinzengid = (Label)gvr.FindControl("xinzengid");

                CheckBox chakan = (CheckBox)gvr.FindControl("chakan");
                Label chakanid = (Label)gvr.FindControl("chakanid");

                CheckBox xiguai = (CheckBox)gvr.FindControl("xiguai");
                Label xiguaiid = (Label)gvr.FindControl("xiguaiid");

                CheckBox shanchu = (CheckBox)gvr.FindControl("shanchu");
                Label shanchuid = (Label)gvr.FindControl("shanchuid");

                CheckBox daochu = (CheckBox)gvr.FindControl("daochu");
                Label daochuid = (Label)gvr.FindControl("daochuid");

                CheckBox shenpi = (CheckBox)gvr.FindControl("shenpi");
                Label shenpiid = (Label)gvr.FindControl("shenpiid");

                CheckBox shouquan = (CheckBox)gvr.FindControl("shouquan");
                Label shouquanid = (Label)gvr.FindControl("shouquanid");

                #region  权限处理
                // An id of "0" marks a permission that does not apply to this row, so its checkbox
                // is hidden; any other id shows it. The same rule repeats for each of the nine
                // pairs.
                if (chaxunid.Text == "0")
                {
                    chaxun.Visible = false;
                }
                else
                {
                    chaxun.Visible = true;
                }
                if (quanbuid.Text == "0")
                {
                    quanbu.Visible = false;
                }
                else
                {
                    quanbu.Visible = true;
                }
                if (xinzengid.Text == "0")
                {
                    xinzeng.Visible = false;
                }
                else
                {
                    xinzeng.Visible = true;
                }

                if (chakanid.Text == "0")
                {
                    chakan.Visible = false;
                }
                else
                {
                    chakan.Visible = true;
                }
                if (xiguaiid.Text == "0")
                {
                    xiguai.Visible = false;
                }
                else
                {
                    xiguai.Visible = true;
                }

                if (shanchuid.Text == "0")
                {
                    shanchu.Visible = false;
                }
                else
                {
                    shanchu.Visible = true;
                }
                if (daochuid.Text == "0")
                {
                    daochu.Visible = false;
                }
                else
                {
                    daochu.Visible = true;
                }

                if (shenpiid.Text == "0")
                {
                    shenpi.Visible = false;
                }
                else
                {
                    shenpi.Visible = true;
                }

                if (shouquanid.Text == "0")
                {
                    shouquan.Visible = false;
                }
                else
                {
                    shouquan.Visible = true;
                }
                #endregion
            }
            #endregion
        }
        #endregion
    }
}
