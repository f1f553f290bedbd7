/*
 * Edits one row of qp_crm_CustomerLxr, chosen by the id query-string value. The first GET binds
 * the FenLei options and makes the customer name box read-only. It then reads the row and copies
 * each column into its control, choosing list items through SetSelected. The save handler writes
 * every field back with one update keyed by the same id and returns to CustomerLxr.aspx. A missing
 * session ends any request before any of this runs.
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
namespace mivetia.Customer
{
    public partial class CustomerLxr_update : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();//实例化类


        /// <summary>
        /// Created in Page_Load over the shared Db instance List; BindDroList needs it set first.
        /// </summary>
        ixvetro.Public.BindDrowDownList list = null;//绑定下拉框 

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {

                // The record loads only on the first request, so on a postback the controls carry
                // the user's edits into Button1_Click instead of being overwritten from the
                // database.
                if (!Page.IsPostBack)
                {
                    // Must run before SetSelected(FenLei, ...) below, because a value can only be
                    // selected once its item exists.
                    BindDroList();
                    BindAttribute();

                    string sql = "select * from qp_crm_CustomerLxr where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    // A null reader is tolerated: the controls stay empty and the Close below is
                    // skipped.
                    SqlDataReader sqldr = List.GetList(sql);
                    if (sqldr != null)
                    {
                        // Only the first matching row is read; if no row has this id, the form
                        // stays blank.
                        if (sqldr.Read())
                        {
                            // The read-only box shows the name that TypeCode returns for the
                            // customer id, while the raw id goes into KhId, which is what the
                            // update writes back.
                            KhName.Text = List.TypeCode("qp_crm_Customer",sqldr["KhId"].ToString());
                            KhId.Text = sqldr["KhId"].ToString();
                            XingMing.Text = sqldr["XingMing"].ToString();
                            SetSelected(XingBie, sqldr["XingBie"].ToString());
                            SetSelected(FenLei, sqldr["FenLei"].ToString());
                            Yewu.Text = sqldr["Yewu"].ToString();
                            Chengwei.Text = sqldr["Chengwei"].ToString();
                            SetSelected(Leixing, sqldr["Leixing"].ToString());
                            Buwen.Text = sqldr["Buwen"].ToString();
                            Zhiwu.Text = sqldr["Zhiwu"].ToString();
                            Dianhu.Text = sqldr["Dianhu"].ToString();
                            Youjian.Text = sqldr["Youjian"].ToString();
                            YidongDH.Text = sqldr["YidongDH"].ToString();
                            JiatingDH.Text = sqldr["JiatingDH"].ToString();
                            qq.Text = sqldr["qq"].ToString();
                            msn.Text = sqldr["msn"].ToString();
                            Chuanzhen.Text = sqldr["Chuanzhen"].ToString();
                            YouBian.Text = sqldr["YouBian"].ToString();
                            JiatingDz.Text = sqldr["JiatingDz"].ToString();
                            Shengri.Text = sqldr["Shengri"].ToString();
                            AiHao.Text = sqldr["AiHao"].ToString();
                            ZhengJianLx.Text = sqldr["ZhengJianLx"].ToString();
                            ZhengJianHm.Text = sqldr["ZhengJianHm"].ToString();
                            Beizhu.Text = sqldr["Beizhu"].ToString();
                        }
                    }
                    // Closed whether or not a row was found.
                    if (sqldr != null)
                    {
                        sqldr.Close();
                    }

                }
            }
        }

        //绑定下拉框
        public void BindDroList()
        {
 
            string all = "select * from qp_crm_DataFile where type=9 and ifdel=0";
            list.Bind_DropDownList_kong(FenLei, all, "id", "Name");
        }

        /// <summary>
        /// Assigns SelectedValue only when an item with that exact value exists, because assigning
        /// an unknown value to a filled list control throws. A stored value that the list no longer
        /// offers keeps the current selection. Taking ListControl lets the same helper serve the
        /// drop-downs and the Leixing radio list.
        /// </summary>
        private void SetSelected(ListControl ddl, string value)
        {
            if (ddl.Items.FindByValue(value) != null)
            {
                ddl.SelectedValue = value;
            }
        }


        /// <summary>
        /// 添加控件属性
        /// </summary>
        public void BindAttribute()
        {
            KhName.Attributes.Add("readonly", "readonly");

            Button1.Attributes["onclick"] = "javascript:return chknull();";//防止提交
            Button2.Attributes["onclick"] = "javascript:return showwait();";//防止提交   
        }



        /// <summary>
        /// 修改信息
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            // int.Parse runs while the string is built. A missing or non-numeric id throws before
            // ExeSql is reached. Every column is rewritten, KhId included, from the value held in
            // its box.
            string sql = "Update qp_crm_CustomerLxr   Set KhId='" + List.GetFormatStr(KhId.Text) + "',XingMing='" + List.GetFormatStr(XingMing.Text) + "',XingBie='" + List.GetFormatStr(XingBie.SelectedValue) + "',FenLei='" + List.GetFormatStr(FenLei.SelectedValue) + "',Yewu='" + List.GetFormatStr(Yewu.Text) + "',Chengwei='" + List.GetFormatStr(Chengwei.Text) + "',Leixing='" + List.GetFormatStr(Leixing.SelectedValue) + "',Buwen='" + List.GetFormatStr(Buwen.Text) + "',Zhiwu='" + List.GetFormatStr(Zhiwu.Text) + "',Dianhu='" + List.GetFormatStr(Dianhu.Text) + "',Youjian='" + List.GetFormatStr(Youjian.Text) + "',YidongDH='" + List.GetFormatStr(YidongDH.Text) + "',JiatingDH='" + List.GetFormatStr(JiatingDH.Text) + "',qq='" + List.GetFormatStr(qq.Text) + "',msn='" + List.GetFormatStr(msn.Text) + "',Chuanzhen='" + List.GetFormatStr(Chuanzhen.Text) + "',YouBian='" + List.GetFormatStr(YouBian.Text) + "',JiatingDz='" + List.GetFormatStr(JiatingDz.Text) + "',Shengri='" + List.GetFormatStr(Shengri.Text) + "',AiHao='" + List.GetFormatStr(AiHao.Text) + "',ZhengJianLx='" + List.GetFormatStr(ZhengJianLx.Text) + "',ZhengJianHm='" + List.GetFormatStr(ZhengJianHm.Text) + "',Beizhu='" + List.GetFormatStr(Beizhu.Text) + "'  where id='" + int.Parse(Request.QueryString["id"]) + "'";
            List.ExeSql(sql);

            // The log names the contact by the XingMing text just saved.
            List.InsertLog("修改客户联系人[" + XingMing.Text + "]", "客户联系人");
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='CustomerLxr.aspx'</script>");
        }


        /// <summary>
        /// 取消修改
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("CustomerLxr.aspx");
        }
    }
}
