/*
 * Shows one stock transfer between two warehouses and drives it through two confirmations and an
 * execute step. On the first request, Page_Load fills the fields and stores the source (DcCkId)
 * and destination (DrCkId) warehouse ids in view state. It then enables each confirm button only
 * for a keeper of that side's warehouse while that side is still unconfirmed. LinkButton1 and
 * LinkButton2 record the outgoing and incoming keeper and reload the page. LinkButton3 becomes
 * usable only after both sides have confirmed. It checks the source stock, moves the quantity and
 * logs both movements. LinkButton4 sets the transfer's status to 5.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

namespace mivetia.KCGL.DiaoBo
{
    public partial class DiaoBo_zhixing : System.Web.UI.Page
    {
        /// <summary>
        /// Shared helper for every query, update, name lookup and stock log call on this page.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);

            // Without a session user, a script alerts and sends the parent frame to the main page,
            // and the response ends.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!Page.IsPostBack)
                {
                    // The abandon button asks the client-side sc function first. The postback
                    // happens only if sc returns true.
                    LinkButton4.Attributes.Add("onclick", "javascript:return sc();");

                    string str = "select * from qp_crm_DiaoBo  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'  ";
                    SqlDataReader drr = List.GetList(str);
                    if (drr != null && drr.Read())
                    {
                        CpId.Text = drr["CpId"].ToString();
                        CpName.Text = List.TypeCodecrm("Mingcheng", "qp_crm_ChangPin", drr["CpId"].ToString());
                        Shuliang.Text = drr["Shuliang"].ToString();
                        Riqi.Text = DateTime.Parse(drr["Riqi"].ToString()).ToShortDateString();
                        DrCkId.Text = List.TypeCode("qp_crm_KuFang", drr["DrCkId"].ToString());
                        DcCkId.Text = List.TypeCode("qp_crm_KuFang", drr["DcCkId"].ToString());
                        Beizhu.Text = drr["Beizhu"].ToString();
                        // Status codes 1 to 4 become display labels. LinkButton3 treats 2 as
                        // already executed.
                        Zhuangtai.Text = drr["Zhuangtai"].ToString().Replace("1", "未执行").Replace("2", "已执行").Replace("3", "已撤消").Replace("4","正在执行");
                        DrName.Text = drr["DrName"].ToString();
                        DcName.Text = drr["DcName"].ToString();
                        // The warehouse ids are kept in view state because LinkButton3_Click reads
                        // them on a postback, when this block does not run.
                        ViewState["DrCkId"] = drr["DrCkId"].ToString();
                        ViewState["DcCkId"] = drr["DcCkId"].ToString();

                        string sqla;
                        // Checks whether the current user is a keeper of the destination
                        // warehouse. KcUsername lists names each followed by a comma, so "wang,"
                        // must appear in it.
                        sqla = "select id from qp_crm_KuFang  where id='" + drr["DrCkId"].ToString() + "' and CHARINDEX('" + List.GetFormatStr(Convert.ToString(Session["username"])) + ",',KcUsername) > 0";
                        SqlDataReader drra = List.GetList(sqla);
                        if (drra.Read())
                        {
                            // DrUser "0" means the destination side has not confirmed yet. Only
                            // then, and only for its keeper, is LinkButton2 enabled.
                            if (drr["DrUser"].ToString() != "0")
                            {
                                LinkButton2.Enabled = false;
                                LinkButton2.Text = LinkButton2.Text + "(已确认)";
                            }
                            else
                            {
                                LinkButton2.Enabled = true;
                                LinkButton2.Text = LinkButton2.Text + "(等待确认)";
                            }
                        }
                        else
                        {
                            // Users who do not keep the destination warehouse see the same label,
                            // but the button stays disabled in both cases.
                            if (drr["DrUser"].ToString() != "0")
                            {
                                LinkButton2.Enabled = false;
                                LinkButton2.Text = LinkButton2.Text + "(已确认)";
                            }
                            else
                            {
                                LinkButton2.Enabled = false;
                                LinkButton2.Text = LinkButton2.Text + "(等待确认)";
                            }
                        }
                        drra.Close();
                        string sqlb;
                        // Same keeper check for the source warehouse, which controls LinkButton1
                        // and DcUser.
                        sqlb = "select id from qp_crm_KuFang  where id='" + drr["DcCkId"].ToString() + "' and CHARINDEX('" + List.GetFormatStr(Convert.ToString(Session["username"])) + ",',KcUsername) > 0";
                        SqlDataReader drrb = List.GetList(sqlb);
                        if (drrb.Read())
                        {
                            if (drr["DcUser"].ToString() != "0")
                            {
                                LinkButton1.Enabled = false;
                                LinkButton1.Text = LinkButton1.Text + "(已确认)";
                            }
                            else
                            {
                                LinkButton1.Enabled = true;
                                LinkButton1.Text = LinkButton1.Text + "(等待确认)";
                            }
                        }
                        else
                        {
                            if (drr["DcUser"].ToString() != "0")
                            {
                                LinkButton1.Enabled = false;
                                LinkButton1.Text = LinkButton1.Text + "(已确认)";
                            }
                            else
                            {
                                LinkButton1.Enabled = false;
                                LinkButton1.Text = LinkButton1.Text + "(等待确认)";
                            }
                        }
                        drrb.Close();

                        // Execution is offered only when both DrUser and DcUser hold something
                        // other than "0", meaning both keepers have confirmed.
                        if (drr["DrUser"].ToString() != "0" && drr["DcUser"].ToString() != "0")
                        {
                            LinkButton3.Enabled = true;
                        }
                        else
                        {
                            LinkButton3.Enabled = false;
                            LinkButton3.Text = LinkButton3.Text + "(等待库管确认)";
                        }
                    }

                    if (drr != null)
                    {
                        drr.Close();
                    }
                }
            }
        }

        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            // Records the current user and real name as the outgoing-side confirmer. Reloading the
            // page with the same id rebuilds the button states from the new values.
            string str = "Update qp_crm_DiaoBo  Set  DcUser='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "',DcName='" + List.GetFormatStr(Convert.ToString(Session["realname"])) + "'  where id='" + int.Parse(Request.QueryString["id"]) + "'";
            List.ExeSql(str);

            Response.Write("<script language=javascript>alert('调出库管确认成功！');window.location.href='DiaoBo_zhixing.aspx?id=" + List.GetFormatStr(Request.QueryString["id"]) + "'</script>");
        }

        protected void LinkButton2_Click(object sender, EventArgs e)
        {
            // Records the current user as the incoming-side confirmer, then reloads so LinkButton2
            // shows as confirmed and LinkButton3 can be enabled.
            string str = "Update qp_crm_DiaoBo  Set  DrUser='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "',DrName='" + List.GetFormatStr(Convert.ToString(Session["realname"])) + "'  where id='" + int.Parse(Request.QueryString["id"]) + "'";
            List.ExeSql(str);

            Response.Write("<script language=javascript>alert('调入库管确认成功！');window.location.href='DiaoBo_zhixing.aspx?id=" + List.GetFormatStr(Request.QueryString["id"]) + "'</script>");
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            Response.Redirect("DiaoBo.aspx");
        }

        protected void LinkButton3_Click(object sender, EventArgs e)
        {
            // Stops a second execution of a transfer already in status 2, so stock is not moved
            // twice.
            if (List.GetCount("select count(id) from qp_crm_DiaoBo where id=@id and Zhuangtai=2", "@id", int.Parse(Request.QueryString["id"])) > 0)
            {
                Response.Write("<script language=javascript>alert('该调拨已执行！');window.location.href='DiaoBo.aspx'</script>");
                return;
            }
            // CpId and Shuliang are the labels filled on the first load, and they keep their
            // values across the postback.
            string sql = "select Shuliang from qp_crm_KuFangLB where CkId='" + this.ViewState["DcCkId"] + "' and CpId='" + List.GetFormatStr(CpId.Text) + "'";
            SqlDataReader dr = List.GetList(sql);
            if (dr != null && dr.Read())
            {
                // The source stock must cover the transfer. For example, 8 in stock against 10 to
                // move shows the alert and changes nothing. 15 against 10 goes ahead.
                if (decimal.Parse(dr["Shuliang"].ToString()) < decimal.Parse(Shuliang.Text))
                {
                    Response.Write("<script language=javascript>alert('产品：["+HttpUtility.JavaScriptStringEncode(CpName.Text)+"]在仓库：["+HttpUtility.JavaScriptStringEncode(DcCkId.Text)+"]剩余库存量为：["+HttpUtility.JavaScriptStringEncode(dr["Shuliang"].ToString())+"]小于调出量：["+HttpUtility.JavaScriptStringEncode(Shuliang.Text)+"]不能进行调拨！');</script>");
                }
                else
                {
                    //更新订单项
                    string str = "Update qp_crm_DiaoBo  Set  Zhuangtai='2' where id='" + int.Parse(Request.QueryString["id"]) + "'";
                    // The status is set to 2 before the stock moves, so a repeat click after this
                    // point hits the check above.
                    List.ExeSql(str);

                    //调出仓库更新
                    string stra;
                    // Lowers the source stock by the transfer quantity, so 15 becomes 5 in the
                    // example above. A log entry of type 10 is written with the quantity as
                    // outgoing.
                    stra = "Update qp_crm_KuFangLB  Set Shuliang=Shuliang-" + Shuliang.Text + "  where CkId='" + this.ViewState["DcCkId"] + "' and CpId='" + List.GetFormatStr(CpId.Text) + "'";
                    List.ExeSql(stra);
                    List.Insertlsz("10", this.ViewState["DcCkId"].ToString(), CpId.Text, "0", Shuliang.Text, "/KCGL/DiaoBo/DiaoBo_lsz.aspx", Request.QueryString["id"].ToString());

                    //调入仓库更新
                    string strb,strc;
                    strb = "select Shuliang from qp_crm_KuFangLB where CkId='" + this.ViewState["DrCkId"] + "' and CpId='" + List.GetFormatStr(CpId.Text) + "'";
                    SqlDataReader drb = List.GetList(strb);
                    // The destination may not have a row for this product yet. In that case a new
                    // row is inserted with the transfer quantity instead of updated.
                    if (drb.Read())
                    {
                        strc = "Update qp_crm_KuFangLB  Set Shuliang=Shuliang+" + Shuliang.Text + "  where CkId='" + this.ViewState["DrCkId"] + "' and CpId='" + List.GetFormatStr(CpId.Text) + "'";
                        List.ExeSql(strc);
                    }
                    else
                    {
                        strc = "insert into qp_crm_KuFangLB (CpId,Shuliang,CkId) values ('" + List.GetFormatStr(CpId.Text) + "','" + Shuliang.Text + "','" + this.ViewState["DrCkId"] + "')";
                        List.ExeSql(strc); 
                    }
                    drb.Close();
                    // Logs the incoming side as type 9 with the quantity in the incoming position,
                    // mirroring the source entry above.
                    List.Insertlsz("9", this.ViewState["DrCkId"].ToString(), CpId.Text, Shuliang.Text, "0", "/KCGL/DiaoBo/DiaoBo_lsz.aspx", Request.QueryString["id"].ToString());

                    Response.Write("<script language=javascript>alert('执行调拨成功！');window.location.href='DiaoBo.aspx'</script>");
                }
            }
            else
            {
                // A product with no stock row in the source warehouse cannot be transferred, and
                // nothing is changed.
                Response.Write("<script language=javascript>alert('调出仓库中未找到该产品！');</script>");
            }

            if (dr != null)
            {
                dr.Close();
            }
        }

        protected void LinkButton4_Click(object sender, EventArgs e)
        {
            //更新订单项
            string str = "Update qp_crm_DiaoBo  Set  Zhuangtai='5' where id='" + int.Parse(Request.QueryString["id"]) + "'";
            // Sets status 5 without touching stock. This runs only after the client-side sc check
            // has allowed the postback.
            List.ExeSql(str);

            Response.Write("<script language=javascript>alert('放弃调拨成功！');window.location.href='DiaoBo.aspx'</script>");
        }
    }
}
