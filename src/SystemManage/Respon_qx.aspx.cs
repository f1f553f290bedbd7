/*
 * Edits the permission set of one role, picked by the numeric id in the query string. On first
 * load it needs a logged-in session, binds the permission grid from qp_crm_ResponQx, reads the
 * role's stored Perstr and ticks each checkbox whose id label appears in it. Row data binding
 * hides any checkbox whose id label is "0", so such boxes are never ticked or saved. On submit,
 * Button1_Click rebuilds Perstr from the ticked boxes, writes it back to qp_crm_Respon and, when
 * CheckBox1 is ticked, copies it to each user of that role.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.Security;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ixvetro.Public;

namespace mivetia.SystemManage
{
    public partial class Respon_qx : System.Web.UI.Page
    {
        /// <summary>
        /// One data access helper, shared by every query and update this page runs during a
        /// request.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        #region 事件

        /// <summary>
        /// Only the first GET does the loading; on postbacks the grid rows and their checkbox
        /// states come back from view state, and Button1_Click reads them from there.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //判断是否登陆
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                // Ending the response stops the rest of the page lifecycle, so without a session
                // nothing is bound, read or saved.
                Response.End();
            }
            else
            {
                // The grid is bound before the loop below because the loop reads the id labels
                // from the rows that binding creates.
                if (!this.IsPostBack)
                {
                    BindAttribute();
                    DataBindToGridview();
                    // The role row is looked up by the id query value after it passes through
                    // GetFormatStr; only the first row read is used.
                    string sql = "select * from qp_crm_Respon  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    SqlDataReader dr = List.GetList(sql);
                    // Starting from an empty string keeps the ToString calls in the loop from
                    // failing when no role row is found; in that case every box stays unticked.
                    this.ViewState["PerSessionStr"] = string.Empty;
                    if (dr != null && dr.Read())
                    {
                        Name.Text = dr["name"].ToString();
                        remark.Text = dr["remark"].ToString();
                        this.ViewState["PerSessionStr"] = dr["Perstr"].ToString();
                    }
                    // The reader is closed whether or not a row was read, before the grid loop
                    // runs.
                    if (dr != null)
                    {
                        dr.Close();
                    }
                    // For each row, an action's checkbox is ticked when its id label is found in
                    // the stored permission string. An id of "0" is skipped because it marks an
                    // action the row does not offer, which matches the boxes hidden during row
                    // binding.
                    for (int i = 0; i < GridView1.Rows.Count; i++)
                    {
                        GridViewRow myrow = GridView1.Rows[i];
                        CheckBox chaxun = (CheckBox)myrow.FindControl("chaxun");
                        Label chaxunid = (Label)myrow.FindControl("chaxunid");
                        CheckBox quanbu = (CheckBox)myrow.FindControl("quanbu");
                        Label quanbuid = (Label)myrow.FindControl("quanbuid");
                        CheckBox xinzeng = (CheckBox)myrow.FindControl("xinzeng");
                        Label xinzengid = (Label)myrow.FindControl("xinzengid");
                        CheckBox chakan = (CheckBox)myrow.FindControl("chakan");
                        Label chakanid = (Label)myrow.FindControl("chakanid");
                        CheckBox xiguai = (CheckBox)myrow.FindControl("xiguai");
                        Label xiguaiid = (Label)myrow.FindControl("xiguaiid");
                        CheckBox shanchu = (CheckBox)myrow.FindControl("shanchu");
                        Label shanchuid = (Label)myrow.FindControl("shanchuid");
                        CheckBox daochu = (CheckBox)myrow.FindControl("daochu");
                        Label daochuid = (Label)myrow.FindControl("daochuid");
                        CheckBox shenpi = (CheckBox)myrow.FindControl("shenpi");
                        Label shenpiid = (Label)myrow.FindControl("shenpiid");
                        CheckBox shouquan = (CheckBox)myrow.FindControl("shouquan");
                        Label shouquanid = (Label)myrow.FindControl("shouquanid");
                        if (List.StrIFInStr(quanbuid.Text, this.ViewState["PerSessionStr"].ToString()) && quanbuid.Text != "0")
                        {
                            quanbu.Checked = true;
                        }
                        if (List.StrIFInStr(xinzengid.Text, this.ViewState["PerSessionStr"].ToString()) && xinzengid.Text != "0")
                        {
                            xinzeng.Checked = true;
                        }
                        if (List.StrIFInStr(chakanid.Text, this.ViewState["PerSessionStr"].ToString()) && chakanid.Text != "0")
                        {
                            chakan.Checked = true;
                        }
                        if (List.StrIFInStr(xiguaiid.Text, this.ViewState["PerSessionStr"].ToString()) && xiguaiid.Text != "0")
                        {
                            xiguai.Checked = true;
                        }
                        if (List.StrIFInStr(shanchuid.Text, this.ViewState["PerSessionStr"].ToString()) && shanchuid.Text != "0")
                        {
                            shanchu.Checked = true;
                        }
                        if (List.StrIFInStr(daochuid.Text, this.ViewState["PerSessionStr"].ToString()) && daochuid.Text != "0")
                        {
                            daochu.Checked = true;
                        }
                        if (List.StrIFInStr(shenpiid.Text, this.ViewState["PerSessionStr"].ToString()) && shenpiid.Text != "0")
                        {
                            shenpi.Checked = true;
                        }
                        if (List.StrIFInStr(shouquanid.Text, this.ViewState["PerSessionStr"].ToString()) && shouquanid.Text != "0")
                        {
                            shouquan.Checked = true;
                        }
                        if (List.StrIFInStr(chaxunid.Text, this.ViewState["PerSessionStr"].ToString()) && chaxunid.Text != "0")
                        {
                            chaxun.Checked = true;
                        }
                    }


                }
            }
        }

        /// <summary>
        /// Both buttons run the client wait script on click; returning its result lets a false
        /// value cancel the postback.
        /// </summary>
        public void BindAttribute()
        {
           
            Button1.Attributes["onclick"] = "javascript:return showwait();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";
        }


        /// <summary>
        /// Rows come out in ascending paixu order. Each row supplies the per-action id labels that
        /// the page matches against Perstr and later joins back into it.
        /// </summary>
        public void DataBindToGridview()
        {
            //绑定权限列表
            string sql = "select * from qp_crm_ResponQx  order by paixu asc";
            GridView1.DataSource = List.GetGrid_Pages_not(sql);
            GridView1.DataBind();
            
        }

        /// <summary>
        /// Header and data rows get hover highlighting through client functions. The loop then
        /// walks the rows the grid holds at that moment. It hides each checkbox whose id label is
        /// "0" and shows the rest, so a row only offers actions that have a real permission id.
        /// </summary>
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes.Add("onmouseover", "javascript:setMouseOverColor(this);");
                e.Row.Attributes.Add("onmouseout", "javascript:setMouseOutColor(this);");
            }
            for (int i= 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow myrow = GridView1.Rows[i];
                CheckBox chaxun = (CheckBox)myrow.FindControl("chaxun");
                Label chaxunid = (Label)myrow.FindControl("chaxunid");
                CheckBox quanbu = (CheckBox)myrow.FindControl("quanbu");
                Label quanbuid = (Label)myrow.FindControl("quanbuid");
                CheckBox xinzeng = (CheckBox)myrow.FindControl("xinzeng");
                Label xinzengid = (Label)myrow.FindControl("xinzengid");
                CheckBox chakan = (CheckBox)myrow.FindControl("chakan");
                Label chakanid = (Label)myrow.FindControl("chakanid");
                CheckBox xiguai = (CheckBox)myrow.FindControl("xiguai");
                Label xiguaiid = (Label)myrow.FindControl("xiguaiid");
                CheckBox shanchu = (CheckBox)myrow.FindControl("shanchu");
                Label shanchuid = (Label)myrow.FindControl("shanchuid");
                CheckBox daochu = (CheckBox)myrow.FindControl("daochu");
                Label daochuid = (Label)myrow.FindControl("daochuid");
                CheckBox shenpi = (CheckBox)myrow.FindControl("shenpi");
                Label shenpiid = (Label)myrow.FindControl("shenpiid");
                CheckBox shouquan = (CheckBox)myrow.FindControl("shouquan");
                Label shouquanid = (Label)myrow.FindControl("shouquanid");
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
            }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // Leaves without saving and returns to the role list.
            Response.Redirect("Respon.aspx");
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // Each action has its own accumulator in view state. The accumulators are reset here
            // because view state survives postbacks, and a second submit would otherwise append to
            // the previous run's ids.
            this.ViewState["s_quanbu"] = string.Empty;
            this.ViewState["s_xinzeng"] = string.Empty;
            this.ViewState["s_chakan"] = string.Empty;
            this.ViewState["s_xiugai"] = string.Empty;
            this.ViewState["s_shanchu"] = string.Empty;
            this.ViewState["s_daochu"] = string.Empty;
            this.ViewState["s_shenpi"] = string.Empty;
            this.ViewState["s_chaxun"] = string.Empty;
            this.ViewState["s_shouquan"] = string.Empty;
            // Walks every row and appends "|" plus the id of each ticked box to that action's
            // accumulator. Hidden boxes are never ticked, so "0" ids do not get in.
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow myrow = GridView1.Rows[i];
                //添加权限
                CheckBox chaxun = (CheckBox)myrow.FindControl("chaxun");
                Label chaxunid = (Label)myrow.FindControl("chaxunid");
                CheckBox quanbu = (CheckBox)myrow.FindControl("quanbu");
                Label quanbuid = (Label)myrow.FindControl("quanbuid");
                CheckBox xinzeng = (CheckBox)myrow.FindControl("xinzeng");
                Label xinzengid = (Label)myrow.FindControl("xinzengid");
                CheckBox chakan = (CheckBox)myrow.FindControl("chakan");
                Label chakanid = (Label)myrow.FindControl("chakanid");
                CheckBox xiguai = (CheckBox)myrow.FindControl("xiguai");
                Label xiguaiid = (Label)myrow.FindControl("xiguaiid");
                CheckBox shanchu = (CheckBox)myrow.FindControl("shanchu");
                Label shanchuid = (Label)myrow.FindControl("shanchuid");
                CheckBox daochu = (CheckBox)myrow.FindControl("daochu");
                Label daochuid = (Label)myrow.FindControl("daochuid");
                CheckBox shenpi = (CheckBox)myrow.FindControl("shenpi");
                Label shenpiid = (Label)myrow.FindControl("shenpiid");
                CheckBox shouquan = (CheckBox)myrow.FindControl("shouquan");
                Label shouquanid = (Label)myrow.FindControl("shouquanid");
                if (chaxun.Checked == true)
                {
                    this.ViewState["s_chaxun"] = this.ViewState["s_chaxun"] + "|" + chaxunid.Text + "";
                }
                if (quanbu.Checked == true)
                {
                    this.ViewState["s_quanbu"] = this.ViewState["s_quanbu"] + "|" + quanbuid.Text + "";
                }
                if (xinzeng.Checked == true)
                {
                    this.ViewState["s_xinzeng"] = this.ViewState["s_xinzeng"] + "|" + xinzengid.Text + "";
                }
                if (chakan.Checked == true)
                {
                    this.ViewState["s_chakan"] = this.ViewState["s_chakan"] + "|" + chakanid.Text + "";
                }
                if (xiguai.Checked == true)
                {
                    this.ViewState["s_xiugai"] = this.ViewState["s_xiugai"] + "|" + xiguaiid.Text + "";
                }
                if (shanchu.Checked == true)
                {
                    this.ViewState["s_shanchu"] = this.ViewState["s_shanchu"] + "|" + shanchuid.Text + "";
                }
                if (daochu.Checked == true)
                {
                    this.ViewState["s_daochu"] = this.ViewState["s_daochu"] + "|" + daochuid.Text + "";
                }
                if (shenpi.Checked == true)
                {
                    this.ViewState["s_shenpi"] = this.ViewState["s_shenpi"] + "|" + shenpiid.Text + "";
                }
                if (shouquan.Checked == true)
                {
                    this.ViewState["s_shouquan"] = this.ViewState["s_shouquan"] + "|" + shouquanid.Text + "";
                }
            }
            string s_qxstr = string.Empty;
            // The accumulators are joined in a fixed order, with chaxun last even though it is
            // collected first. For example, quanbu ids 3 and 7 plus chakan id 12 give "|3|7|12".
            // An empty selection saves an empty string.
            s_qxstr = this.ViewState["s_quanbu"].ToString() + this.ViewState["s_xinzeng"].ToString() + this.ViewState["s_chakan"].ToString() + this.ViewState["s_xiugai"].ToString() + this.ViewState["s_shanchu"].ToString() + this.ViewState["s_daochu"].ToString() + this.ViewState["s_shenpi"].ToString() + this.ViewState["s_shouquan"].ToString() + this.ViewState["s_chaxun"].ToString();
            // int.Parse throws if the id query value is missing or not a number, so the update is
            // not run in that case. Single quotes in the permission string are doubled before it
            // goes into the SQL literal.
            string sql = "Update qp_crm_Respon  Set Perstr='" + s_qxstr.ToString().Replace("'", "''") + "' where id='" + int.Parse(Request.QueryString["id"]) + "'";
            List.ExeSql(sql);

            // When CheckBox1 is ticked, the same string replaces ResponQx on each user row whose
            // ResponId matches this role. Those users then carry the role's new set instead of
            // their previous one.
            if (CheckBox1.Checked == true)
            {
                //将此角色的所有用户的权限修改
                string updatesql = "Update qp_crm_username  Set ResponQx='" + s_qxstr.ToString().Replace("'", "''") + "' where ResponId='" + int.Parse(Request.QueryString["id"]) + "'";
                List.ExeSql(updatesql);
            }            
            // Logs the change with the role name shown on the page. It then alerts and sends the
            // browser back to Respon.aspx through client script rather than a server redirect.
            List.InsertLog("设置角色权限[" + Name.Text + "]", "角色管理");
            Response.Write("<script language=javascript>alert('提交成功，您设置的角色，需要重新登陆后才能生效！');window.location.href='Respon.aspx'</script>");
        }

        #endregion
    }
}
