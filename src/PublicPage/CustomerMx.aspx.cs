/*
 * Shows one customer's details and related records, restricted to a logged-in session and to
 * customers the user may see. On the first request Page_Load sets onclick scripts and permission
 * visibility on the add links, loads the customer row into labels and lists its attachments. On
 * every request DataBindToGridview recomputes contract totals and rebinds six grids from tables
 * keyed by KhId. OwnerSql supplies the ownership filter that both the detail query and
 * CustomerAllowed use, and CustomerAllowed guards the grid binding and deletion. The RowDataBound
 * handlers add hover scripts and a per-row view link, and the contract grid also sums payments for
 * each row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using FredCK.FCKeditorV2;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web;

namespace mivetia.PublicPage
{
    public partial class CustomerMx : System.Web.UI.Page
    {
        #region 全局变量
        /// <summary>
        /// Shared helper used for every query, code lookup, permission check and log entry on this
        /// page.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        #endregion
        #region 页面加载事件
        protected void Page_Load(object sender, EventArgs e)
        {
            // With no username in the session, the script alerts and sends the parent window to
            // the login frame, and Response.End stops all further processing of the request.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                // The detail labels are filled only on the first request; on postbacks they keep
                // their values through view state, while the grids below are rebound every time.
                if (!this.Page.IsPostBack)
                {
                    // Encodes the id as a double-quoted JavaScript string, so id 12 becomes "12"
                    // and the handler reads AddLxr("12"); a missing id becomes an empty quoted
                    // string.
                    string jsId = HttpUtility.JavaScriptStringEncode(Request.QueryString["id"], true);
                    AddLxr.Attributes["onclick"] = "javascript:return AddLxr(" + jsId + ");";
                    // Each add link is passed to QuanXianVis with its own code and the session's
                    // perstr value; Session["perstr"] must be set or ToString throws.
                    List.QuanXianVis(AddLxr,"aaaa4b",Session["perstr"].ToString());

                    AddDbsy.Attributes["onclick"] = "javascript:return AddDbsy(" + jsId + ");";
                    List.QuanXianVis(AddDbsy, "bbbb1b", Session["perstr"].ToString());


                    AddJwjl.Attributes["onclick"] = "javascript:return AddJwjl(" + jsId + ");";
                    List.QuanXianVis(AddJwjl, "bbbb2b", Session["perstr"].ToString());


                    AddHtxx.Attributes["onclick"] = "javascript:return AddHtxx(" + jsId + ");";
                    List.QuanXianVis(AddHtxx, "cccc1b", Session["perstr"].ToString());


                    AddKhgh.Attributes["onclick"] = "javascript:return AddKhgh(" + jsId + ");";
                    List.QuanXianVis(AddKhgh, "aaaa5b", Session["perstr"].ToString());



                    AddJsb.Attributes["onclick"] = "javascript:return AddJsb(" + jsId + ");";
                    // A returned false from zx() cancels the button's submit, so DelData_Click
                    // runs only when zx() allows it.
                    DelData.Attributes.Add("onclick", "javascript:return zx();");

                    // For non-administrators this adds a Realname condition, so the query finds
                    // only customers recorded under the current user.
                    string usersql = OwnerSql();

                    

                    // IfDel=0 leaves out soft-deleted rows, so a deleted or foreign customer gives
                    // no row and the else branch below runs.
                    string sql = "select * from qp_crm_Customer where id='" + List.GetFormatStr(Request.QueryString["id"]) + "' and  IfDel=0 " + usersql + "";
                    SqlDataReader dr = List.GetList(sql);

                    if (dr != null && dr.Read())
                    {
                        Number.Text = dr["Number"].ToString();
                        Name.Text = dr["Name"].ToString();
                        ZhuJiJc.Text = dr["ZhuJiJc"].ToString();
                        // Maps stored codes by text replacement, e.g. "2" becomes "中等"; XinYongDj
                        // below uses the same scheme.
                        JiaZhiPg.Text = dr["JiaZhiPg"].ToString().Replace("1", "轻微").Replace("2", "中等").Replace("3", "严重");
                        XinYongDj.Text = dr["XinYongDj"].ToString().Replace("1", "高").Replace("2", "中").Replace("3", "低");
                        ZhongLei.Text = List.TypeCode("qp_crm_DataFile", dr["ZhongLei"].ToString());
                        HangYe.Text = List.TypeCode("qp_crm_DataFile", dr["HangYe"].ToString());
                        DengJi.Text = List.TypeCode("qp_crm_DataFile", dr["DengJi"].ToString());
                        GuiMo.Text = dr["shengri"].ToString();
                        LaiYuan.Text = List.TypeCode("qp_crm_DataFile", dr["LaiYuan"].ToString());
                        JieDuan.Text = List.TypeCode("qp_crm_DataFile", dr["JieDuan"].ToString());

                        JianJie.Text = List.TbToLb(dr["JianJie"].ToString());

                        GuoJia.Text = dr["GuoJia"].ToString();
                        Dianhua.Text = dr["Dianhua"].ToString();
                        Shengfen.Text = dr["Shengfen"].ToString();
                        Chuanzheng.Text = dr["Chuanzheng"].ToString();
                        Chengshi.Text = dr["Chengshi"].ToString();
                        Wangzhi.Text = dr["Wangzhi"].ToString();
                        Dizhi.Text = dr["Dizhi"].ToString();
                        Remark.Text = List.TbToLb(dr["Remark"].ToString());
                        if (dr["Sharing"].ToString() == "1")
                        {
                            // Set only when Sharing is "1"; otherwise ViewState["Sharing"] stays
                            // unset.
                            ViewState["Sharing"] = "display: none";
                        }

                        // Any sex value other than "1" or "0" leaves the label's markup text.
                        if (dr["sex"].ToString().Equals("1"))
                        {
                            sex.Text = "男";
                        }
                        else if (dr["sex"].ToString().Equals("0"))
                        {
                            sex.Text = "女";
                        }
                        else
                        {
                        }

                        ysname.Text = dr["Realname"].ToString();
                        Nianling.Text = dr["shengrishu"].ToString();
                        Zairudate.Text = dr["SetTimes"].ToString();
                        Zixundate.Text = dr["zixunri"].ToString();


                        // int.Parse throws if Zhuangtai is empty or not numeric; values 1 to 4
                        // choose the status text, and only 2 and 3 also show a date column.
                        int zhuangtai = int.Parse(dr["Zhuangtai"].ToString());
                        if (zhuangtai == 1)
                        {
                            Goumaici.Text = "未服";
                            Goussdate.Text = "";
                        }
                        else if (zhuangtai == 4)
                        {
                            Goumaici.Text = "服药";
                            Goussdate.Text = "";
                        }
                        else if (zhuangtai == 2)
                        {
                            Goumaici.Text = "停服";
                            Goussdate.Text = dr["tingfudate"].ToString();
                        }
                        else if (zhuangtai == 3)
                        {
                            Goumaici.Text = "怀孕";
                            Goussdate.Text = dr["huaiyundate"].ToString();
                        }
                        else
                        { Goumaici.Text = ""; Goussdate.Text = ""; }

                        // A database NULL is DBNull, not null, and turns into "", so the
                        // empty-string test is what skips missing values; values other than 0 or 1
                        // leave Cfzhen unchanged.
                        if (dr["cfzhen"] != null && !"".Equals(dr["cfzhen"].ToString()))
                        {
                            if (int.Parse(dr["cfzhen"].ToString()) == 0)
                            {
                                Cfzhen.Text = "初 诊";
                            }
                            else if (int.Parse(dr["cfzhen"].ToString()) == 1)
                            {
                                Cfzhen.Text = "复 诊";
                            }
                        }


                    }
                    else
                    {
                        // On this path the return exits Page_Load, so the attachment list and the
                        // grid binding below are skipped.
                        Response.Write("<script language=javascript>alert('相关数据有问题或者使用者无权限！');window.close();</script>");

                        return;
                    }
                    if (dr != null)
                    {
                        if (dr != null) 
                        {
                            dr.Close();
                        }
                    }


                    // Uses the Number value just loaded from the customer row, so it must come
                    // after the labels are filled.
                    List.GetFile(Number.Text,fujian);
                }
                //读取联系人
               DataBindToGridview();

            }


        }
        /// <summary>
        /// 为Gridview绑定数据
        /// </summary>
        public void DataBindToGridview()
        { 
             // Checked again here because this method runs on postbacks too, where the
             // first-request query above does not run.
             if (!CustomerAllowed())
             {
                 return;
             }
             // Totals the non-deleted contracts of this customer, also requiring the customer's
             // Username to match the session username. SUM over no rows still gives one row of
             // NULLs, which read as "", so each label falls back to zero.
             string sqlTuiJian = "select sum(A.jine) as AllShuliang ,sum(A.Hetonghao) as Allshul ,sum(A.Zbnummber) as Allzengp  from  [qp_crm_HeTong] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.id='" + List.GetFormatStr(Request.QueryString["id"]) + "' and  C.IfDel=0 and C.Username='" + List.GetFormatStr(Session["username"].ToString()) + "' and A.IfDel=0";
             SqlDataReader drTuiJian = List.GetList(sqlTuiJian);
            if (drTuiJian.Read())
            {
                try
                {
                    if (drTuiJian["AllShuliang"].ToString() == "")
                    {
                        Htje.Text = "0.00";
                    }
                    else
                    {
                        // The {0:N} format adds group separators and two decimals, e.g. 1750.5
                        // becomes "1,750.50" under a culture that uses commas and points.
                        Htje.Text = string.Format("{0:N}", drTuiJian["AllShuliang"]);
                    }
                    if (!drTuiJian["Allshul"].ToString().Equals(""))
                    {
                        Ljshuliang.Text = drTuiJian["Allshul"].ToString();
                    }
                    else
                    {
                        Ljshuliang.Text = "0";
                    }

                    if (!drTuiJian["Allzengp"].ToString().Equals(""))
                    {
                        Ljzengp.Text = drTuiJian["Allzengp"].ToString();
                    }
                    else
                    {
                        Ljzengp.Text = "0";
                    }
                }
                catch { Htje.Text = "0.00"; Ljshuliang.Text = "0"; Ljzengp.Text = "0"; }
            }
            else
            { Htje.Text = "0.00"; Ljshuliang.Text = "0"; Ljzengp.Text = "0"; }

            if (drTuiJian != null)
            {
                drTuiJian.Close();
            }
            
             // Contacts are ordered by Leixing descending and carry no ownership filter beyond
             // CustomerAllowed above.
             string Str =  "select A.ID,A.XingMing,A.Dianhu,A.YidongDH,A.Youjian,A.Leixing,A.Username as AUsername,A.Realname as ARealname,A.Yewu as Guanxi from [qp_crm_CustomerLxr] as [A] where KhId='" + List.GetFormatStr(Request.QueryString["id"]) + "' order by Leixing desc";
             GridView1.DataSource = List.GetGrid_Pages_not(Str);
             GridView1.DataBind();


             // The inner join drops tasks whose Leixing has no matching qp_crm_DataFile row;
             // newest ids come first.
             string Strdbsy = "select A.id,A.Zhuti,A.Lxr,A.Shijian,A.Zhuangtai,A.Username as AUsername,A.Realname as ARealname,A.Leixing,B.Name as LeixingName from [qp_crm_RenWu] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Leixing] = [B].id   where A.KhId='" + List.GetFormatStr(Request.QueryString["id"]) + "' order by A.id desc";
             GridView4.DataSource = List.GetGrid_Pages_not(Strdbsy);
             GridView4.DataBind();


             string strJwjl = "select A.ID,A.Zhuti,A.Lxr,A.Shijian,A.CyName,A.Username as AUsername,A.Realname as ARealname from [qp_crm_JiaoWang] as [A] where KhId='" + List.GetFormatStr(Request.QueryString["id"]) + "' order by id desc";
             GridView5.DataSource = List.GetGrid_Pages_not(strJwjl);
             GridView5.DataBind();


             // Contracts without a matching Fenlei category or Didian warehouse are left out by
             // the two inner joins.
             string strHt = "select A.id,A.Zhuti,A.Username as AUsername,A.Realname as ARealname,A.KhId,A.Fenlei,A.Zhuangtai,A.KaishiRi,A.JieshuRi,A.Jine,A.HtDd,B.Name as FenleiName ,A.Hetonghao,A.Zbnummber,C.Name as Didian from [qp_crm_HeTong] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id inner join [qp_crm_KuFang] as [C] on [A].[Didian] = [C].id  where KhId='" + List.GetFormatStr(Request.QueryString["id"]) + "' order by A.id desc";
             GridView8.DataSource = List.GetGrid_Pages_not(strHt);
             GridView8.DataBind();

             string strGuanHuai = "select A.id,A.KhId,A.Username as AUsername,A.Realname as ARealname,A.Lxr,A.Zhuti,A.Shijian,A.Zhixingren,A.Realname from [qp_crm_GuanHuai] as [A]   where KhId='" + List.GetFormatStr(Request.QueryString["id"]) + "' order by A.id desc";
             GridView11.DataSource = List.GetGrid_Pages_not(strGuanHuai);
             GridView11.DataBind();


             // A.* is followed by renamed Username and Realname columns so the grid can bind to
             // AUsername and ARealname.
             string strJsb = "select A.*,A.Username as AUsername,A.Realname as ARealname from [qp_crm_Jishiben] as [A]  where KhId='" + List.GetFormatStr(Request.QueryString["id"]) + "' order by A.id desc";
             GridView12.DataSource = List.GetGrid_Pages_not(strJsb);
             GridView12.DataBind();
        }

        //管理员看全部客户，其他人只看自己的
        private string OwnerSql()
        {
            if (Session["Realname"].ToString().Equals("管理员"))
            {
                return "";
            }
            // Starts with "and" and ends with a space, so callers append it directly after a WHERE
            // condition; a missing Session["Realname"] makes ToString throw.
            return "and Realname='" + List.GetFormatStr(Session["Realname"].ToString()) + "' ";
        }

        /// <summary>
        /// True only when the customer exists, is not soft-deleted and passes OwnerSql, the same
        /// filter as the detail query in Page_Load.
        /// </summary>
        private bool CustomerAllowed()
        {
            return List.GetCount("select count(id) from qp_crm_Customer where id='" + List.GetFormatStr(Request.QueryString["id"]) + "' and  IfDel=0 " + OwnerSql()) > 0;
        }
        #endregion

        #region 鼠标移动到行时的事件
        protected void GridView1_RowDataBound(object sender,GridViewRowEventArgs e)
        {
            DataControlRowType rowtype = e.Row.RowType;

            // Hover scripts go on data rows only; header, footer and empty-data rows get none.
            if (e.Row.RowType != DataControlRowType.EmptyDataRow && e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
            if (e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)
            {
                LinkButton ChaKan = (LinkButton)e.Row.FindControl("ChaKan");
                // Passes the row's CommandArgument unquoted into ShowLxr; the row template must
                // contain a LinkButton named ChaKan or the cast value is null and the call throws.
                ChaKan.Attributes.Add("onclick", "javascript:ShowLxr(" + ChaKan.CommandArgument + ")");
            }
        }

        protected void GridView4_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType rowtype = e.Row.RowType;

            if (e.Row.RowType != DataControlRowType.EmptyDataRow && e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
            if (e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)
            {
                LinkButton ChaKan = (LinkButton)e.Row.FindControl("ChaKan");
                // Same pattern as GridView1, opening the row with ShowDbsy.
                ChaKan.Attributes.Add("onclick", "javascript:ShowDbsy(" + ChaKan.CommandArgument + ")");
            }
        }

        protected void GridView5_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType rowtype = e.Row.RowType;

            if (e.Row.RowType != DataControlRowType.EmptyDataRow && e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
            if (e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)
            {
                LinkButton ChaKan = (LinkButton)e.Row.FindControl("ChaKan");
                // Same pattern, opening the row with ShowJwjl.
                ChaKan.Attributes.Add("onclick", "javascript:ShowJwjl(" + ChaKan.CommandArgument + ")");
            }
        }

        protected void GridView8_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType rowtype = e.Row.RowType;

            if (e.Row.RowType != DataControlRowType.EmptyDataRow && e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
            if (e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)
            { 
                LinkButton ChaKan = (LinkButton)e.Row.FindControl("ChaKan");
                ChaKan.Attributes.Add("onclick", "javascript:ShowHtxx(" + ChaKan.CommandArgument + ")");
                Label Lid = (Label)e.Row.FindControl("Lid");
                Label Label2 = (Label)e.Row.FindControl("Label2");

                // Runs one query per contract row, summing payment records whose HtDd equals the
                // Lid label text; a contract with no payments reads NULL, shown as "0".
                string drSqlCount = "select sum(Jine) as AllShuliang from [qp_crm_HuiKuanJL]  where HtDd='" + List.GetFormatStr(Lid.Text) + "'";
                SqlDataReader drData = List.GetList(drSqlCount);
                if (drData != null && drData.Read())
                { 
                    if(drData["AllShuliang"].ToString()=="")
                    {
                        Label2.Text = "0";
                    }
                    else
                    {
                        Label2.Text = drData["AllShuliang"].ToString();
                    }
                    
                }
                else
                {
                    Label2.Text = "0";
                }

                if (drData != null)
                {
                    drData.Close();
                }
            }
        }

        protected void GridView11_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType rowtype = e.Row.RowType;
            if (e.Row.RowType != DataControlRowType.EmptyDataRow && e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
            if (e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)
            {
                LinkButton ChaKan = (LinkButton)e.Row.FindControl("ChaKan");
                // Same pattern, opening the row with ShowKhgh.
                ChaKan.Attributes.Add("onclick", "javascript:ShowKhgh(" + ChaKan.CommandArgument + ")");

            }
        }

        protected void GridView12_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType rowtype = e.Row.RowType;

            if (e.Row.RowType != DataControlRowType.EmptyDataRow && e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
            if (e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)
            {
                LinkButton ChaKan = (LinkButton)e.Row.FindControl("ChaKan");
                // Same pattern, opening the row with ShowJsb.
                ChaKan.Attributes.Add("onclick", "javascript:ShowJsb(" + ChaKan.CommandArgument + ")");
            }
        }
        #endregion

        #region 按鈕事件
        protected void UpdateData_Click(object sender, EventArgs e)
        {
            // Sends the same id on to the edit page; no ownership check runs here.
            Response.Redirect("Customer_mxupdate.aspx?id=" + List.GetFormatStr(Request.QueryString["id"]) + "");
        }

        protected void DelData_Click(object sender, EventArgs e)
        {
            // Page_Load and DataBindToGridview have already run before this click handler, so the
            // grids were bound before the delete.
            if (!CustomerAllowed())
            {
                return;
            }
            // Removes the row outright rather than setting IfDel, so it no longer appears in any
            // IfDel=0 query.
            string strIns = "  Delete from qp_crm_Customer  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";

            List.ExeSql(strIns);
            // Name.Text holds the name loaded on the first request and carried through view state
            // into this postback.
            List.InsertLog("删除我的客户[" + Name.Text + "]", "我的客户");
            Response.Write("<script language=javascript>alert('删除成功！');window.opener.location.reload();window.close();</script>");
            return;
        }

        /// <summary>
        /// Does nothing on the server; the link works through the AddDbsy client script set in
        /// Page_Load.
        /// </summary>
        protected void AddDbsy_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Does nothing on the server; the link works through the AddHtxx client script set in
        /// Page_Load.
        /// </summary>
        protected void AddHtxx_Click(object sender, EventArgs e)
        {
            
        }
        #endregion
    }
}
