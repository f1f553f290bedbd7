/*
 * Shows an entry form for a qp_crm_BaoJia row tied to the customer id in the query string. On
 * submit it inserts the row and logs the action. Page_Load fills the read-only customer and date
 * fields, the current realname and the normalcontent dropdown from qp_crm_Username, but only on
 * the first request. Button1_Click joins every field into one INSERT, then calls InsertLog and
 * closes the window by script.
 */
namespace mivetia.PublicPage
{ 
	using System;
	
      public partial class BaoJia_add : System.Web.UI.Page
        {
            private ixvetro.Public.Db List = new ixvetro.Public.Db();
             /// <summary>
             /// Created in Page_Load from List, so both use the same Db instance.
             /// </summary>
             ixvetro.Public.BindDrowDownList list = null;
            protected void Page_Load(object sender, EventArgs e)
            {
                //创建对象
                this.list = new ixvetro.Public.BindDrowDownList(List);
                //检测session,判断是否登录超时
                if (Session["username"] == null)
                {
                    Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                    Response.End();
                }
                
                if (!IsPostBack)
                {
                    // The id query value is required. It fills both the displayed customer name,
                    // through TypeCode, and the KhId box that is posted back on submit.
                    this.KhName.Text = this.List.TypeCode("qp_crm_Customer", Request.QueryString["id"].ToString());
                    this.KhId.Text = Request.QueryString["id"].ToString();
                    this.BaoJiaren.Text = this.Session["realname"].ToString();
                    this.BindAttribute();
                    // Short date in the server's format; NowTimes is stored the same way.
                    this.Shijian.Text = System.DateTime.Now.ToShortDateString();
                   
                    string sql3 = "select realname from qp_crm_Username where  1=1";
                    list.Bind_DropDownList_kong(this.normalcontent, sql3, "realname", "realname");
                }               
            }
            /// <summary>
            /// 封装ClientScript
            /// </summary>
            public void BindAttribute()
            {
                // These are HTML attributes only, so the browser blocks typing, but the posted
                // values are still read in Button1_Click.
                this.KhName.Attributes.Add("readonly", "readonly");
                this.Shijian.Attributes.Add("readonly", "readonly");
                this.CpName.Attributes.Add("readonly", "readonly");
                // When chknull returns false the postback is cancelled, so the server handler runs
                // only after the client check passes.
                this.Button1.Attributes["onclick"] = "javascript:return chknull();";
            }
            protected void Button1_Click(object sender, EventArgs e)
            {
                // Each value is run through GetFormatStr and wrapped in quotes. Session values use
                // Convert.ToString, which gives an empty string for a missing key.
                string sql = "insert into qp_crm_BaoJia (Zhuti,KhId,CpId,Shijian,Baojia,Jieshouren,BaoJiaren,Jiaofu,Fukuan,Yunshu,Beizhu,Username,Realname,NowTimes) values ('" + this.List.GetFormatStr(this.Zhuti.Text) + "','" + this.List.GetFormatStr(this.KhId.Text) + "','" + this.List.GetFormatStr(this.CpId.Text) + "','" + this.List.GetFormatStr(this.Shijian.Text) + "','" + this.List.GetFormatStr(this.Baojia.Text) + "','" + this.List.GetFormatStr(this.Jieshouren.Text) + "','" + this.List.GetFormatStr(this.BaoJiaren.Text) + "','" + this.List.GetFormatStr(this.Jiaofu.Text) + "','" + this.List.GetFormatStr(this.Fukuan.Text) + "','" + this.List.GetFormatStr(this.Yunshu.Text) + "','" + this.List.GetFormatStr(this.Beizhu.Text) + "','" + this.List.GetFormatStr(Convert.ToString(this.Session["Username"])) + "','" + this.List.GetFormatStr(Convert.ToString(this.Session["Realname"])) + "','" + System.DateTime.Now.ToShortDateString() + "')";
                List.ExeSql(sql);
                // Runs only after ExeSql returns, and logs the Zhuti text as typed.
                this.List.InsertLog("新增报价记录[" + this.Zhuti.Text + "]","报价记录");
                Response.Write("<script language=javascript>alert('提交成功！');window.close()</script>");
	        }

        }
}
