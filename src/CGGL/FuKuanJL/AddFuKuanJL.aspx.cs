/*
 * Records a payment against a qp_crm_FuKuanJH row picked by the id query-string value. The first
 * GET with a valid session copies that row into the form and fills Fangshi and Fenlei from
 * qp_crm_DataFile. Submitting inserts a qp_crm_FuKuanJL row from the form and the session user,
 * sets the source row's Huikuan to 2, logs, reloads the opener window and closes this one.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ixvetro.Public;
using System.Data.SqlClient;

namespace mivetia.CGGL.FuKuanJL
{
    public partial class AddFuKuanJL : System.Web.UI.Page
    {
        Db List = new Db();

        BindDrowDownList list = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!this.Page.IsPostBack)
                {
                    string Tsql = "select * from qp_crm_FuKuanJH where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    SqlDataReader dr = List.GetList(Tsql);
                    if (dr != null && dr.Read())
                    {
                        CgName.Text = List.TypeCodecrm("Zhuti", "qp_crm_CaiGou", dr["CgId"].ToString());
                        CgId.Text = dr["CgId"].ToString();
                        HuikuanRq.Text = DateTime.Parse(dr["HuikuanRq"].ToString()).ToShortDateString();
                        // Qici's items must include the stored value, because setting
                        // SelectedValue to a value no item carries throws.
                        Qici.SelectedValue = dr["Qici"].ToString();
                        Jine.Text = dr["Jine"].ToString();
                        WbBeizhu.Text = dr["WbBeizhu"].ToString();

                    }
                    if (dr != null)
                    {
                        dr.Close();
                    }
                    //绑定付款方式
                    string FSql = "select * from qp_crm_DataFile where type=31 and ifdel=0";
                    // Each item takes the row id as its value and Name as its text. Rows whose
                    // ifdel is not 0 are left out, and the selected id is what the insert stores.
                    list.Bind_DropDownList_kong(this.Fangshi, FSql, "id", "Name");
                    //绑定费类型
                    string FLSql = "select * from qp_crm_DataFile where type=18 and ifdel=0";
                    list.Bind_DropDownList_kong(this.Fenlei, FLSql, "id", "Name");
                    BindAttribute();//绑定客户端事件
                }
            }
        }
        //绑定客户端事件
        public void BindAttribute()
        {
            // A readonly attribute, unlike the ReadOnly property, still lets the posted values of
            // these boxes reach the insert.
            CgName.Attributes.Add("readonly", "readonly");
            HuikuanRq.Attributes.Add("readonly", "readonly");//回款日期
            // The return value of the client chknull function decides whether the postback goes
            // ahead; returning false cancels the click.
            Button1.Attributes["onclick"] = "javascript:return chknull();";
        }

        protected void Button1_Click(object sender, EventArgs e)
        {

            // NowTimes is the server's current short date, and Username and Realname come from the
            // session. Qici, Fapiao, Fangshi and Fenlei contribute their selected values.
            string Cstr = "insert into qp_crm_FuKuanJL (Username,Realname,NowTimes,CgId,HuikuanRq,Qici,Jine,WbBeizhu,Fapiao,Fangshi,Fenlei,Beizhu) values ('" + List.GetFormatStr(Convert.ToString(Session["Username"])) + "','" + List.GetFormatStr(Convert.ToString(Session["Realname"])) + "','" + DateTime.Now.ToShortDateString() + "','" + List.GetFormatStr(this.CgId.Text) + "','" + List.GetFormatStr(this.HuikuanRq.Text) + "','" + this.Qici.SelectedValue + "','" + List.GetFormatStr(this.Jine.Text) + "','" + List.GetFormatStr(this.WbBeizhu.Text) + "','" + this.Fapiao.SelectedValue + "','" + this.Fangshi.SelectedValue + "','" + this.Fenlei.SelectedValue + "','" + List.GetFormatStr(this.Beizhu.Text) + "')";
            List.ExeSql(Cstr);

            //同过ID作为条件更新回款状态
            string Cstr1 = "Update qp_crm_FuKuanJH   Set  Huikuan='2' where id='" + int.Parse(Request.QueryString["id"]) + "'";
            // Huikuan is set to 2 only after the insert has run, and int.Parse needs a numeric id.
            List.ExeSql(Cstr1);

            List.InsertLog("新增回款记录", "合同/订单");
            // Reloading the opener refreshes the page that opened this window before this one
            // closes.
            Response.Write("<script language=javascript>alert('提交成功！');window.opener.location.reload();window.close();</script>");

        }
    }
}
