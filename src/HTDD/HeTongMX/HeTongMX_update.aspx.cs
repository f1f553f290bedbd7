/*
 * Edits one row of qp_crm_DingDanMx, a delivery-plan line of a contract or order. On the first
 * load, the row found by the query-string id fills the text boxes and the JfJL radio list. The
 * contract and product names are shown through TypeCodecrm, while their raw ids are kept in HtDd
 * and CpId. BindAttribute then makes the name and date boxes read-only on the client and wires the
 * button scripts. Button1 writes every field back under the same id, logs the change, and returns
 * to HeTongMX.aspx. Button2 returns there without saving.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ixvetro.Public;
namespace mivetia.HTDD.HeTongMX
{
    public class HeTongMX_update : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox HtDdName;
        protected TextBox CpName;
        protected TextBox ShijianJh;
        protected RadioButtonList JfJL;
        protected TextBox Danjia;
        protected TextBox Shuliang;
        protected TextBox Zhekou;
        protected TextBox Zongjia;
        protected TextBox Beizhu;
        protected Button Button1;
        protected Button Button2;
        protected TextBox HtDd;
        protected TextBox CpId;
        protected TextBox CpIdS;

        Db List = new Db();
        BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);//实例化一个下拉操作类
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            #region 第一次页面加载时的选项

            if (!Page.IsPostBack)
            {
                string sqlstr;
                SqlDataReader dr;//定义一个阅读器

                sqlstr = "select * from qp_crm_DingDanMx where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                dr = List.GetList(sqlstr);
                if (dr != null)
                    if (dr.Read())
                    {
                        HtDdName.Text = List.TypeCodecrm("Zhuti", "qp_crm_HeTong", dr["HtDd"].ToString());
                        HtDd.Text = dr["HtDd"].ToString();
                        CpName.Text = List.TypeCodecrm("Mingcheng", "qp_crm_ChangPin", dr["CpId"].ToString());
                        // The stored product id is copied into both CpId and CpIdS.
                        CpId.Text = dr["CpId"].ToString(); CpIdS.Text = dr["CpId"].ToString();
                        ShijianJh.Text = DateTime.Parse(dr["ShijianJh"].ToString()).ToShortDateString();
                        Danjia.Text = dr["Danjia"].ToString();
                        Shuliang.Text = dr["Shuliang"].ToString();
                        Zhekou.Text = dr["Zhekou"].ToString();
                        Zongjia.Text = dr["Zongjia"].ToString();
                        Beizhu.Text = dr["Beizhu"].ToString();
                        // Setting SelectedValue throws if the stored JfJL value does not match any
                        // item in the radio list.
                        JfJL.SelectedValue = dr["JfJL"].ToString();
                    }
                if (dr != null)
                    dr.Close();
                // BindAttribute runs only on the first load. Attributes on web controls are kept
                // in view state, so they still apply after a postback.
                BindAttribute();//绑定对应客户端属性
            }
            #endregion
        }

        /// <summary>
        /// 绑定对应客户端属性
        /// </summary>
        public void BindAttribute()
        {
            // The readonly attribute, unlike disabled, still posts the field's value back. This
            // means Button1_Click receives the names and the date that were loaded.
            HtDdName.Attributes.Add("readonly", "readonly");
            CpName.Attributes.Add("readonly", "readonly");
            ShijianJh.Attributes.Add("readonly", "readonly");
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // The id is turned into a number with int.Parse, so a missing or non-numeric id throws
            // before any SQL runs. Every other value goes through GetFormatStr. HtDd and CpId are
            // written from their text boxes, not from the read-only name boxes.
            string sqlstr = "Update qp_crm_DingDanMx   Set JfJL='" + List.GetFormatStr(JfJL.SelectedValue) + "',HtDd='" + List.GetFormatStr(HtDd.Text) + "',CpId='" + List.GetFormatStr(CpId.Text) + "',ShijianJh='" + List.GetFormatStr(ShijianJh.Text) + "',Danjia='" + List.GetFormatStr(Danjia.Text) + "',Shuliang='" + List.GetFormatStr(Shuliang.Text) + "',Zhekou='" + List.GetFormatStr(Zhekou.Text) + "',Zongjia='" + List.GetFormatStr(Zongjia.Text) + "',Beizhu='" + List.GetFormatStr(Beizhu.Text) + "'  where id='" + int.Parse(Request.QueryString["id"]) + "'";
            List.ExeSql(sqlstr);
            List.InsertLog("修改交付计划[" + CpName.Text + "]", "合同/订单");//调用插入系统日志方法
            // A script is used instead of Response.Redirect so the alert appears before the
            // browser moves to the list page.
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='HeTongMX.aspx'</script>");
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("HeTongMX.aspx");
        }
    }
}
