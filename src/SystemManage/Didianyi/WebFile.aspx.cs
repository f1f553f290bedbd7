/*
 * Lists every row of qp_crm_Didianyi in GridView1 on first load and turns checkbox selections into
 * actions. CheckCbxUpdate collects the LabVisible text of each checked row into a comma list. The
 * edit button accepts only a single id and redirects with it. The delete button puts the whole
 * list into a DELETE ... IN clause and then reloads the page, so the first-load query runs again.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace mivetia.SystemManage.Didianyi
{
    public partial class WebFile : System.Web.UI.Page
    {
        //实例化数据库访问类
        ixvetro.Public.Db List = new ixvetro.Public.Db();
       
        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding happens only on the first request. Postbacks do not rebind, so the checked
            // boxes that were posted back are what CheckCbxUpdate reads.
            if (!Page.IsPostBack)
            {
                //查询表中的信息
                string strsql = "SELECT [did] ,[Names] ,[daihao] ,[remark] FROM [qp_crm_Didianyi]";
                DataView odv = List.GetGrid_Pages_not(strsql);
                this.GridView1.DataSource = odv;
                this.GridView1.DataBind();
                // When rows came back, PageSize is set to their count, sizing one page to the
                // whole result. Zero rows leave the PageSize from the markup.
                if (odv.Count > 0)
                    this.GridView1.PageSize = odv.Count;
            }
        }
        /// <summary>
        /// 数据行绑定事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        { }
        /// <summary>
        ///  重新排序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void GridView1_Sorting(object sender, System.Web.UI.WebControls.GridViewSortEventArgs e)
        {

        }
        /// <summary>
        /// 添加按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Button1_Click(object sender, EventArgs e)
        {
            Response.Redirect("Webfileadd.aspx?"); //向子页面传值
        }
        /// <summary>
        ///  编辑按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Button2_Click(object sender, EventArgs e)
        {
            string strInfo = this.CheckCbxUpdate();
            // Exactly one id is required. An empty string means nothing is checked and a comma
            // means several: "7" redirects to WebFormupdate.aspx?id=7, but "7,9" shows the alert.
            if (!strInfo.Equals("") && !strInfo.Contains(","))
            {
                Response.Redirect("WebFormupdate.aspx?id=" + strInfo + ""); //向子页面传值
            }
            else
            {
                Response.Write("<script language=javascript>alert('请选择一项，再修改！');</script>");
            }
        }
        /// <summary>
        /// 点击选择要操作的信息
        /// </summary>
        /// <returns></returns>
        private string CheckCbxUpdate()
        {
            string strInfo = string.Empty;
            // Only data rows are examined, so header and footer rows are skipped. Each checked row
            // appends its LabVisible text: checking rows labelled 3 and 5 returns "3,5", and
            // checking none returns an empty string.
            for (int i = 0; i < this.GridView1.Rows.Count; i++)
            {
                GridViewRow grw = this.GridView1.Rows[i];
                if (grw.RowType == DataControlRowType.DataRow)
                {
                    CheckBox cb = grw.Cells[0].FindControl("CheckSelect") as CheckBox;

                    Label LabVisible = (Label)grw.FindControl("LabVisible");
                    if (cb.Checked == true)
                    {
                        if (strInfo == "")
                        {
                            strInfo = LabVisible.Text.ToString();
                        }
                        else
                            strInfo = strInfo + "," + LabVisible.Text.ToString();
                    }
                }
            }
            return strInfo;
        }
        /// <summary>
        /// 删除按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Button3_Click(object sender, EventArgs e)
        {
            string strInfo = this.CheckCbxUpdate();
            // Unlike editing, any number of selected ids is accepted here and the list becomes the
            // IN list, so "3,5" gives "DELETE FROM qp_crm_Didianyi WHERE did in (3,5)".
            if (!strInfo.Equals(""))
            {
            string strSql = "DELETE FROM qp_crm_Didianyi  WHERE did in ("+strInfo+")";
            List.ExeSql(strSql);
            // After the alert the script navigates back to WebFile.aspx. That is a fresh request
            // rather than a postback, so Page_Load queries the table again and the deleted rows
            // are gone from the grid.
            Response.Write("<script language=javascript>alert('删除成功！');window.location.href='WebFile.aspx';</script>");
            }
            else
            {
                Response.Write("<script language=javascript>alert('请选择一项，再修改！');</script>");
            }
        }
    }
}
