/*
 * Creates a qp_crm_username row. The first load fills the department, post, role and Shengfen
 * dropdowns from their tables. On save, a Username that already exists stops with an alert.
 * Otherwise the chosen role's Perstr is copied into ResponQx, an MD5 hash of the password is
 * stored, the row is inserted and the addition is logged.
 */
using System;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace mivetia.SystemManage
{
    public partial class username_add : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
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
                if (!Page.IsPostBack)
                {
                    // Department items show Linew joined to name and are ordered by QxString.
                    string mysqlstr = "select id,Linew+name as aaa  from qp_crm_UnitName order by QxString asc";
                    list.Bind_DropDownList_kong(BuMenId, mysqlstr, "id", "aaa");
                    string Sqlstr1 = "select id,name  from qp_crm_PostName order by id asc";
                    list.Bind_DropDownList_kong(Zhiweiid, Sqlstr1, "id", "name");
                    string Sqlstr2 = "select id,name  from qp_crm_Respon order by id asc";
                    list.Bind_DropDownList_kong(JueseId, Sqlstr2, "id", "name");

                    string sfSql = "select * from qp_crm_DataFile where type in (70) and ifdel=0";
                    list.Bind_DropDownList_kong(Shengfen, sfSql, "id", "name");
                    BindAttribute();

                }
            }
        }
        public void BindAttribute()
        {
            Button2.Attributes["onclick"] = "javascript:return showwait();";
            Button1.Attributes["onclick"] = "javascript:return chknull();";
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("username.aspx");
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            // HashPasswordForStoringInConfigFile returns the digest as an uppercase hex string,
            // and that string is what goes into the Password column.
            string mingmi = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(Password.Text, "MD5");
            string mychkstr = "select * from qp_crm_username where Username='" + List.GetFormatStr(Username.Text) + "'";
            SqlDataReader chklist;

            chklist = List.GetList(mychkstr);
            if (chklist.Read() == true)
            {
                Response.Write("<script language=javascript>alert('此用户名在用户管理中已经存在，不能重复！');</script>");
            }
            else
            {
                chklist.Close();

                // Sid is written unquoted into the insert: -1 when no Shengfen is chosen,
                // otherwise the selected value, which must therefore be numeric.
                string sfid = "-1";
                if (Shengfen != null && !Shengfen.SelectedValue.Equals(""))
                {
                    sfid = Shengfen.SelectedValue;
                }

                string perstr = null;

                // perstr stays null when the role has no row. Concatenating null yields an empty
                // quoted ResponQx in the insert.
                string sqlstr1 = "select Perstr from qp_crm_Respon where id='" + JueseId.SelectedValue + "'";

                SqlDataReader mylist;

                mylist = List.GetList(sqlstr1);
                if (mylist.Read() == true)
                {
                    perstr = mylist["Perstr"].ToString();

                }
                mylist.Close();

                // settime is now and lasttime is one day earlier, both formatted with the server
                // culture's DateTime.ToString.
                string strsql = "insert into qp_crm_username (ShouJi,Username,Password,Realname,UnitId,ResponId,PostId,Email,Iflogin,Sex,Remark,settime,ResponQx,lasttime,Sid) values ('" + List.GetFormatStr(ShouJi.Text) + "','" + List.GetFormatStr(Username.Text) + "','" + mingmi + "','" + List.GetFormatStr(Realname.Text) + "','" + BuMenId.SelectedValue + "','" + JueseId.SelectedValue + "','" + Zhiweiid.SelectedValue + "','" + List.GetFormatStr(Email.Text) + "','" + Iflogin.SelectedValue + "','" + Sex.SelectedValue + "','" + List.GetFormatStr(Remark.Text) + "','" + System.DateTime.Now.ToString() + "','" + perstr + "','" + System.DateTime.Now.AddDays(-1).ToString() + "'," + sfid + ")";
                List.ExeSql(strsql);
                List.InsertLog("新增用户[" + Realname.Text + "]", "用户管理");
                // The success alert then moves the window to the user list page.
                Response.Write("<script language=javascript>alert('提交成功！');window.location.href='username.aspx'</script>");

            }
        }
}
}
