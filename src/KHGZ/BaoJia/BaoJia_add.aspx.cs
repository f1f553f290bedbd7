/*
 * Code-behind for a page that adds one row to qp_crm_BaoJia. On each request Page_Load checks the
 * session and, if there is no username, writes a script that sends the parent window to
 * /main_d.aspx and ends the response. On first load it fills the form's defaults from the session
 * and today's date, and fills normalcontent from qp_crm_Username. Button1_Click inserts the form
 * and session values through List, writes a log entry, then sends the browser to BaoJia.aspx.
 */
#region using
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Collections.Generic;
#endregion
namespace mivetia.KHGZ.BaoJia
{
    public partial class BaoJia_add : System.Web.UI.Page
    {
        public BaoJia_add()
        {
          
        }
        /// <summary>
        /// list is rebuilt from this object in Page_Load on every request, so any handler that uses
        /// list depends on Page_Load running first.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            string sql;
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                // Response.End stops the request here, so the code below never reads session
                // values that are not there.
                Response.End();
            }
            //客户信息明细控件绑定
            if (this.Page.IsPostBack == false)
            {
                BaoJiaren.Text = Session["realname"].ToString();
                BindAttribute();
                Shijian.Text = DateTime.Now.ToShortDateString();
                sql = "select realname from qp_crm_Username where  1=1";
                list.Bind_DropDownList_kong(normalcontent, sql, "realname", "realname");
            }
        }
        public void BindAttribute()
        {
            KhName.Attributes.Add("readonly", "readonly");//为客户名称的文本框加上不能编辑的属性
            Shijian.Attributes.Add("readonly", "readonly");
            CpName.Attributes.Add("readonly", "readonly");
            // Returning the script's result lets chknull cancel the postback by returning false.
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            string SQL;
            // Each text value passes through List.GetFormatStr before it is quoted. NowTimes gets
            // only the server's short date, so no time of day is stored.
            SQL = "insert into qp_crm_BaoJia (Zhuti,KhId,CpId,Shijian,Baojia,Jieshouren,BaoJiaren,Jiaofu,Fukuan,Yunshu,Beizhu,Username,Realname,NowTimes) values ('"+List.GetFormatStr(Zhuti.Text)+"','"+List.GetFormatStr(KhId.Text)+"','"+List.GetFormatStr(CpId.Text)+"','"+List.GetFormatStr(Shijian.Text)+"','"+List.GetFormatStr(Baojia.Text)+"','"+List.GetFormatStr(Jieshouren.Text)+"','"+List.GetFormatStr(BaoJiaren.Text)+"','"+List.GetFormatStr(Jiaofu.Text)+"','"+List.GetFormatStr(Fukuan.Text)+"','"+List.GetFormatStr(Yunshu.Text)+"','"+List.GetFormatStr(Beizhu.Text)+"',"+"'"+List.GetFormatStr(Convert.ToString(Session["Username"]))+"','"+List.GetFormatStr(Convert.ToString(Session["Realname"]))+"','"+DateTime.Now.ToShortDateString()+"')";
            List.ExeSql(SQL);
            List.InsertLog("新增报价记录[" + Zhuti.Text + "]", "报价记录");
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='BaoJia.aspx'</script>");
        }
        protected void Button2_Click(object sender, EventArgs e)//返回
        {
            Response.Redirect("BaoJia.aspx");
        }
       
    }
}
