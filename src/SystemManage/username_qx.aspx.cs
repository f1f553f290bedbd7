/*
 * Edits the permission string ResponQx of the user whose id is in the query string. On first load
 * it binds every qp_crm_ResponQx module row to GridView1, reads the user, keeps the stored string
 * in view state as PerSessionStr and ticks each checkbox whose permission id StrIFInStr finds in
 * it. Each grid row holds nine checkbox/label pairs, one per action. The label carries that
 * action's permission id, and "0" means the module lacks the action, so RowDataBound hides the
 * box. Button1_Click rebuilds the string from the ticked boxes and writes it back. The order
 * matters: the grid must be bound before the tick loop reads GridView1.Rows.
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
using System.Data.SqlTypes;
using System.Data.OleDb;


namespace mivetia.SystemManage
{
    public partial class username_qx : System.Web.UI.Page
    {
        /// <summary>
        /// Data helper shared by the grid binding, the user lookup, the update and the log.
        /// </summary>
        private ixvetro.Public.Db List = new ixvetro.Public.Db();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Same session check as the other management pages: Response.End stops the request
            // before any button handler runs.
            if (Session["username"] == null)
            {

                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();

            }
            else
            {
                if (!this.IsPostBack)
                {
                    // DataBindToGridview must run before the loop at 283, which reads the rows it
                    // creates.
                    BindAttribute();
                    DataBindToGridview();
                    // The id from the query string goes through GetFormatStr before it is placed
                    // in the query.
                    string sql = "select * from qp_crm_username  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    SqlDataReader sqlreader = List.GetList(sql);
                    if (sqlreader != null && sqlreader.Read())
                    {
                        Username.Text = sqlreader["Username"].ToString();
                        Realname.Text = sqlreader["Realname"].ToString();
                        // The stored string is kept in view state so the tick loop below can
                        // compare each label id against it.
                        this.ViewState["PerSessionStr"] = sqlreader["ResponQx"].ToString();
                    }
                    if (sqlreader != null) sqlreader.Close();



                    // Finds the checkbox and id label for each of the nine actions by control ID
                    // inside the row template.
                    for (int i = 0; i < GridView1.Rows.Count; i++)
                    {

                        GridViewRow row = GridView1.Rows[i];
                        CheckBox s_chaxun = (CheckBox)row.FindControl("chaxun");
                        Label chaxunid = (Label)row.FindControl("chaxunid");
                        CheckBox quanbu = (CheckBox)row.FindControl("quanbu");
                        Label quanbuid = (Label)row.FindControl("quanbuid");
                        CheckBox xinzeng = (CheckBox)row.FindControl("xinzeng");
                        Label xinzengid = (Label)row.FindControl("xinzengid");
                        CheckBox chakan = (CheckBox)row.FindControl("chakan");
                        Label chakanid = (Label)row.FindControl("chakanid");
                        CheckBox xiguai = (CheckBox)row.FindControl("xiguai");
                        Label xiguaiid = (Label)row.FindControl("xiguaiid");
                        CheckBox shanchu = (CheckBox)row.FindControl("shanchu");
                        Label shanchuid = (Label)row.FindControl("shanchuid");
                        CheckBox daochu = (CheckBox)row.FindControl("daochu");
                        Label daochuid = (Label)row.FindControl("daochuid");
                        CheckBox shenpi = (CheckBox)row.FindControl("shenpi");
                        Label shenpiid = (Label)row.FindControl("shenpiid");
                        CheckBox shouquan = (CheckBox)row.FindControl("shouquan");
                        Label shouquanid = (Label)row.FindControl("shouquanid");

                        //全部
                        if (List.StrIFInStr(quanbuid.Text, this.ViewState["PerSessionStr"].ToString()) && quanbuid.Text != "0")
                        {
                            quanbu.Checked = true;
                        }
                        //新增
                        if (List.StrIFInStr(xinzengid.Text, this.ViewState["PerSessionStr"].ToString()) && xinzengid.Text != "0")
                        {
                            xinzeng.Checked = true;
                        }
                        //查看
                        if (List.StrIFInStr(chakanid.Text, this.ViewState["PerSessionStr"].ToString()) && chakanid.Text != "0")
                        {
                            chakan.Checked = true;
                        }
                        //修改
                        if (List.StrIFInStr(xiguaiid.Text, this.ViewState["PerSessionStr"].ToString()) && xiguaiid.Text != "0")
                        {
                            xiguai.Checked = true;
                        }
                        //删除
                        if (List.StrIFInStr(shanchuid.Text, this.ViewState["PerSessionStr"].ToString()) && shanchuid.Text != "0")
                        {
                            shanchu.Checked = true;
                        }
                        //导出
                        if (List.StrIFInStr(daochuid.Text, this.ViewState["PerSessionStr"].ToString()) && daochuid.Text != "0")
                        {
                            daochu.Checked = true;
                        }
                        //审批
                        if (List.StrIFInStr(shenpiid.Text, this.ViewState["PerSessionStr"].ToString()) && shenpiid.Text != "0")
                        {
                            shenpi.Checked = true;
                        }
                        //授权
                        if (List.StrIFInStr(shouquanid.Text, this.ViewState["PerSessionStr"].ToString()) && shouquanid.Text != "0")
                        {
                            shouquan.Checked = true;
                        }
                        //查询
                        if (List.StrIFInStr(chaxunid.Text, this.ViewState["PerSessionStr"].ToString()) && chaxunid.Text != "0")
                        {
                            s_chaxun.Checked = true;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 脚本绑定函数

        /// </summary>
        public void BindAttribute()
        {
            // Both buttons run the client function showwait, and its return value decides whether
            // the postback is sent.
            Button1.Attributes["onclick"] = "javascript:return showwait();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";

        }
        /// <summary>
        /// 绑定GridView

        /// </summary>
        public void DataBindToGridview()
        {
            // Lists every permission module in ascending paixu order; GetGrid_Pages_not supplies
            // the data source.
            String sqlstr = "select * from qp_crm_ResponQx order by paixu asc";
            GridView1.DataSource = List.GetGrid_Pages_not(sqlstr);
            GridView1.DataBind();
        }
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Hover colouring is wired for the header and data rows only.
            if (DataControlRowType.Header == e.Row.RowType || DataControlRowType.DataRow == e.Row.RowType)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }

            // The loop ignores e.Row and walks every row already in GridView1.Rows, so earlier
            // rows are visited again on each bound row. Visibility depends only on the labels, so
            // repeated passes give the same result.
            for (int i = 0; i < this.GridView1.Rows.Count; i++)
            {
                GridViewRow row = GridView1.Rows[i];
                CheckBox s_chaxun = (CheckBox)row.FindControl("chaxun");
                Label chaxunid = (Label)row.FindControl("chaxunid");
                CheckBox quanbu = (CheckBox)row.FindControl("quanbu");
                Label quanbuid = (Label)row.FindControl("quanbuid");
                CheckBox xinzeng = (CheckBox)row.FindControl("xinzeng");
                Label xinzengid = (Label)row.FindControl("xinzengid");
                CheckBox chakan = (CheckBox)row.FindControl("chakan");
                Label chakanid = (Label)row.FindControl("chakanid");
                CheckBox xiguai = (CheckBox)row.FindControl("xiguai");
                Label xiguaiid = (Label)row.FindControl("xiguaiid");
                CheckBox shanchu = (CheckBox)row.FindControl("shanchu");
                Label shanchuid = (Label)row.FindControl("shanchuid");
                CheckBox daochu = (CheckBox)row.FindControl("daochu");
                Label daochuid = (Label)row.FindControl("daochuid");
                CheckBox shenpi = (CheckBox)row.FindControl("shenpi");
                Label shenpiid = (Label)row.FindControl("shenpiid");
                CheckBox shouquan = (CheckBox)row.FindControl("shouquan");
                Label shouquanid = (Label)row.FindControl("shouquanid");

                //全部

                if (quanbuid.Text == "0")
                {
                    quanbu.Visible = false;
                }
                else
                {
                    quanbu.Visible = true;
                }
                //新增
                if (xinzengid.Text == "0")
                {
                    xinzeng.Visible = false;
                }
                else
                {
                    xinzeng.Visible = true;
                }
                //查看
                if (chakanid.Text == "0")
                {
                    chakan.Visible = false;
                }
                else
                {
                    chakan.Visible = true;
                }
                //修改
                if (xiguaiid.Text == "0")
                {
                    xiguai.Visible = false;
                }
                else
                {
                    xiguai.Visible = true;
                }
                //删除
                if (shanchuid.Text == "0")
                {
                    shanchu.Visible = false;
                }
                else
                {
                    shanchu.Visible = true;
                }
                //导出
                if (daochuid.Text == "0")
                {
                    daochu.Visible = false;
                }
                else
                {
                    daochu.Visible = true;
                }
                //审批
                if (shenpiid.Text == "0")
                {
                    shenpi.Visible = false;
                }
                else
                {
                    shenpi.Visible = true;
                }
                //授权
                if (shouquanid.Text == "0")
                {
                    shouquan.Visible = false;
                }
                else
                {
                    shouquan.Visible = true;
                }
                //查询
                if (chaxunid.Text == "0")
                {
                    s_chaxun.Visible = false;
                }
                else
                {
                    s_chaxun.Visible = true;
                }
            }

        }
        /// <summary>
        /// Returns to the user list without saving.
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("username.aspx");
        }
        /// <summary>
        /// Builds the new ResponQx from the ticked boxes and stores it for the user in the query
        /// string.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            // Each save starts the nine accumulators empty, so nothing from an earlier click
            // carries over.
            this.ViewState["s_quanbu"] = string.Empty;
            this.ViewState["s_xinzeng"] = string.Empty;
            this.ViewState["s_chakan"] = string.Empty;
            this.ViewState["s_xiugai"] = string.Empty;
            this.ViewState["s_shanchu"] = string.Empty;
            this.ViewState["s_daochu"] = string.Empty;
            this.ViewState["s_shenpi"] = string.Empty;
            this.ViewState["s_chaxun"] = string.Empty;
            this.ViewState["s_shouquan"] = string.Empty;
            // Each ticked box appends "|" plus its id to the accumulator for its action. For
            // example, "全部" ticked on rows with ids 3 and 8 gives "|3|8".
            for (int i = 0; i < this.GridView1.Rows.Count; i++)
            {
                GridViewRow row = GridView1.Rows[i];
                CheckBox s_chaxun = (CheckBox)row.FindControl("chaxun");
                Label chaxunid = (Label)row.FindControl("chaxunid");
                CheckBox quanbu = (CheckBox)row.FindControl("quanbu");
                Label quanbuid = (Label)row.FindControl("quanbuid");
                CheckBox xinzeng = (CheckBox)row.FindControl("xinzeng");
                Label xinzengid = (Label)row.FindControl("xinzengid");
                CheckBox chakan = (CheckBox)row.FindControl("chakan");
                Label chakanid = (Label)row.FindControl("chakanid");
                CheckBox xiguai = (CheckBox)row.FindControl("xiguai");
                Label xiguaiid = (Label)row.FindControl("xiguaiid");
                CheckBox shanchu = (CheckBox)row.FindControl("shanchu");
                Label shanchuid = (Label)row.FindControl("shanchuid");
                CheckBox daochu = (CheckBox)row.FindControl("daochu");
                Label daochuid = (Label)row.FindControl("daochuid");
                CheckBox shenpi = (CheckBox)row.FindControl("shenpi");
                Label shenpiid = (Label)row.FindControl("shenpiid");
                CheckBox shouquan = (CheckBox)row.FindControl("shouquan");
                Label shouquanid = (Label)row.FindControl("shouquanid");
                //查询

                if (s_chaxun.Checked == true)
                {
                    this.ViewState["s_chaxun"] = this.ViewState["s_chaxun"] + "|" + chaxunid.Text + "";
                }
                //全部

                if (quanbu.Checked == true)
                {
                    this.ViewState["s_quanbu"] = this.ViewState["s_quanbu"] + "|" + quanbuid.Text + "";
                }
                //新增

                if (xinzeng.Checked == true)
                {
                    this.ViewState["s_xinzeng"] = this.ViewState["s_xinzeng"] + "|" + xinzengid.Text + "";
                }
                //查看
                if (chakan.Checked == true)
                {
                    this.ViewState["s_chakan"] = this.ViewState["s_chakan"] + "|" + chakanid.Text + "";
                }
                //修改
                if (xiguai.Checked == true)
                {
                    this.ViewState["s_xiugai"] = this.ViewState["s_xiugai"] + "|" + xiguaiid.Text + "";
                }
                //删除
                if (shanchu.Checked == true)
                {
                    this.ViewState["s_shanchu"] = this.ViewState["s_shanchu"] + "|" + shanchuid.Text + "";
                }
                //导出

                if (daochu.Checked == true)
                {
                    this.ViewState["s_daochu"] = this.ViewState["s_daochu"] + "|" + daochuid.Text + "";
                }
                //审批

                if (shenpi.Checked == true)
                {
                    this.ViewState["s_shenpi"] = this.ViewState["s_shenpi"] + "|" + shenpiid.Text + "";
                }
                //授权
                if (shouquan.Checked == true)
                {
                    this.ViewState["s_shouquan"] = this.ViewState["s_shouquan"] + "|" + shouquanid.Text + "";
                }

            }

            string cha = string.Empty;
            // Joins the nine parts in a fixed order, with chaxun last even though the loop fills
            // it first. For example, "|3|8" + "" + "|12" gives "|3|8|12". With no box ticked the
            // stored value is an empty string.
            cha = this.ViewState["s_quanbu"].ToString() + this.ViewState["s_xinzeng"].ToString() + this.ViewState["s_chakan"].ToString() + this.ViewState["s_xiugai"].ToString()
                + this.ViewState["s_shanchu"].ToString() + this.ViewState["s_daochu"].ToString() + this.ViewState["s_shenpi"].ToString() + this.ViewState["s_shouquan"].ToString()
                + this.ViewState["s_chaxun"].ToString();

            // int.Parse turns the query string id into a number. A missing or non-numeric id
            // throws before the update runs.
            string sql = "Update qp_crm_username  Set ResponQx='" + cha + "' where id='" + int.Parse(Request.QueryString["id"]) + "'";
            List.ExeSql(sql);
            // The log names the user by the real name shown on the page.
            List.InsertLog("设置用户权限["+Realname.Text+"]", "用户管理"); 
            // The alert tells the administrator that the user must log in again before the new
            // permissions apply, then returns to username.aspx.
            Response.Write("<script language=javascript>alert('提交成功，您设置的用户，需要重新登陆后才能生效！');window.location.href='username.aspx'</script>");
        }
    }
}
