/*
 * Shows one contract, chosen by the id query value, after checking that a user is logged in. On
 * the first request Page_Load reads the contract row, but only if the current user owns the
 * customer or is on one of its sharing lists, and fills the labels from it. It then loads
 * attachments using the Number value it just stored. DataBindToGridview then fills six detail
 * grids for the same id on every request. The RowDataBound handlers add hover scripts to each
 * grid's rows.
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

namespace mivetia.PublicPage
{
    public class HeTong_show1 : System.Web.UI.Page
    {
        public string fjkey;
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label KhName;
        protected Label Zhuti;
        protected Label Hetonghao;
        protected Label Fangshi;
        protected Label Jine;
        protected Label Fenlei;
        protected Label Zhuangtai;
        protected Label KaishiRi;
        protected Label JieshuRi;
        protected Label QyShijian;
        protected Label Didian;
        protected Label QianYueKH;
        protected Label QianYueWF;
        protected Label Beizhu;
        protected Label fujian;
        protected Label Realname;
        protected Label NowTimes;
        protected GridView GridView1;
        protected GridView GridView3;
        protected GridView GridView2;
        protected GridView GridView4;
        protected GridView GridView5;
        protected GridView GridView6;
        /// <summary>
        /// Number receives the contract's Number column in Page_Load and is read back from there to
        /// load attachments; KhId receives the customer id.
        /// </summary>
        protected TextBox KhId;
        protected TextBox Number;

        /// <summary>
        /// One Db helper serves every query on this page, in Page_Load and in DataBindToGridview
        /// alike.
        /// </summary>
        private ixvetro.Public.Db List = new ixvetro.Public.Db();
        private ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            // With no session user name, the page alerts and sends the parent window to the main
            // page. Response.End stops the request, so nothing below runs.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                // Labels are filled only on the first request. Postbacks skip this query and keep
                // what the controls' view state restores, while the grids below are rebound every
                // time.
                if (!IsPostBack)
                {
                    
                    string sqlStr;
                    string username = List.GetFormatStr(Session["username"].ToString());


                    // A row comes back only when IfDel is 0 and the user owns the customer, or is
                    // named in either comma-separated sharing list while Sharing is 2. Both sides
                    // are wrapped in commas so only whole entries match: for user "li", the list
                    // "zhangli,li" becomes ",zhangli,li,", which contains ",li,", but "zhangli"
                    // becomes ",zhangli," and does not.
                    sqlStr = "select A.* from [qp_crm_HeTong] as [A]  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where A.IfDel=0  and  A.id='" + List.GetFormatStr(Request.QueryString["id"]) + "' and (C.Username='" + username + "' or ((CHARINDEX(',"+ username + ",',','+C.SharingUserZd+',')   >   0  and Sharing=2)) or (CHARINDEX(',"+username+",',','+C.SharingUserKx+',')   >   0  and Sharing=2))";
                    SqlDataReader DReader = List.GetList(sqlStr);
                    // A null reader and a missing row are handled the same way: both mean there is
                    // no contract this user may see.
                    if (DReader != null && DReader.Read())
                    {
                        this.Number.Text = DReader["Number"].ToString();
                        this.KhId.Text = DReader["KhId"].ToString();
                        // The customer, method and category columns hold ids, which are passed to
                        // TypeCode along with the table they belong to.
                        KhName.Text = List.TypeCode("qp_crm_Customer", DReader["KhId"].ToString());
                        Zhuti.Text = DReader["Zhuti"].ToString();
                        Hetonghao.Text = DReader["Hetonghao"].ToString();
                        Fangshi.Text = List.TypeCode("qp_crm_DataFile", DReader["Fangshi"].ToString());
                        Jine.Text = DReader["Jine"].ToString();
                        Fenlei.Text = List.TypeCode("qp_crm_DataFile", DReader["Fenlei"].ToString());
                        // The status code becomes text by plain substring replacement, so "3"
                        // shows as "意外终止"; any other value is shown as stored.
                        Zhuangtai.Text = DReader["Zhuangtai"].ToString().Replace("1","执行中").Replace("2","结束").Replace("3","意外终止");
                        // Dates are parsed from their string form and printed as the current
                        // culture's short date. An empty value, as a NULL column gives, makes
                        // DateTime.Parse throw.
                        KaishiRi.Text = DateTime.Parse(DReader["KaishiRi"].ToString()).ToShortDateString();
                        JieshuRi.Text = DateTime.Parse(DReader["JieshuRi"].ToString()).ToShortDateString();
                        QyShijian.Text = DateTime.Parse(DReader["QyShijian"].ToString()).ToShortDateString();
                        Didian.Text = DReader["Didian"].ToString();
                        QianYueKH.Text = DReader["QianYueKH"].ToString();
                        QianYueWF.Text = DReader["QianYueWF"].ToString();
                        Beizhu.Text = List.TbToLb(DReader["Beizhu"].ToString());
                        Realname.Text = DReader["Realname"].ToString();
                        NowTimes.Text = DateTime.Parse(DReader["NowTimes"].ToString()).ToShortDateString();
                    }
                    else
                    {
                        if (DReader != null)
                        {
                            DReader.Close();
                        }
                        Response.Write("<script language=javascript>alert('未找到相关数据！');window.close()</script>");
                        // Returning here skips both attachment loading and grid binding, so the
                        // grids stay empty when the contract is not found.
                        return;
                    }
                    // The reader is still open after a successful read and is closed here, before
                    // any further query runs.
                    if (DReader != null)
                    {
                        DReader.Close();
                    }

                    // This reads the Number text box filled above, so it must stay after the
                    // reader block. The fujian label is handed to GetFile along with it.
                    List.GetFile(this.Number.Text, fujian);
                }
                // This runs on the first load and on every postback. The sort text is appended
                // verbatim to each query, here listing rows by id descending.
                DataBindToGridview("order by A.id desc");
            }
        }

        //数据绑定
        public void DataBindToGridview(string Sqlsort)
        {
            // Binds six grids to the rows whose HtDd equals the id query value. Sqlsort must be a
            // whole clause such as "order by A.id desc", because it is concatenated after the
            // filter and relies on every query aliasing its main table as A.
            string sqlStr;
            // In this and the next query the HtDd test sits in the ON clause of an inner join,
            // where it filters just as a WHERE would. Rows whose CpId has no match in
            // qp_crm_ChangPin are dropped.
            sqlStr = "select A.*,B.Mingcheng as CpName from [qp_crm_DingDanMx] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id and A.HtDd='" + List.GetFormatStr(Request.QueryString["id"]) + "' " + Sqlsort + "";
            GridView1.DataSource = List.GetGrid_Pages_not(sqlStr);
            GridView1.DataBind();

            string sqlStr2;
            sqlStr2 = "select A.*,B.Mingcheng as CpName from [qp_crm_HeTongJF] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id  and A.HtDd='" + List.GetFormatStr(Request.QueryString["id"]) + "' " + Sqlsort + "";
            GridView2.DataSource = List.GetGrid_Pages_not(sqlStr2);
            GridView2.DataBind();

            //回款计划
            string sqlStr3;
            // These two queries have no join, so every row with this HtDd is listed.
            sqlStr3 = "select A.* from [qp_crm_HuiKuanJH] as [A] where  A.HtDd='" + List.GetFormatStr(Request.QueryString["id"]) + "' " + Sqlsort + "";
            GridView3.DataSource = List.GetGrid_Pages_not(sqlStr3);
            GridView3.DataBind();

            //回款记录
            string sqlStr4;
            sqlStr4 = "select A.* from [qp_crm_HuiKuanJL] as [A]  where  A.HtDd='" + List.GetFormatStr(Request.QueryString["id"]) + "'  " + Sqlsort + "";
            GridView4.DataSource = List.GetGrid_Pages_not(sqlStr4);
            GridView4.DataBind();

            //开票记录
            string sqlStr5;
            // Rows are kept only when their Leixing id exists in qp_crm_DataFile, whose Name is
            // returned as LeixingName.
            sqlStr5 = "select A.*,B.Name as LeixingName from [qp_crm_KaiPiao] as [A]  inner join [qp_crm_DataFile] as [B] on [A].[Leixing] = [B].id  where  A.HtDd='" + List.GetFormatStr(Request.QueryString["id"]) + "'  " + Sqlsort + "";
            GridView5.DataSource = List.GetGrid_Pages_not(sqlStr5);
            GridView5.DataBind();

            string sqlStr6;
            // Rows of qp_crm_ChuKu join qp_crm_KuFang on CkId to get CkName; rows with no matching
            // CkId are dropped.
            sqlStr6 = "select A.*,B.Name as CkName from [qp_crm_ChuKu] as [A] inner join [qp_crm_KuFang] as [B] on [A].[CkId] = [B].id  where A.HtDd='" + List.GetFormatStr(Request.QueryString["id"]) + "' " + Sqlsort + "";
            GridView6.DataSource = List.GetGrid_Pages_not(sqlStr6);
            GridView6.DataBind();
        }

        protected void GridView1_RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            // Header rows get the handlers too, while footer and pager rows do not. The script
            // functions are called by name and must exist in the page's client script.
            if ((e.Row.RowType == DataControlRowType.DataRow) || (e.Row.RowType == DataControlRowType.Header)) // 鼠标经过时，行背景色变 
            {
                e.Row.Attributes.Add("onmouseover", "javascript:setMouseOverColor(this);");
                e.Row.Attributes.Add("onmouseout", "javascript:setMouseOutColor(this);");
            }
        }

        /// <summary>
        /// Same hover wiring as GridView1_RowDataBound, applied to GridView2.
        /// </summary>
        protected void GridView2_RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            if ((e.Row.RowType == DataControlRowType.DataRow) || (e.Row.RowType == DataControlRowType.Header)) // 鼠标经过时，行背景色变 
            {
                e.Row.Attributes.Add("onmouseover", "javascript:setMouseOverColor(this);");
                e.Row.Attributes.Add("onmouseout", "javascript:setMouseOutColor(this);");
            }
        }

        /// <summary>
        /// Same hover wiring, for GridView3.
        /// </summary>
        protected void GridView3_RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            if ((e.Row.RowType == DataControlRowType.DataRow) || (e.Row.RowType == DataControlRowType.Header)) // 鼠标经过时，行背景色变 
            {
                e.Row.Attributes.Add("onmouseover", "javascript:setMouseOverColor(this);");
                e.Row.Attributes.Add("onmouseout", "javascript:setMouseOutColor(this);");
            }
        }

        protected void GridView4_RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            if ((e.Row.RowType == DataControlRowType.DataRow) || (e.Row.RowType == DataControlRowType.Header)) // 鼠标经过时，行背景色变 
            {
                e.Row.Attributes.Add("onmouseover", "javascript:setMouseOverColor(this);");
                e.Row.Attributes.Add("onmouseout", "javascript:setMouseOutColor(this);");
            }
        }

        protected void GridView5_RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            if ((e.Row.RowType == DataControlRowType.DataRow) || (e.Row.RowType == DataControlRowType.Header)) // 鼠标经过时，行背景色变 
            {
                e.Row.Attributes.Add("onmouseover", "javascript:setMouseOverColor(this);");
                e.Row.Attributes.Add("onmouseout", "javascript:setMouseOutColor(this);");
            }
        }

        /// <summary>
        /// Same hover wiring, for GridView6, the last grid bound in DataBindToGridview.
        /// </summary>
        protected void GridView6_RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            if ((e.Row.RowType == DataControlRowType.DataRow) || (e.Row.RowType == DataControlRowType.Header)) // 鼠标经过时，行背景色变 
            {
                e.Row.Attributes.Add("onmouseover", "javascript:setMouseOverColor(this);");
                e.Row.Attributes.Add("onmouseout", "javascript:setMouseOutColor(this);");
            }
        }
    }
}
