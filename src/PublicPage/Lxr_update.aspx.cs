/*
 * Edits one contact row in qp_crm_CustomerLxr, picked by the id query-string value. On the first
 * signed-in request, Page_Load builds list, fills the FenLei drop-down and sets client attributes.
 * It then copies every column of the row into the form controls. Button1_Click later writes all
 * those controls back in one UPDATE, logs the change under the contact's name and closes the
 * window. The row is loaded only when the page is not posting back, so the posted values, not the
 * database values, reach the update.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace mivetia.PublicPage
{
    public class Lxr_update : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label KhName;
        protected TextBox XingMing;
        protected DropDownList XingBie;
        protected DropDownList FenLei;
        protected TextBox Yewu;
        protected TextBox Chengwei;
        protected RadioButtonList Leixing;
        protected TextBox Buwen;
        protected TextBox Zhiwu;
        protected TextBox Dianhu;
        protected TextBox Youjian;
        protected TextBox YidongDH;
        protected TextBox JiatingDH;
        protected TextBox qq;
        protected TextBox msn;
        protected TextBox Chuanzhen;
        protected TextBox YouBian;
        protected TextBox JiatingDz;
        protected TextBox Shengri;
        protected TextBox AiHao;
        protected TextBox ZhengJianLx;
        protected TextBox ZhengJianHm;
        protected TextBox Beizhu;
        protected Button Button1;
        protected TextBox KhId;

        protected void Page_Load(object sender, EventArgs e)
        {
            // list wraps List and must exist before BindDroList uses it on the first request.
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!this.Page.IsPostBack)
                {
                    // The drop-down is bound before the row is read, so FenLei already has its
                    // items when its SelectedValue is set from the record.
                    BindDroList();//下拉菜单
                    BindAttribute();
                    string sql = "";
                    SqlDataReader dr;
                    sql = "select * from qp_crm_CustomerLxr where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    dr = List.GetList(sql);
                    // If there is no reader or no row, the controls keep their defaults. A later
                    // submit then writes those defaults to the row with this id.
                    if (dr!=null)
                    {
                        if (dr.Read())
                        {

                            // KhName shows TypeCode's result for the customer id. KhId keeps the
                            // raw id, which Button1_Click writes back.
                            KhName.Text = List.TypeCode("qp_crm_Customer", dr["KhId"].ToString());
                            KhId.Text = dr["KhId"].ToString();
                            XingMing.Text = dr["XingMing"].ToString(); 
                            // XingBie, FenLei and Leixing take the stored value as their
                            // selection, so that value has to match the value of one of their
                            // items.
                            XingBie.SelectedValue = dr["XingBie"].ToString(); 
                            FenLei.SelectedValue = dr["FenLei"].ToString(); 
                            Yewu.Text = dr["Yewu"].ToString(); 
                            Chengwei.Text = dr["Chengwei"].ToString(); 
                            Leixing.SelectedValue = dr["Leixing"].ToString(); 
                            Buwen.Text = dr["Buwen"].ToString(); 
                            Zhiwu.Text = dr["Zhiwu"].ToString(); 
                            Dianhu.Text = dr["Dianhu"].ToString(); 
                            Youjian.Text = dr["Youjian"].ToString(); 
                            YidongDH.Text = dr["YidongDH"].ToString(); 
                            JiatingDH.Text = dr["JiatingDH"].ToString(); 
                            qq.Text = dr["qq"].ToString(); 
                            msn.Text = dr["msn"].ToString(); 
                            Chuanzhen.Text = dr["Chuanzhen"].ToString(); 
                            YouBian.Text = dr["YouBian"].ToString(); 
                            JiatingDz.Text = dr["JiatingDz"].ToString(); 
                            Shengri.Text = dr["Shengri"].ToString(); 
                            AiHao.Text = dr["AiHao"].ToString(); 
                            ZhengJianLx.Text = dr["ZhengJianLx"].ToString(); 
                            ZhengJianHm.Text = dr["ZhengJianHm"].ToString(); 
                            Beizhu.Text = dr["Beizhu"].ToString();  

                        }
                    }
                    if (dr != null)
                    {
                        dr.Close();
                    }
                   
                }
            }
        }
        private ixvetro.Public.Db List = new ixvetro.Public.Db();

        ixvetro.Public.BindDrowDownList list = null;
        /// <summary>
        /// FenLei gets its items from qp_crm_DataFile rows with type 9 and ifdel 0. Each item uses
        /// id as its value and Name as its text, so FenLei stores the chosen id.
        /// </summary>
        public void BindDroList()//绑定下拉菜单
        {   
            string sql1 = "";
            sql1 = "select * from qp_crm_DataFile where type=9 and ifdel=0";
            list.Bind_DropDownList_kong(FenLei, sql1, "id", "Name");
        }
        public void BindAttribute()//绑定属性
        {
            // Adds readonly to KhName's rendered tag. The next line hooks the submit button to the
            // client check.
            KhName.Attributes.Add("readonly", "readonly");
             // A false return from the client function chknull cancels the submit.
             Button1.Attributes["onclick"] = "javascript:return chknull();";
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            string sql = "";
           
            // Every text or selected value goes through GetFormatStr before it is placed between
            // quotes. The key is int.Parse of the query string, so a missing or non-numeric id
            // throws before any SQL runs. For example, id=15 gives where id='15'.
            sql = "Update qp_crm_CustomerLxr   Set KhId='" + List.GetFormatStr(KhId.Text) + "',XingMing='" + List.GetFormatStr(XingMing.Text) + "',XingBie='" + List.GetFormatStr(XingBie.SelectedValue) + "',FenLei='" + List.GetFormatStr(FenLei.SelectedValue) + "',Yewu='" + List.GetFormatStr(Yewu.Text) + "',Chengwei='" + List.GetFormatStr(Chengwei.Text) + "',Leixing='" + List.GetFormatStr(Leixing.SelectedValue) + "',Buwen='" + List.GetFormatStr(Buwen.Text) + "',Zhiwu='" + List.GetFormatStr(Zhiwu.Text) + "',Dianhu='" + List.GetFormatStr(Dianhu.Text) + "',Youjian='" + List.GetFormatStr(Youjian.Text) + "',YidongDH='" + List.GetFormatStr(YidongDH.Text) + "',JiatingDH='" + List.GetFormatStr(JiatingDH.Text) + "',qq='" + List.GetFormatStr(qq.Text) + "',msn='" + List.GetFormatStr(msn.Text) + "',Chuanzhen='" + List.GetFormatStr(Chuanzhen.Text) + "',YouBian='" + List.GetFormatStr(YouBian.Text) + "',JiatingDz='" + List.GetFormatStr(JiatingDz.Text) + "',Shengri='" + List.GetFormatStr(Shengri.Text) + "',AiHao='" + List.GetFormatStr(AiHao.Text) + "',ZhengJianLx='" + List.GetFormatStr(ZhengJianLx.Text) + "',ZhengJianHm='" + List.GetFormatStr(ZhengJianHm.Text) + "',Beizhu='" + List.GetFormatStr(Beizhu.Text) + "'  where id='" + int.Parse(Request.QueryString["id"])+ "'";
            List.ExeSql(sql);
            // The log uses the posted XingMing text, so an edited name is logged in its new form.
            List.InsertLog("修改客户联系人[" + XingMing.Text + "]", "客户联系人");

            // The alert and window.close run in the browser after the update and the log call have
            // been made.
            Response.Write("<script language=javascript>alert('提交成功！');window.close();</script>");

        }
    }
}
