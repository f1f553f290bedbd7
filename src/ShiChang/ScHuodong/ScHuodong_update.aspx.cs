/*
 * Loads one market-activity record by the id in the query string into an edit form and writes the
 * edited fields back. On first load the responsible-person dropdown is filled from a comma list of
 * user names stored in a settings table, and the type dropdown from a filtered data-file table.
 * The record is then read into the text boxes, and its type is selected only if that value is in
 * the list. Submit overwrites every field, logs the change and sends the browser back to the
 * activity list.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Collections.Generic;
namespace mivetia.ShiChang.ScHuodong
{
    public class ScHuodong_update : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox Zhuti;
        protected System.Web.UI.WebControls.DropDownList LeiXing;
        protected System.Web.UI.WebControls.TextBox Fuzeren;
        protected System.Web.UI.WebControls.DropDownList normalcontent;
        protected System.Web.UI.WebControls.TextBox Feiyong;
        protected System.Web.UI.WebControls.TextBox Didian;
        protected System.Web.UI.WebControls.TextBox Shijian;
        protected System.Web.UI.WebControls.TextBox Jihua;
        protected System.Web.UI.WebControls.TextBox QingKuan;
        protected System.Web.UI.WebControls.TextBox Zongjie;
        protected System.Web.UI.WebControls.TextBox PingGu;
        protected System.Web.UI.WebControls.TextBox Beizhu;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Button2;

        ixvetro.Public.Db List = new ixvetro.Public.Db();
        //申明绑定类型参数
        ixvetro.Public.BindDrowDownList list = null;
        /// <summary>
        /// Dropdowns are bound before the record is read so the stored type can be selected among
        /// the loaded items.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            string sql;
            SqlDataReader dr;
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            if (!IsPostBack)
            {
                //绑定下拉列表
                this.BindDroList();
                //绑定控件属性
                this.BindAttribute();
                sql = "select * from qp_crm_ScHuodong where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                dr = List.GetList(sql);
                if (dr != null)
                {
                    if (dr.Read())
                    {
                        Zhuti.Text = dr["Zhuti"].ToString();
                        // The type is set only when the stored value is among the items, since
                        // setting SelectedValue to a missing value throws.
                        if (LeiXing.Items.FindByValue(dr["LeiXing"].ToString()) != null) LeiXing.SelectedValue = dr["LeiXing"].ToString();
                        Fuzeren.Text = dr["Fuzeren"].ToString();
                        Feiyong.Text = dr["Feiyong"].ToString();
                        Didian.Text = dr["Didian"].ToString();
                        Shijian.Text = dr["Shijian"].ToString();
                        Jihua.Text = dr["Jihua"].ToString();
                        QingKuan.Text = dr["QingKuan"].ToString();
                        Zongjie.Text = dr["Zongjie"].ToString();
                        PingGu.Text = dr["PingGu"].ToString();
                        Beizhu.Text = dr["Beizhu"].ToString();
                    }
                }
                if (dr != null)
                {
                    dr.Close();
                }
            }
        }
        /// <summary>
        /// Reads only the first row of qp_crm_SaleUser; with no row the person dropdown is not
        /// bound at all, while the type dropdown is always bound.
        /// </summary>
        public void BindDroList()
        {
            string sql = "select contentuser from qp_crm_SaleUser";
            SqlDataReader dr = List.GetList(sql);
            if (dr != null)
            {
                if (dr.Read())
                {
                    string str = null;
                    // Splits the stored list and quotes each name, so "a,b" gives "'a','b','0'";
                    // the closing '0' takes up the comma left after the last name.
                    string[] group = ("" + dr["contentuser"].ToString() + "").Split(',');
                    System.Collections.ArrayList al = new System.Collections.ArrayList();
                    for (int i = 0; i < group.Length; i++)
                    {
                        str = str + "'" + group[i] + "',";
                    }
                    str = str + "'0'";
                    sql = "select realname from qp_crm_Username where  username in (" + str + ")";
                    list.Bind_DropDownList_kong(normalcontent, sql, "realname", "realname");
                }
            }
            if (dr != null)
            {
                dr.Close();
            }
            // Type items come from rows with type 27 that are not flagged deleted, with the id as
            // value and Name as text.
            sql = "select * from qp_crm_DataFile where type=27 and ifdel=0";
            list.Bind_DropDownList_kong(LeiXing, sql, "id", "Name");
        }
        public void BindAttribute()
        {
            Shijian.Attributes.Add("readonly", "readonly");
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";
        }
        /// <summary>
        /// Overwrites every column from the form; int.Parse on the query id throws for a missing or
        /// non-numeric id before anything is written.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            string sql = "Update qp_crm_ScHuodong   Set Zhuti='" + List.GetFormatStr(Zhuti.Text) + "',LeiXing='" + List.GetFormatStr(LeiXing.SelectedValue) + "',Fuzeren='" + List.GetFormatStr(Fuzeren.Text) + "',Feiyong='" + List.GetFormatStr(Feiyong.Text) + "',Didian='" + List.GetFormatStr(Didian.Text) + "',Shijian='" + List.GetFormatStr(Shijian.Text) + "',Jihua='" + List.GetFormatStr(Jihua.Text) + "',QingKuan='" + List.GetFormatStr(QingKuan.Text) + "',Zongjie='" + List.GetFormatStr(Zongjie.Text) + "',PingGu='" + List.GetFormatStr(PingGu.Text) + "',Beizhu='" + List.GetFormatStr(Beizhu.Text) + "'  where id='" + int.Parse(Request.QueryString["id"]) + "'";
            List.ExeSql(sql);
            List.InsertLog("修改市场活动[" + Zhuti.Text + "]", "市场活动");
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='ScHuodong.aspx'</script>");
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("ScHuodong.aspx");
        }
    }
}
