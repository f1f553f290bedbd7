/*
 * Shows one contract, chosen by the query-string id, together with six grids of rows linked to it
 * through HtDd. The contract is shown only when its customer belongs to the session user or is
 * shared with them. Page_Load first checks the session. On the first load it then wires the
 * client-side add buttons, applies the permission codes, fills the labels from the OwnContractSql
 * query and loads the attachments. The grids are rebound on every request, and each grid's
 * RowDataBound handler adds per-row scripts. DelData_Click runs the same ownership query as a
 * count before it deletes the row and logs the deletion.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using System.Web;
using System.Web.Security;  
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace mivetia.PublicPage
{
    public partial class HeTong_show : System.Web.UI.Page
    {
        /// <summary>
        /// Shared database helper; every query, permission check, lookup and log call on this page
        /// goes through it.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            // Without a username in session, the parent window is sent to the main page and the
            // response ends, so nothing below runs.
            if (Session["username"] == null) { Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>"); Response.End(); return; }

            if (!this.Page.IsPostBack)
            {
                // With addDoubleQuotes set to true the id comes back as a quoted JS string
                // literal, so id 42 gives AddJFJH("42"). A missing id gives "" rather than null.
                string jsId = HttpUtility.JavaScriptStringEncode(Request.QueryString["id"], true);
                AddJFJH.Attributes["onclick"] = "javascript:return AddJFJH(" + jsId + ");";
                AddJFJL.Attributes["onclick"] = "javascript:return AddJFJL(" + jsId + ");";
                AddHKJH.Attributes["onclick"] = "javascript:return AddHKJH(" + jsId + ");";
                AddHKJL.Attributes["onclick"] = "javascript:return AddHKJL(" + jsId + ");";
                AddKPJL.Attributes["onclick"] = "javascript:return AddKPJL(" + jsId + ");";
                AddCKJL.Attributes["onclick"] = "javascript:return AddCKJL(" + jsId + ");";

                // Each button is paired with its own permission code and the session's perstr
                // string. Only username is checked above, so perstr is expected to be in session
                // as well.
                List.QuanXianVis(UpdateData,     "cccc1d", Session["perstr"].ToString());             
                List.QuanXianVis(DelData, "cccc1e", Session["perstr"].ToString());             
                List.QuanXianVis(AddJFJH, "cccc2b", Session["perstr"].ToString());             
                List.QuanXianVis(AddJFJL, "cccc3b", Session["perstr"].ToString());             
                List.QuanXianVis(AddHKJH, "cccc4b", Session["perstr"].ToString());             
                List.QuanXianVis(AddHKJL, "cccc5b", Session["perstr"].ToString());             
                List.QuanXianVis(AddKPJL, "cccc6b", Session["perstr"].ToString());             
                List.QuanXianVis(AddCKJL, "cccc7b", Session["perstr"].ToString()); 
            

                // The ownership filter is reused here with full columns. The alias Didians is what
                // the Didian label reads below.
                string strSql = OwnContractSql("A.*,D.Name as Didians");
                
                SqlDataReader dr = List.GetList(strSql);
                // Read() is true only when a row passes the id, IfDel and ownership conditions.
                // Any other user gets the not-found branch.
                if (dr != null && dr.Read())
                {
                    Number.Text = dr["Number"].ToString();
                    KhId.Text = dr["KhId"].ToString();
                    // Only the raw id goes into KhId; the customer's display text comes from
                    // TypeCode with the customer table name.
                    KhName.Text = List.TypeCode("qp_crm_Customer",dr["KhId"].ToString());
                    Zhuti.Text = dr["Zhuti"].ToString();
                    Hetonghao.Text = dr["Hetonghao"].ToString();
                    Fangshi.Text = List.TypeCode("qp_crm_DataFile", dr["Fangshi"].ToString());
                    Jine.Text = dr["Jine"].ToString();
                    Fenlei.Text = List.TypeCode("qp_crm_DataFile", dr["Fenlei"].ToString());
                    // The chained replaces turn the status digit into text: "1" becomes 执行中, "2"
                    // becomes 结束 and "3" becomes 意外终止.
                    Zhuangtai.Text =  dr["Zhuangtai"].ToString().Replace("1","执行中").Replace("2", "结束").Replace("3", "意外终止"); 
                    // DateTime.Parse throws on an empty string, which is what a NULL column gives
                    // through ToString(). These date columns therefore need values.
                    KaishiRi.Text = DateTime.Parse(dr["KaishiRi"].ToString()).ToShortDateString();
                    JieshuRi.Text = DateTime.Parse(dr["JieshuRi"].ToString()).ToShortDateString();
                    QyShijian.Text = DateTime.Parse(dr["QyShijian"].ToString()).ToShortDateString();
                    Didian.Text = dr["Didians"].ToString();
                    Beizhu.Text = List.TbToLb(dr["Beizhu"].ToString());
                    Zengpin.Text = dr["Zbnummber"].ToString();
                    Realname.Text = dr["Realname"].ToString();
                    NowTimes.Text = DateTime.Parse(dr["NowTimes"].ToString()).ToShortDateString();


                }
                else
                {
                    // The reader is closed before the early return, because the close further down
                    // is skipped on this path.
                    if (dr != null) dr.Close();
                    Response.Write("<script language=javascript>alert('未找到相关数据！');window.close()</script>");
                    // The response is not ended, so the page still renders after the script.
                    // Returning here skips the attachment load and the grid binding.
                    return;
                }
                if (dr != null)
                {
                    dr.Close();
                }
                // The attachments are found by the contract number, so this has to run after
                // Number.Text has been filled from the reader.
                List.GetFile(Number.Text,fujian);
                DelData.Attributes.Add("onclick", "javascript:return zx();");
            }
            // This runs on first load and on every postback, so the grids and their RowDataBound
            // scripts are rebuilt before any click handler runs.
            DataBindToGridview("order by A.id desc");
        }
        /// <summary>
        /// Binds the six related grids. Each query filters on HtDd equal to the page id and then
        /// appends Sqlsort, so Sqlsort has to be a complete trailing clause such as "order by A.id
        /// desc". In every query the table is aliased A, which the sort text relies on.
        /// </summary>
        public void DataBindToGridview(string Sqlsort)
        {
            string strSql;
            // Because of the inner join, order-detail rows whose CpId has no matching product are
            // left out. Here the HtDd condition sits in the ON clause, which gives the same result
            // as WHERE for an inner join.
            strSql = "select A.*,B.Mingcheng as CpName from [qp_crm_DingDanMx] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id and A.HtDd='" + List.GetFormatStr(Request.QueryString["id"]) + "' " + Sqlsort + "";
            GridView1.DataSource = List.GetGrid_Pages_not(strSql);
            GridView1.DataBind();


            strSql = "select A.*,B.Mingcheng as CpName from [qp_crm_HeTongJF] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id  and A.HtDd='" + List.GetFormatStr(Request.QueryString["id"]) + "' " + Sqlsort + "";
            GridView2.DataSource = List.GetGrid_Pages_not(strSql);
            GridView2.DataBind();


            strSql = "select A.* from [qp_crm_HuiKuanJH] as [A] where  A.HtDd='" + List.GetFormatStr(Request.QueryString["id"]) + "' " + Sqlsort + "";
            GridView3.DataSource = List.GetGrid_Pages_not(strSql);
            GridView3.DataBind();


            strSql = "select A.* from [qp_crm_HuiKuanJL] as [A]  where  A.HtDd='" + List.GetFormatStr(Request.QueryString["id"]) + "'  " + Sqlsort + "";
            GridView4.DataSource = List.GetGrid_Pages_not(strSql);
            GridView4.DataBind();


            // Invoice rows are joined to qp_crm_DataFile to get the type name, so an invoice whose
            // Leixing has no entry there does not appear.
            strSql = "select A.*,B.Name as LeixingName from [qp_crm_KaiPiao] as [A]  inner join [qp_crm_DataFile] as [B] on [A].[Leixing] = [B].id  where  A.HtDd='" + List.GetFormatStr(Request.QueryString["id"]) + "'  " + Sqlsort + "";
            GridView5.DataSource = List.GetGrid_Pages_not(strSql);
            GridView5.DataBind();


            // The outbound rows take CkName from the warehouse table joined on CkId.
            strSql = "select A.*,B.Name as CkName from [qp_crm_ChuKu] as [A] inner join [qp_crm_KuFang] as [B] on [A].[CkId] = [B].id  where A.HtDd='" + List.GetFormatStr(Request.QueryString["id"]) + "' " + Sqlsort + "";
            GridView6.DataSource = List.GetGrid_Pages_not(strSql);
            GridView6.DataBind();

        }
        protected void UpdateData_Click(object sender, EventArgs e)
        {            
            // Editing happens on a separate page; only the current id is carried over.
            Response.Redirect("HeTong_update.aspx?id=" + List.GetFormatStr(Request.QueryString["id"]) + "");
        }

        //本人的或共享给本人的这份合同
        private string OwnContractSql(string columns)
        {
            string username = List.GetFormatStr(Session["username"].ToString());
            // The list columns are wrapped in commas on both sides so that only whole entries
            // match. For user "li" and SharingUserZd "wang,li", ',li,' is found in ',wang,li,'.
            // For "lin" it is not found. Access through either sharing list also needs Sharing=2,
            // while the owner check needs nothing more.
            return "select " + columns + " from [qp_crm_HeTong] as [A]  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id inner join [qp_crm_KuFang] as [D] on [A].[Didian] = [D].id  where A.IfDel=0  and  A.id='" + List.GetFormatStr(Request.QueryString["id"]) + "' and (C.Username='" + username + "' or ((CHARINDEX(',"+username+",',','+C.SharingUserZd+',')   >   0  and Sharing=2)) or (CHARINDEX(',"+username+",',','+C.SharingUserKx+',')   >   0  and Sharing=2))";
        }

        protected void DelData_Click(object sender, EventArgs e)
        {
            // The ownership query is run again as a count, so a postback from a user who cannot
            // see the contract deletes nothing.
            if (List.GetCount(OwnContractSql("count(A.id)")) == 0)
            {
                Response.Write("<script language=javascript>alert('未找到相关数据！');window.close()</script>");
                return;
            }
            // The delete is keyed on id alone; the count check above is what limits it to a
            // permitted contract.
            string strSql = "  Delete from qp_crm_HeTong  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";           
            List.ExeSql(strSql);
            // Zhuti.Text was set on the first load and is carried to this postback in view state,
            // so the log names the contract.
            List.InsertLog("删除合同/订单[" + Zhuti.Text + "]", "合同/订单");
            Response.Write("<script language=javascript>alert('删除成功！');window.close();</script>");

        }
        /// <summary>
        /// Order-detail grid: each data row gets a view link and a delivery link, and each link
        /// calls its own client function.
        /// </summary>
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType rowType = e.Row.RowType;

            //---------------当鼠标停留时更改背景色
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
            if (e.Row.RowType == DataControlRowType.DataRow) //判断是否是数据行
            {
                //---------------查看
                LinkButton ChaKan = (LinkButton)e.Row.FindControl("ChaKan");
                // CommandArgument is placed into the call without quotes, so the client function
                // receives it as a bare JS literal.
                ChaKan.Attributes.Add("onclick", "javascript:ShowJFJH(" + ChaKan.CommandArgument + ")");
                //--------------交付
                LinkButton JiaoFu = (LinkButton)e.Row.FindControl("JiaoFu");
                JiaoFu.Attributes.Add("onclick", "javascript:JFJH_jl(" + JiaoFu.CommandArgument + ")");

                Label JfJL = (Label)e.Row.FindControl("JfJL");
                // The delivery link is shown only when the row's JfJL label is exactly "1". Empty
                // or any other text hides it.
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
        /// Delivery-record grid: rows get only a view link and no action depends on row data.
        /// </summary>
        protected void GridView2_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType rowType = e.Row.RowType;

            //---------------当鼠标停留时更改背景色
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
            if (e.Row.RowType == DataControlRowType.DataRow) //判断是否是数据行
            {
                //---------------查看
                LinkButton ChaKan = (LinkButton)e.Row.FindControl("ChaKan");
                ChaKan.Attributes.Add("onclick", "javascript:ShowJFJL(" + ChaKan.CommandArgument + ")");
            }
        }
        /// <summary>
        /// Payment-plan grid: the payment link follows the same JfJL == "1" rule as the delivery
        /// link in the first grid.
        /// </summary>
        protected void GridView3_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType rowType = e.Row.RowType;

            //---------------当鼠标停留时更改背景色
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
            if (e.Row.RowType == DataControlRowType.DataRow) //判断是否是数据行
            {
                //---------------查看
                LinkButton ChaKan = (LinkButton)e.Row.FindControl("ChaKan");
                ChaKan.Attributes.Add("onclick", "javascript:ShowHKJH(" + ChaKan.CommandArgument + ")");
                //--------------回款
                LinkButton Huikuan = (LinkButton)e.Row.FindControl("Huikuan");
                Huikuan.Attributes.Add("onclick", "javascript:HKJH_hk(" + Huikuan.CommandArgument + ")");
                Label JfJL = (Label)e.Row.FindControl("JfJL");
                if (JfJL.Text == "1")
                {
                    Huikuan.Visible = true;
                }
                else
                {
                    Huikuan.Visible = false;
                }
            }
        }
        /// <summary>
        /// Payment-record grid: the second link calls HKJL_CP and is shown only when JfJL is "1".
        /// </summary>
        protected void GridView4_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType rowType = e.Row.RowType;

            //---------------当鼠标停留时更改背景色
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
            if (e.Row.RowType == DataControlRowType.DataRow) //判断是否是数据行
            {
                //---------------查看
                LinkButton ChaKan = (LinkButton)e.Row.FindControl("ChaKan");
                ChaKan.Attributes.Add("onclick", "javascript:ShowHKJL(" + ChaKan.CommandArgument + ")");
                //--------------交付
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
        /// Invoice grid: the second link calls KPJL_HK, with the same JfJL visibility rule.
        /// </summary>
        protected void GridView5_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType rowType = e.Row.RowType;

            //---------------当鼠标停留时更改背景色
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
            if (e.Row.RowType == DataControlRowType.DataRow) //判断是否是数据行
            {
                //---------------查看
                LinkButton ChaKan = (LinkButton)e.Row.FindControl("ChaKan");
                ChaKan.Attributes.Add("onclick", "javascript:ShowKPJL(" + ChaKan.CommandArgument + ")");
                //--------------交付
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
        /// Outbound grid: like the delivery-record grid, rows get only a view link.
        /// </summary>
        protected void GridView6_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType rowType = e.Row.RowType;

            //---------------当鼠标停留时更改背景色
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
            if (e.Row.RowType == DataControlRowType.DataRow) //判断是否是数据行
            {
                //---------------查看
                LinkButton ChaKan = (LinkButton)e.Row.FindControl("ChaKan");
                ChaKan.Attributes.Add("onclick", "javascript:ShowCKJL(" + ChaKan.CommandArgument + ")");
            }           
        }
    }
}
