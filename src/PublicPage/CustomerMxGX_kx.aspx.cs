/*
 * Shows one customer's detail page for a customer shared with the logged-in user, and lets that
 * user edit or delete the record. Page_Load checks the session first. On the first request it then
 * wires the client-side add buttons, fills the header labels from qp_crm_Customer through
 * SharedToMeSql's filter, and lists attachments. DataBindToGridview then runs on every request: it
 * fills five money totals and twelve related-record grids, all keyed by the id query-string value.
 * The RowDataBound handlers attach hover and view scripts to each grid row, and GridView8's
 * handler also runs one extra sum query per contract row.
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
using ixvetro.Public;

namespace mivetia.PublicPage
{
    public partial class CustomerMxGX_kx : System.Web.UI.Page
    {
        /// <summary>
        /// Single Db helper used by every method here for reads, writes, formatting of SQL values,
        /// lookups and logging.
        /// </summary>
        private Db List = new Db();
        /// <summary>
        /// Stops at once when the session has no username, and otherwise loads the header fields
        /// only on the first request, because the labels keep their text across postbacks through
        /// view state.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // 在此处放置用户代码以初始化页面
            if (Session["username"] == null)
            {
                // Alerts that the login has timed out and sends the parent window to the main
                // page; Response.End then ends the request, so no data is loaded or bound.
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                // Runs only on the first request; on a postback the buttons and labels keep their
                // values from view state.
                if (!Page.IsPostBack)     //如果页面不是第一次加载
                {
                    // Wraps the JavaScript-encoded id in single quotes, so each add handler gets
                    // it as a string literal; for example, id 7 becomes '7'.
                    string jsId = "'" + HttpUtility.JavaScriptStringEncode(Request.QueryString["id"]) + "'";
                    // Each add button calls its own client function with the customer id, and the
                    // button's postback is cancelled when that function returns false.
                    AddLxr.Attributes["onclick"] = "javascript:return AddLxr(" + jsId + ");";
                    AddXsfy.Attributes["onclick"] = "javascript:return AddXsfy(" + jsId + ");";
                    AddJzds.Attributes["onclick"] = "javascript:return AddJzds(" + jsId + ");";
                    AddDbsy.Attributes["onclick"] = "javascript:return AddDbsy(" + jsId + ");";
                    AddJwjl.Attributes["onclick"] = "javascript:return AddJwjl(" + jsId + ");";
                    AddXsjh.Attributes["onclick"] = "javascript:return AddXsjh(" + jsId + ");";
                    AddBjjl.Attributes["onclick"] = "javascript:return AddBjjl(" + jsId + ");";
                    AddHtxx.Attributes["onclick"] = "javascript:return AddHtxx(" + jsId + ");";
                    AddKhfw.Attributes["onclick"] = "javascript:return AddKhfw(" + jsId + ");";
                    AddKhts.Attributes["onclick"] = "javascript:return AddKhts(" + jsId + ");";
                    AddKhgh.Attributes["onclick"] = "javascript:return AddKhgh(" + jsId + ");";
                    AddJsb.Attributes["onclick"] = "javascript:return AddJsb(" + jsId + ");";
                    // The delete postback only happens when the client function zx returns true.
                    DelData.Attributes.Add("onclick", "javascript:return zx();");

                    // The customer row must match the id, must not be marked deleted (IfDel=0),
                    // and must pass the shared-with-me condition that SharedToMeSql appends;
                    // otherwise the page reports that no data was found.
                    string strSql = "select * from qp_crm_Customer where id='" + List.GetFormatStr(Request.QueryString["id"]) + "' and  IfDel=0" + SharedToMeSql();
                    SqlDataReader objread = List.GetList(strSql);
                    // GetList may return null, so the reader is checked before Read; a null reader
                    // and an empty result take the same not-found path.
                    if (objread != null && objread.Read())
                    {
                        Number.Text = objread["Number"].ToString();
                        Name.Text = objread["Name"].ToString();
                        ZhuJiJc.Text = objread["ZhuJiJc"].ToString();
                        // The stored codes are swapped through chained string replaces: "1" shows
                        // as 高, "2" as 中, "3" as 低, and any other value shows as it is stored.
                        JiaZhiPg.Text = objread["JiaZhiPg"].ToString().Replace("1", "高").Replace("2", "中").Replace("3", "低");
                        XinYongDj.Text = objread["XinYongDj"].ToString().Replace("1", "高").Replace("2", "中").Replace("3", "低");
                        // These six fields hold codes that List.TypeCode resolves against
                        // qp_crm_DataFile before display.
                        ZhongLei.Text = List.TypeCode("qp_crm_DataFile", objread["ZhongLei"].ToString());
                        HangYe.Text = List.TypeCode("qp_crm_DataFile", objread["HangYe"].ToString());
                        DengJi.Text = List.TypeCode("qp_crm_DataFile", objread["DengJi"].ToString());
                        GuiMo.Text = List.TypeCode("qp_crm_DataFile", objread["GuiMo"].ToString());
                        LaiYuan.Text = List.TypeCode("qp_crm_DataFile", objread["LaiYuan"].ToString());
                        JieDuan.Text = List.TypeCode("qp_crm_DataFile", objread["JieDuan"].ToString());
                        // JianJie and Remark go through List.TbToLb, unlike the other plain text
                        // fields.
                        JianJie.Text = List.TbToLb(objread["JianJie"].ToString());
                        GuoJia.Text = objread["GuoJia"].ToString();
                        Dianhua.Text = objread["Dianhua"].ToString();
                        Shengfen.Text = objread["Shengfen"].ToString();
                        Chuanzheng.Text = objread["Chuanzheng"].ToString();
                        Chengshi.Text = objread["Chengshi"].ToString();
                        Wangzhi.Text = objread["Wangzhi"].ToString();
                        YouBian.Text = objread["YouBian"].ToString();
                        Dizhi.Text = objread["Dizhi"].ToString();
                        Remark.Text = List.TbToLb(objread["Remark"].ToString());
                        // Replaces Sharing code "1" with 未共享 and "2" with 已共享.
                        Sharing.Text = objread["Sharing"].ToString().Replace("1", "未共享").Replace("2", "已共享");
                        // When Sharing is "1", the CSS value "display: none" is stored in
                        // ViewState under "Sharing"; for any other value the key stays unset.
                        if (objread["Sharing"].ToString() == "1")
                        {
                            //如果是个人客户则隐藏共享团队客户
                            this.ViewState["Sharing"] = "display: none";
                        }
                        SharingNameZd.Text = objread["SharingNameZd"].ToString();
                        SharingNameKx.Text = objread["SharingNameKx"].ToString();
                    }
                    else
                    {
                        // Alerts that no matching data was found and closes the window; the return
                        // leaves Page_Load, so the attachment list and DataBindToGridview are
                        // skipped on this request.
                        Response.Write("<script language=javascript>alert('未找到相关数据！');window.close()</script>");
                        return;
                    }
                    // Closes the reader only after all the fields have been copied out of it.
                    if (objread != null)
                        objread.Close();
                    // Attachments are looked up by the customer's Number label and listed into the
                    // fujian control.
                    List.GetFile(Number.Text, fujian);    //列出附件名称
                }
                // Runs on every request that passes the session check, including postbacks, so the
                // totals and all twelve grids are rebuilt each time.
                DataBindToGridview();
            }
        }

        /// <summary>
        /// Fills the five money labels and then binds GridView1 to GridView12. Every query is keyed
        /// by the id query-string value, passed through List.GetFormatStr.
        /// </summary>
        public void DataBindToGridview()
        {
            // Adds up contract amounts for this customer, counting only rows with IfDel=0 on both
            // the contract and the customer. The inner join on qp_crm_DataFile leaves out any
            // contract whose Fenlei has no matching row there.
            string sql = "select sum(A.jine) as AllShuliang from  [qp_crm_HeTong] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.id='" + List.GetFormatStr(Request.QueryString["id"]) + "' and  C.IfDel=0  and A.IfDel=0";
            SqlDataReader objread = List.GetList(sql);
            // SUM over no rows still returns one row whose value is NULL, and its ToString gives
            // "", which the check below turns into "0.00".
            if (objread.Read())
            {
                // Only this first total is wrapped in try/catch; any failure while reading or
                // formatting shows "0.00".
                try
                {
                    if (objread["AllShuliang"].ToString() == "")
                    {
                        Htje.Text = "0.00";
                    }
                    else
                    {
                        // The N format adds group separators and two decimals in the current
                        // culture; for example, 12345.5 shows as 12,345.50 under en-US.
                        Htje.Text = string.Format("{0:N}", objread["AllShuliang"]);
                    }
                }
                catch
                {
                    Htje.Text = "0.00";
                }
            }
            else
            {
                Htje.Text = "0.00";
            }
            // Each reader is closed before the next query opens its own.
            objread.Close();

            // Adds up qp_crm_HuiKuanJH amounts for every live contract of this customer, joined on
            // HtDd to the contract id, and shows the result in Hkjh.
            string sql1 = "select sum(D.jine) as AllShuliang from  [qp_crm_HeTong] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id  inner join [qp_crm_HuiKuanJH] as [D] on [A].[id] = [D].HtDd  where  C.id='" + List.GetFormatStr(Request.QueryString["id"]) + "' and  C.IfDel=0  and A.IfDel=0";
            SqlDataReader objread1 = List.GetList(sql1);
            if (objread1.Read())
            {
                if (objread1["AllShuliang"].ToString() == "")
                {
                    Hkjh.Text = "0.00";
                }
                else
                {
                    Hkjh.Text = string.Format("{0:N}", objread1["AllShuliang"]);
                }
            }
            else
            {
                Hkjh.Text = "0.00";
            }
            objread1.Close();

            // Same pattern over qp_crm_KaiPiao amounts, shown in Ykp.
            string sql2 = "select sum(D.jine) as AllShuliang from  [qp_crm_HeTong] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id  inner join [qp_crm_KaiPiao] as [D] on [A].[id] = [D].HtDd  where  C.id='" + List.GetFormatStr(Request.QueryString["id"]) + "' and  C.IfDel=0  and A.IfDel=0";
            SqlDataReader objread2 = List.GetList(sql2);
            if (objread2.Read())
            {
                if (objread2["AllShuliang"].ToString() == "")
                {
                    Ykp.Text = "0.00";
                }
                else
                {
                    Ykp.Text = string.Format("{0:N}", objread2["AllShuliang"]);
                }
            }
            else
            {
                Ykp.Text = "0.00";
            }
            objread2.Close();

            // Adds up the Shuliang column of qp_crm_HeTongJF rather than an amount, but shows it
            // with the same N formatting and "0.00" default in Yfh.
            string sql3 = "select sum(D.Shuliang) as AllShuliang from  [qp_crm_HeTong] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id  inner join [qp_crm_HeTongJF] as [D] on [A].[id] = [D].HtDd  where  C.id='" + List.GetFormatStr(Request.QueryString["id"]) + "' and  C.IfDel=0  and A.IfDel=0";
            SqlDataReader objread3 = List.GetList(sql3);
            if (objread3.Read())
            {
                if (objread3["AllShuliang"].ToString() == "")
                {
                    Yfh.Text = "0.00";
                }
                else
                {
                    Yfh.Text = string.Format("{0:N}", objread3["AllShuliang"]);
                }
            }
            else
            {
                Yfh.Text = "0.00";
            }
            objread3.Close();

            // Adds up qp_crm_HuiKuanJL amounts for this customer's contracts into Yhk. Only this
            // total checks the reader for null, treating null like an empty result.
            string sql4 = "select sum(D.jine) as AllShuliang from  [qp_crm_HeTong] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id  inner join [qp_crm_HuiKuanJL] as [D] on [A].[id] = [D].HtDd  where  C.id='" + List.GetFormatStr(Request.QueryString["id"]) + "' and  C.IfDel=0  and A.IfDel=0";
            SqlDataReader objread4 = List.GetList(sql4);
            if (objread4 != null && objread4.Read())
            {
                if (objread4["AllShuliang"].ToString() == "")
                {
                    Yhk.Text = "0.00";
                }
                else
                {
                    Yhk.Text = string.Format("{0:N}", objread4["AllShuliang"]);
                }
            }
            else
            {
                Yhk.Text = "0.00";
            }
            if (objread4 != null)
                objread4.Close();

            // Contact rows are ordered by Leixing descending. Username and Realname are aliased to
            // AUsername and ARealname in this query and in the grids below.
            string strSql1 = "select A.ID,A.XingMing,A.Dianhu,A.YidongDH,A.Youjian,A.Leixing,A.Username as AUsername,A.Realname as ARealname from [qp_crm_CustomerLxr] as [A] where KhId='" + List.GetFormatStr(Request.QueryString["id"]) + "' order by Leixing desc";
            GridView1.DataSource = List.GetGrid_Pages_not(strSql1);
            GridView1.DataBind();
            string strSql2 = "select A.ID,A.Shijian,A.jine,A.Zhuangtai,A.Username as AUsername,A.Realname as ARealname from [qp_crm_FeiYong] as [A] where KhId='" + List.GetFormatStr(Request.QueryString["id"]) + "' order by id desc";
            GridView2.DataSource = List.GetGrid_Pages_not(strSql2);
            GridView2.DataBind();
            // The inner join on Nengli means rows whose Nengli has no qp_crm_DataFile entry do not
            // appear in GridView3.
            string strSql3 = "select A.id,A.Mingcheng,A.Baojia,A.Nengli,A.Username as AUsername,A.Realname as ARealname,B.Name as NengliName from [qp_crm_DuiShou] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Nengli] = [B].id   where A.KhId='" + List.GetFormatStr(Request.QueryString["id"]) + "' order by A.id desc";
            GridView3.DataSource = List.GetGrid_Pages_not(strSql3);
            GridView3.DataBind();
            string strSql4 = "select A.id,A.Zhuti,A.Lxr,A.Shijian,A.Zhuangtai,A.Username as AUsername,A.Realname as ARealname,A.Leixing,B.Name as LeixingName from [qp_crm_RenWu] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Leixing] = [B].id   where A.KhId='" + List.GetFormatStr(Request.QueryString["id"]) + "' order by A.id desc";
            GridView4.DataSource = List.GetGrid_Pages_not(strSql4);
            GridView4.DataBind();
            string strSql5 = "select A.ID,A.Zhuti,A.Lxr,A.Shijian,A.CyName,A.Username as AUsername,A.Realname as ARealname from [qp_crm_JiaoWang] as [A] where KhId='" + List.GetFormatStr(Request.QueryString["id"]) + "' order by id desc";
            GridView5.DataSource = List.GetGrid_Pages_not(strSql5);
            GridView5.DataBind();
            // JdTl is the whole number of days from JdShijian to now; for example, a JdShijian
            // three days ago gives 3. Rows need a matching Jieduan entry in qp_crm_DataFile.
            string strSql6 = "select A.id,A.Zhuti,A.Username as AUsername,A.Realname as ARealname,A.KhId,A.QdRiqi,A.Keneng,A.Jieduan,A.Zhuangtai,A.Jieduan,datediff(dd,JdShijian,getdate()) as JdTl,B.Name as JieduanName from [qp_crm_JiHui] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Jieduan] = [B].id  where KhId='" + List.GetFormatStr(Request.QueryString["id"]) + "' order by A.id desc";
            GridView6.DataSource = List.GetGrid_Pages_not(strSql6);
            GridView6.DataBind();
            // Joins qp_crm_ChangPin on CpId to show the product's Mingcheng as CpName; rows
            // without a matching product are left out.
            string strSql7 = "select A.id,A.Zhuti,A.Username as AUsername,A.Realname as ARealname,A.KhId,A.CpId,A.Shijian,A.Baojia,B.Mingcheng as CpName from [qp_crm_BaoJia] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id   where KhId='" + List.GetFormatStr(Request.QueryString["id"]) + "' order by A.id desc";
            GridView7.DataSource = List.GetGrid_Pages_not(strSql7);
            GridView7.DataBind();
            // Lists all of the customer's contract rows by KhId with no IfDel condition, unlike
            // the totals above. GridView8's row handler reads each row's id through the Lid label.
            string strSql8 = "select A.id,A.Zhuti,A.Username as AUsername,A.Realname as ARealname,A.KhId,A.Fenlei,A.Zhuangtai,A.KaishiRi,A.JieshuRi,A.Jine,A.HtDd,B.Name as FenleiName from [qp_crm_HeTong] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id   where KhId='" + List.GetFormatStr(Request.QueryString["id"]) + "' order by A.id desc";
            GridView8.DataSource = List.GetGrid_Pages_not(strSql8);
            GridView8.DataBind();
            // qp_crm_DataFile is joined twice, as B for Fenlei and as D for Fangshi, so a row
            // needs a match for both to be listed.
            string strSql9 = "select A.id,A.Zhuti,A.Username as AUsername,A.Realname as ARealname,A.KhId,A.Fenlei,A.Fangshi,A.KaishiSj,A.Zhixingren,A.Zhuangtai,A.JieshuSj,B.Name as FenleiName,D.Name as FangshiName from [qp_crm_KeFu] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id inner join [qp_crm_DataFile] as [D] on [A].[Fangshi] = [D].id  where KhId='" + List.GetFormatStr(Request.QueryString["id"]) + "' order by A.id desc";
            GridView9.DataSource = List.GetGrid_Pages_not(strSql9);
            GridView9.DataBind();
            string strSql10 = "select A.id,A.Zhuti,A.Username as AUsername,A.Realname as ARealname,A.KhId,A.Jiedai,A.Shijian,A.Chengdu,A.Jieguo,A.JieshuSj,A.Fenlei,B.Name as FenleiName from [qp_crm_TouSu] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id  where KhId='" + List.GetFormatStr(Request.QueryString["id"]) + "' order by A.id desc";
            GridView10.DataSource = List.GetGrid_Pages_not(strSql10);
            GridView10.DataBind();
            string strSql11 = "select A.id,A.KhId,A.Username as AUsername,A.Realname as ARealname,A.Lxr,A.Zhuti,A.Shijian,A.Zhixingren,A.Realname from [qp_crm_GuanHuai] as [A]   where KhId='" + List.GetFormatStr(Request.QueryString["id"]) + "' order by A.id desc";
            GridView11.DataSource = List.GetGrid_Pages_not(strSql11);
            GridView11.DataBind();
            // Takes every column of qp_crm_Jishiben plus the aliased user columns.
            string strSql12 = "select A.*,A.Username as AUsername,A.Realname as ARealname from [qp_crm_Jishiben] as [A]  where KhId='" + List.GetFormatStr(Request.QueryString["id"]) + "' order by A.id desc";
            GridView12.DataSource = List.GetGrid_Pages_not(strSql12);
            GridView12.DataBind();
        }

        /// <summary>
        /// Header and data rows get the hover color scripts. Each data row's ChaKan LinkButton then
        /// calls ShowLxr with its CommandArgument placed unquoted, so id 42 gives ShowLxr(42). The
        /// row template must contain ChaKan, or FindControl returns null and the cast call fails.
        /// </summary>
        protected void GridView1_RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            DataControlRowType rowType = e.Row.RowType;
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                LinkButton lb1 = (LinkButton)e.Row.FindControl("ChaKan");
                lb1.Attributes.Add("onclick", "javascript:ShowLxr(" + lb1.CommandArgument + ")");
            }
        }
        /// <summary>
        /// Same row wiring as GridView1, opening ShowXsfy.
        /// </summary>
        protected void GridView2_RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            DataControlRowType rowType = e.Row.RowType;
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                LinkButton lb1 = (LinkButton)e.Row.FindControl("ChaKan");
                lb1.Attributes.Add("onclick", "javascript:ShowXsfy(" + lb1.CommandArgument + ")");
            }
        }
        /// <summary>
        /// Same row wiring as GridView1, opening ShowJzds.
        /// </summary>
        protected void GridView3_RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            DataControlRowType rowType = e.Row.RowType;
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                LinkButton lb1 = (LinkButton)e.Row.FindControl("ChaKan");
                lb1.Attributes.Add("onclick", "javascript:ShowJzds(" + lb1.CommandArgument + ")");
            }
        }
        /// <summary>
        /// Same row wiring as GridView1, opening ShowDbsy.
        /// </summary>
        protected void GridView4_RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            DataControlRowType rowType = e.Row.RowType;
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                LinkButton lb1 = (LinkButton)e.Row.FindControl("ChaKan");
                lb1.Attributes.Add("onclick", "javascript:ShowDbsy(" + lb1.CommandArgument + ")");
            }
        }
        /// <summary>
        /// Same row wiring as GridView1, opening ShowJwjl.
        /// </summary>
        protected void GridView5_RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            DataControlRowType rowType = e.Row.RowType;
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                LinkButton lb1 = (LinkButton)e.Row.FindControl("ChaKan");
                lb1.Attributes.Add("onclick", "javascript:ShowJwjl(" + lb1.CommandArgument + ")");
            }
        }
        /// <summary>
        /// Same row wiring as GridView1, opening ShowXsjh.
        /// </summary>
        protected void GridView6_RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            DataControlRowType rowType = e.Row.RowType;
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                LinkButton lb1 = (LinkButton)e.Row.FindControl("ChaKan");
                lb1.Attributes.Add("onclick", "javascript:ShowXsjh(" + lb1.CommandArgument + ")");
            }
        }
        /// <summary>
        /// Same row wiring as GridView1, opening ShowBjjl.
        /// </summary>
        protected void GridView7_RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            DataControlRowType rowType = e.Row.RowType;
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                LinkButton lb1 = (LinkButton)e.Row.FindControl("ChaKan");
                lb1.Attributes.Add("onclick", "javascript:ShowBjjl(" + lb1.CommandArgument + ")");
            }
        }
        /// <summary>
        /// Besides the usual row wiring, each contract row shows the sum of its qp_crm_HuiKuanJL
        /// amounts in Label2, so binding n contracts runs n extra queries.
        /// </summary>
        protected void GridView8_RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            DataControlRowType rowType = e.Row.RowType;
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                LinkButton lb1 = (LinkButton)e.Row.FindControl("ChaKan");
                lb1.Attributes.Add("onclick", "javascript:ShowHtxx(" + lb1.CommandArgument + ")");

                System.Web.UI.WebControls.Label lblt = (System.Web.UI.WebControls.Label)e.Row.FindControl("Lid");
                System.Web.UI.WebControls.Label Label2 = (System.Web.UI.WebControls.Label)e.Row.FindControl("Label2");
                // The contract id comes from the row's Lid label, with single quotes doubled
                // before it is placed in the SQL literal.
                string strSql = "select sum(Jine) as AllShuliang from [qp_crm_HuiKuanJL]  where HtDd='" + lblt.Text.Replace("'", "''") + "'";
                SqlDataReader objread = List.GetList(strSql);
                if (objread != null && objread.Read())
                {
                    // A NULL sum, meaning no matching records, shows "0". Other sums show their
                    // raw ToString without the N formatting used for the page totals.
                    if (objread["AllShuliang"].ToString() == "")
                    {
                        Label2.Text = "0";
                    }
                    else
                    {
                        Label2.Text = objread["AllShuliang"].ToString();
                    }
                }
                else
                {
                    Label2.Text = "0";
                }
                if (objread != null)
                    objread.Close();
            }
        }
        /// <summary>
        /// Same row wiring as GridView1, opening ShowKhfw.
        /// </summary>
        protected void GridView9_RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            DataControlRowType rowType = e.Row.RowType;
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                LinkButton lb1 = (LinkButton)e.Row.FindControl("ChaKan");
                lb1.Attributes.Add("onclick", "javascript:ShowKhfw(" + lb1.CommandArgument + ")");
            }
        }
        /// <summary>
        /// Same row wiring as GridView1, opening ShowKhts.
        /// </summary>
        protected void GridView10_RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            DataControlRowType rowType = e.Row.RowType;
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                LinkButton lb1 = (LinkButton)e.Row.FindControl("ChaKan");
                lb1.Attributes.Add("onclick", "javascript:ShowKhts(" + lb1.CommandArgument + ")");
            }
        }
        /// <summary>
        /// Same row wiring as GridView1, opening ShowKhgh.
        /// </summary>
        protected void GridView11_RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            DataControlRowType rowType = e.Row.RowType;
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                LinkButton lb1 = (LinkButton)e.Row.FindControl("ChaKan");
                lb1.Attributes.Add("onclick", "javascript:ShowKhgh(" + lb1.CommandArgument + ")");
            }
        }
        /// <summary>
        /// Same row wiring as GridView1, opening ShowJsb.
        /// </summary>
        protected void GridView12_RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            DataControlRowType rowType = e.Row.RowType;
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                LinkButton lb1 = (LinkButton)e.Row.FindControl("ChaKan");
                lb1.Attributes.Add("onclick", "javascript:ShowJsb(" + lb1.CommandArgument + ")");
            }
        }
        /// <summary>
        /// Sends the user to the update page for the same customer id.
        /// </summary>
        protected void UpdateData_Click(object sender, EventArgs e)
        {
            Response.Redirect("CustomerMxGX_kx_update.aspx?id=" + List.GetFormatStr(Request.QueryString["id"]) + "");
        }
        //共享给本人的客户
        private string SharedToMeSql()
        {
            // Matches the username as a whole comma-separated entry and requires Sharing=2. For
            // example, user bob with SharingUserKx "amy,bob" gives ",amy,bob," containing ",bob,",
            // which matches, while "amy,bobby" does not. Session["username"] must be non-null
            // here, which Page_Load's check ensures.
            return " and (CHARINDEX(',"+ List.GetFormatStr(Session["username"].ToString()) + ",',','+SharingUserKx+',')   >   0  and Sharing=2)";
        }

        /// <summary>
        /// Removes the customer row outright instead of setting IfDel, using the same
        /// shared-with-me condition as the load query. The log entry uses the Name label, which
        /// still holds its text from view state.
        /// </summary>
        protected void DelData_Click(object sender, EventArgs e)
        {
            string strSql = "  Delete from qp_crm_Customer  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'" + SharedToMeSql();
            List.ExeSql(strSql);
            List.InsertLog("删除我的客户[" + Name.Text + "]", "我的客户");
            // Alerts that the delete succeeded, reloads the window that opened this page, and
            // closes this one.
            Response.Write("<script language=javascript>alert('删除成功！');window.opener.location.reload();window.close();</script>");
        }
    }
}
