/*
 * Edits one qp_crm_Username record chosen by the id query value. The first load fills four
 * drop-downs from their lookup tables, then selects the stored ids in them and copies the other
 * fields into the form. Button1_Click reads the chosen role's Perstr from qp_crm_Respon and writes
 * it to ResponQx along with the edited fields. It stores the Shengfen choice in Sid, or -1 if
 * there is none, then logs the change and returns to username.aspx.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ixvetro.Public;

namespace mivetia.SystemManage
{
    public partial class username_update : System.Web.UI.Page
    {
        Db List = new Db();
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (list == null)
            {
                list = new ixvetro.Public.BindDrowDownList(List);
            }

            string sql; SqlDataReader rd;
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (!IsPostBack)
            {
                // The lists must be bound before the SelectedValue assignments below. Setting
                // SelectedValue to a value that no item holds throws ArgumentOutOfRangeException,
                // so each stored id has to exist among the bound rows. Unit entries show Linew
                // joined to name and are ordered by QxString.
                sql = "select id,Linew+name as aaa  from qp_crm_UnitName order by QxString asc";
                list.Bind_DropDownList_kong(BuMenId, sql, "id", "aaa");
                sql = "select id,name  from qp_crm_PostName order by id asc";
                list.Bind_DropDownList_kong(Zhiweiid, sql, "id", "name");
                sql = "select id,name  from qp_crm_Respon order by id asc";
                list.Bind_DropDownList_kong(JueseId, sql, "id", "name");
                // Rows that DataFile_add inserts carry ifdel '0', so its new entries of type 70
                // appear in this list.
                sql = "select * from qp_crm_DataFile where type in (70) and ifdel=0"; list.Bind_DropDownList_kong(Shengfen, sql, "id", "name");


                sql = "select * from qp_crm_Username where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                rd = List.GetList(sql);
                if (rd != null && rd.Read())
                {
                    Username.Text = rd["Username"].ToString();
                    Realname.Text = rd["Realname"].ToString();

                    BuMenId.SelectedValue = rd["UnitId"].ToString();
                    JueseId.SelectedValue = rd["ResponId"].ToString();
                    Zhiweiid.SelectedValue = rd["PostId"].ToString();
                    Email.Text = rd["Email"].ToString();
                    ShouJi.Text = rd["ShouJi"].ToString();
                    Iflogin.SelectedValue = rd["Iflogin"].ToString();

                    Sex.SelectedValue = rd["Sex"].ToString();
                    Remark.Text = rd["Remark"].ToString();
                    Shengfen.SelectedValue = rd["Sid"].ToString();
                }

                if (rd != null)
                {
                    rd.Close();
                }
                BindAttribute();
            }
        }

        /// <summary>
        /// 绑定控件事件
        /// </summary>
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
            string perstr = null;
            // The role's Perstr is copied into ResponQx at save time. If no role row matches,
            // perstr stays null, which concatenates as an empty string and gives ResponQx=''.
            string sql = "select Perstr from qp_crm_Respon where id='" + List.GetFormatStr(JueseId.SelectedValue) + "'";
            SqlDataReader rd = List.GetList(sql);
            if (rd.Read())
            {
                perstr = rd["Perstr"].ToString();
            }

            rd.Close();

            // Sid is written without quotes, so only a value that parses as an int is used. An
            // empty selection or non-numeric text leaves "-1". For example, "12" is written as
            // Sid=12 and "" as Sid=-1.
            string sheng = "-1";
            int shengId;
            if (Shengfen != null)
                if (!Shengfen.SelectedValue.Equals("") && Shengfen != null && int.TryParse(Shengfen.SelectedValue, out shengId))
                {
                    sheng = Shengfen.SelectedValue;
                }
            // The id goes through int.Parse, so a missing or non-numeric id throws before ExeSql
            // runs. Username is not among the updated columns, so it cannot be changed here.
            sql = "Update qp_crm_Username  Set Realname='" + List.GetFormatStr(Realname.Text) + "'" +
                ",UnitId='" + List.GetFormatStr(BuMenId.SelectedValue) + "'" +
                ",ResponId='" + List.GetFormatStr(JueseId.SelectedValue) + "'" +
                ",PostId='" + List.GetFormatStr(Zhiweiid.SelectedValue) + "'" +
                ",Email='" + List.GetFormatStr(Email.Text) + "'" +
                 ",ShouJi='" + List.GetFormatStr(ShouJi.Text) + "'" +
                 ",Iflogin='" + List.GetFormatStr(Iflogin.SelectedValue) + "'" +
                 ",Sex='" + List.GetFormatStr(Sex.SelectedValue) + "'" +
                 ",Remark='" + List.GetFormatStr(Remark.Text) + "'" +
                 ",ResponQx='" + perstr + "'" +
                 ",Sid=" + sheng +
                 "" +
                 "  where id='" + int.Parse(Request.QueryString["id"]) + "'";
            List.ExeSql(sql);
            List.InsertLog("修改用户[" + Realname.Text + "]", "用户管理");



            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='username.aspx'</script>");
        }

    }
}
