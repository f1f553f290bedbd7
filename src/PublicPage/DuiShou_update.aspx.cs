/*
 * Loads one qp_crm_DuiShou row, picked by the id in the query string, into editable controls, and
 * on submit writes each control's value back into that row with an UPDATE. Page_Load first turns
 * away requests that have no session username. On the first request it fills the Nengli list
 * before reading the row, so the stored Nengli value can be selected. Button1_Click reuses the
 * same id, runs the update, adds a log entry and closes the window through script.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace mivetia.PublicPage
{
    public class DuiShou_update : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label KhName;
        protected TextBox Mingcheng;
        protected TextBox Baojia;
        protected DropDownList Nengli;
        protected TextBox Chanpin;
        protected TextBox Youshi;
        protected TextBox Lieshi;
        protected TextBox Celue;
        protected TextBox Beizhu;
        protected Button Button1;
        protected TextBox KhId;

        private ixvetro.Public.Db List = new ixvetro.Public.Db();
        private ixvetro.Public.BindDrowDownList list = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            // Without a session username, the script alert sends the parent window back to the
            // main page, and Response.End stops the request so nothing below runs.
            if (Session["username"]== null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            if (this.Page.IsPostBack == false)
            {
                BindDroList();
                BindAttribute();
                string str;
                str = "select * from qp_crm_DuiShou where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                System.Data.SqlClient.SqlDataReader dr = List.GetList(str);
                if (dr != null && dr.Read())
                {
                    KhName.Text = List.TypeCode("qp_crm_Customer", dr["KhId"].ToString());	//客户名称
                    KhId.Text = dr["KhId"].ToString();	//客户ID
                    Mingcheng.Text = dr["Mingcheng"].ToString();	//名称
                    Baojia.Text = dr["Baojia"].ToString();	//竞争对手报价
                    // Setting SelectedValue to a value missing from the bound items throws, so a
                    // stored Nengli value that is not among the bound entries leaves the list's
                    // default selection instead.
                    if (Nengli.Items.FindByValue(dr["Nengli"].ToString()) != null)
                    {
                        Nengli.SelectedValue = dr["Nengli"].ToString();	//竞争对手能力
                    }
                    Chanpin.Text = dr["Chanpin"].ToString();	//产品比较
                    Youshi.Text = dr["Youshi"].ToString();	//有利组织优势
                    Lieshi.Text = dr["Lieshi"].ToString();	//不利于组织的方面
                    Celue.Text = dr["Celue"].ToString();	//竞争策略
                    Beizhu.Text = dr["Beizhu"].ToString();	//备注
                }
                // The reader is closed whether or not a row was found, and the null checks cover
                // GetList giving back no reader.
                if (dr != null)
                {
                    dr.Close();
                }
            }
        }
        public void BindDroList()
        {
            string str;
            str = "select * from qp_crm_DataFile where type=15 and ifdel=0";
            list.Bind_DropDownList_kong(Nengli,str,"id", "Name");
        }
        public void BindAttribute()
        {
            // Because the handler returns chknull()'s result, a false result cancels the postback
            // and Button1_Click never runs.
            Button1.Attributes[("onclick")] = "javascript:return chknull();";
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            string str;
            // int.Parse makes a missing or non-numeric id throw before any SQL runs; KhId is
            // written back from the text box that Page_Load filled on the first request.
            str = "Update qp_crm_DuiShou  Set Mingcheng='" + List.GetFormatStr(Mingcheng.Text) + "',KhId='" + List.GetFormatStr(KhId.Text) + "',Baojia='" + List.GetFormatStr(Baojia.Text) + "',Nengli='" + List.GetFormatStr(Nengli.SelectedValue) + "',Chanpin='" + List.GetFormatStr(Chanpin.Text) + "',Youshi='" + List.GetFormatStr(Youshi.Text) + "',Lieshi='" + List.GetFormatStr(Lieshi.Text) + "',Celue='" + List.GetFormatStr(Celue.Text) + "',Beizhu='" + List.GetFormatStr(Beizhu.Text) + "'  where id='" + int.Parse(Request.QueryString["id"]) + "'";
            List.ExeSql(str);
            List.InsertLog("修改竞争对手["+Mingcheng.Text+"]", "竞争对手");
            Response.Write("<script language=javascript>alert('提交成功！');window.close()</script>");
        }
    }
}
