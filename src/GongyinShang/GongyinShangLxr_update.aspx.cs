/*
 * Edits one supplier contact row, chosen by the id query value, in the qp_crm_GongyinShangLxr
 * table. Page_Load first requires a username in session. On the first request it fills the
 * category list, attaches button scripts and then copies the stored row into the form.
 * Button1_Click writes every form field back with one UPDATE, logs it and sends the browser to
 * GongyinShangLxr.aspx. Button2_Click goes back to that list without saving.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using ixvetro.Public;
namespace mivetia.GongyinShang
{
    public partial class GongyinShangLxr_update : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        /// <summary>
        /// Built in Page_Load around the shared List instance, so it is null until Page_Load has
        /// run.
        /// </summary>
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            // With no username in session, the alert script is written and Response.End stops the
            // page before any database access.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!IsPostBack)
                {
                    // Binding must come before the row is read, because selecting a FenLei value
                    // needs the dropdown items to exist already.
                    BindDroList();
                    BindAttribute();
                    string sql = "select * from qp_crm_GongyinShangLxr where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    SqlDataReader dr = List.GetList(sql);
                    if (dr != null && dr.Read())
                    {
                        // Passes the column name, the table name and the stored KhId to
                        // TypeCodecrm to fill the read-only name box, while KhId keeps the raw key
                        // that the update writes back.
                        KhName.Text = List.TypeCodecrm("Mingcheng", "qp_crm_GongyinShang", dr["KhId"].ToString());
                        KhId.Text = dr["KhId"].ToString();
                        XingMing.Text = dr["XingMing"].ToString();
                        XingBie.SelectedValue = dr["XingBie"].ToString();
                        // A stored category that is not among the bound items, for example one
                        // with ifdel not 0, is skipped and the dropdown keeps its default.
                        if (FenLei.Items.FindByValue(dr["FenLei"].ToString()) != null)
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
                    // Closes the reader whether or not a row was found.
                    if (dr != null)
                    {
                        dr.Close();
                    }

                }
            }
        }
        public void BindDroList()
        {
            // Only type 9 rows that are not flagged deleted are offered, with id as value and Name
            // as text.
            string ssql = "select * from qp_crm_DataFile where type=9 and ifdel=0";//分类
            list.Bind_DropDownList_kong(FenLei, ssql, "id", "Name");
            
        }

        public void BindAttribute()
        {
            KhName.Attributes.Add("readonly", "readonly");
            // Returning the script's result lets a false value cancel the postback in the browser.
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";
        }

        protected void Button1_Click(object sender, EventArgs e)
        {

            // int.Parse throws if the id query value is missing or not a whole number, so the
            // statement never runs in that case.
            string sql_update = "Update qp_crm_GongyinShangLxr   Set KhId='" + List.GetFormatStr(KhId.Text) + "',XingMing='" + List.GetFormatStr(XingMing.Text) + "',XingBie='" + XingBie.SelectedValue + "',FenLei='" + FenLei.SelectedValue + "',Yewu='" + List.GetFormatStr(Yewu.Text) + "',Chengwei='" + List.GetFormatStr(Chengwei.Text) + "',Leixing='" + Leixing.SelectedValue + "',Buwen='" + List.GetFormatStr(Buwen.Text) + "',Zhiwu='" + List.GetFormatStr(Zhiwu.Text) + "',Dianhu='" + List.GetFormatStr(Dianhu.Text) + "',Youjian='" + List.GetFormatStr(Youjian.Text) + "',YidongDH='" + List.GetFormatStr(YidongDH.Text) + "',JiatingDH='" + List.GetFormatStr(JiatingDH.Text) + "',qq='" + List.GetFormatStr(qq.Text) + "',msn='" + List.GetFormatStr(msn.Text) + "',Chuanzhen='" + List.GetFormatStr(Chuanzhen.Text) + "',YouBian='" + List.GetFormatStr(YouBian.Text) + "',JiatingDz='" + List.GetFormatStr(JiatingDz.Text) + "',Shengri='" + List.GetFormatStr(Shengri.Text) + "',AiHao='" + List.GetFormatStr(AiHao.Text) + "',ZhengJianLx='" + List.GetFormatStr(ZhengJianLx.Text) + "',ZhengJianHm='" + List.GetFormatStr(ZhengJianHm.Text) + "',Beizhu='" + List.GetFormatStr(Beizhu.Text) + "'  where id='" + int.Parse(Request.QueryString["id"]) + "'";
            List.ExeSql(sql_update);
            List.InsertLog("新增供应商联系人[" + XingMing.Text + "]", "供应商联系人");
            // The script runs after the page reloads, so the alert shows before the browser moves
            // to the list.
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='GongyinShangLxr.aspx'</script>");

        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("GongyinShangLxr.aspx");
        }
    }
}
