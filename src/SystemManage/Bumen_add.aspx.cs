/*
 * Adds a department row to qp_crm_UnitName beneath a chosen parent. Page_Load fills the parent
 * list with every unit in QxString order, each shown as its LineW text followed by its name, and
 * preselects the id from the query string. Button1_Click reads the parent's QxString and LineW,
 * derives the new row's QxString code and LineW prefix from the parent and its existing children,
 * and inserts the row. A child's code is the parent's code plus four characters: a three-digit
 * counter and a trailing "a". After saving, the page either reloads itself for another entry or
 * refreshes the left-hand frame.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using ixvetro.Public;
using System.Data.SqlClient;


namespace mivetia.SystemManage
{
    public class Bumen_add : System.Web.UI.Page
    {
        private Db List = new Db();
        private BindDrowDownList list = null;

        /// <summary>
        /// Page fields filled during Button1_Click: QxStringSta and LineWSta hold the parent's
        /// values, QxString and LineW the values computed for the new row.
        /// </summary>
        public string LineW, QxString, QxStringSta, LineWSta;

        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox Number;
        protected TextBox Name;
        protected DropDownList ParentNodesID;
        protected TextBox remark;
        protected CheckBox CheckBox1;
        protected Button Button1;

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
                // Binding happens only on the first request, so a postback keeps the parent the
                // user picked.
                if (!this.Page.IsPostBack)
                {
                    BindAttribute();
                    string strGroupSql = "select id,Linew+name as aaa  from qp_crm_UnitName order by QxString asc";
                    list.Bind_DropDownList_unit(ParentNodesID, strGroupSql, "id", "aaa");

                    if (Request.QueryString["id"] != null)
                    {
                        try
                        {
                            // Setting SelectedValue to a value missing from the list throws, so an
                            // unknown id falls back to "0".
                            ParentNodesID.SelectedValue = Request.QueryString["id"].ToString();
                        }
                        catch
                        {
                            ParentNodesID.SelectedValue = "0";
                        }
                    }
                }

            }
        }


        public void BindAttribute()
        {
            Button1.Attributes["onclick"] = "javascript:return chknull();";
        }

        protected void Button1_Click(object sender, EventArgs e)
        {

            // Reads the parent row; when nothing matches, as for the "0" choice, QxStringSta and
            // LineWSta stay null.
            string strs = "select top 1 * from qp_crm_UnitName where id='" + List.GetFormatStr(ParentNodesID.SelectedValue) + "' ";
            SqlDataReader dr = List.GetList(strs);
            if (dr.Read())
            {
                QxStringSta = dr["QxString"].ToString();
                LineWSta = dr["LineW"].ToString();
            }
            dr.Close();

            // A top-level department takes the highest existing top-level code, looks it up by
            // name in qp_crm_UnitNameKey, and uses the name of the next row by id as its own code;
            // with no such row, or no top-level unit yet, the code is "aaaaa".
            if (ParentNodesID.SelectedValue == "0")
            {
                string strs1 = "select top 1 * from qp_crm_UnitName where ParentNodesID='0' order by QxString desc";
                SqlDataReader dr1 = List.GetList(strs1);
                if (dr1 != null && dr1.Read())
                {
                    string strs2 = "select  top 1 * from qp_crm_UnitNameKey where id>(select  id  from qp_crm_UnitNameKey where name='" + dr1["QxString"] + "') order by name asc";
                    SqlDataReader dr2 = List.GetList(strs2);
                    if (dr2.Read())
                    {
                        QxString = dr2["name"].ToString();
                        LineW= "|-";
                    }
                    else
                    {
                        QxString = "aaaaa";
                        LineW = "|-";
                    }
                    dr2.Close();                        
                }
                else 
                {
                    QxString = "aaaaa";
                    LineW = "|-";
                
                }
                // dr1 can be null here, so the close is wrapped in a try that ignores the
                // exception.
                try
                {
                    dr1.Close();
                }
                catch
                {
                }
                
            }



            else
            {
                string strs1 = "select  * from qp_crm_UnitName where id='" + List.GetFormatStr(ParentNodesID.SelectedValue) + "'";
                SqlDataReader dr1 = List.GetList(strs1);
                if (dr1 != null && dr1.Read())
                {
                    // A five-character code marks a top-level parent, whose children are nine
                    // characters long.
                    if (dr1["QxString"].ToString().Length == 5)
                    {
                        // Finds the highest nine-character code containing the parent's code, i.e.
                        // the last existing child.
                        string strs2 = "select  top 1 * from qp_crm_UnitName where  QxString like '%" + dr1["QxString"].ToString() + "%' and  len(QxString)=9 order by QxString desc";
                        SqlDataReader dr2 = List.GetList(strs2);
                        if (dr2.Read())
                        {
                            string str = null;
                            // Takes the three digits before the trailing "a" and adds one: child
                            // "aaaab102a" gives "102", so the new code is the parent's code plus
                            // "103a"; with no child it is the parent's code plus "100a".
                            str = dr2["QxString"].ToString().Substring(dr2["QxString"].ToString().Length - 4, 3);
                            int y = int.Parse(str) + 1;
                            QxString = "" + QxStringSta + "" + y + "a";
                            LineW = "|---";
                        }
                        else
                        {
                            QxString = "" + QxStringSta + "100a";
                            LineW = "|---";

                        }
                        dr2.Close();
                    }
                    else
                    {
                        // For deeper parents the child length is the parent length plus four; SQL
                        // evaluates the text "len(QxString)=9+4" as 13.
                        string strs2 = "select  top 1 * from qp_crm_UnitName where  QxString like '%" + dr1["QxString"].ToString() + "%' and  len(QxString)=" + dr1["QxString"].ToString().Length + "+4 order by QxString desc";
                        SqlDataReader dr2 = List.GetList(strs2);
                        if (dr2.Read())
                        {
                            string str = null;
                            str = dr2["QxString"].ToString().Substring(dr2["QxString"].ToString().Length - 4, 3);

                            int y = int.Parse(str) + 1;
                            QxString = "" + QxStringSta + "" + y + "a";
                            // The prefix is "|-" plus two more dashes than the parent's LineW has
                            // characters: a parent "|---" of four characters gives "|-" plus six
                            // dashes.
                            LineW = "|-";

                            for (int a = 0; a < LineWSta.ToString().Length + 2; a++)
                            {
                                LineW = LineW + "-";
                            }
                        }
                        else
                        {
                            // When the parent has no child yet, this looks for codes of the
                            // parent's length sharing its prefix minus four characters; the parent
                            // itself matches, so the first child gets the parent's code plus
                            // "100a".
                            string strs4 = "select  top 1 * from qp_crm_UnitName where  QxString like '%" + dr1["QxString"].ToString().Substring(0, dr1["QxString"].ToString().Length - 4) + "%' and  len(QxString)=" + dr1["QxString"].ToString().Length + " order by QxString desc";
                            SqlDataReader dr4 = List.GetList(strs4);
                            if (dr4.Read())
                            {
                                QxString = "" + QxStringSta + "100a";
                                LineW = "|-";
                                for (int a = 0; a < LineWSta.ToString().Length + 2; a++)
                                {
                                    LineW = LineW + "-";
                                }
                            }
                        }
                        dr2.Close();
                    }
                }
                try
                {
                    dr1.Close();
                }
                catch
                {
                }

            }

            // Name, remark and the parent id go through GetFormatStr; LineW and QxString are
            // inserted as computed above.
            string strss = "insert into qp_crm_UnitName (Name,remark,ParentNodesID,LineW,QxString)" +
                " values (" +
                "'" + List.GetFormatStr(Name.Text) + "'" +
                ",'" + List.GetFormatStr(remark.Text) + "'" +
                ",'" + List.GetFormatStr(ParentNodesID.SelectedValue) + "'," +
                "'" + LineW + "','" + QxString + "')";
         
            
            List.ExeSql(strss);
            this.List.InsertLog("新增部门[" + Name.Text + "]", "部门管理");
            // With CheckBox1 checked the page reloads for another entry, keeping the parent id
            // URL- and JavaScript-encoded in the query string; otherwise the nexthead frame of the
            // parent window is sent to Bumen_left.aspx.
            if (CheckBox1.Checked == true)
            {
                if (Request.QueryString["id"] != null)
                {  
                    Response.Write("<script language=javascript>alert('提交成功！'); window.location = 'Bumen_add.aspx?id=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Request.QueryString["id"].ToString())) + "'</script>");
                }
                else
                {
                    Response.Write("<script language=javascript>alert('提交成功！'); window.location = 'Bumen_add.aspx'</script>");
                }
            }
            else
            {
                Response.Write("<script language=javascript>alert('提交成功！'); window.parent.nexthead.location = 'Bumen_left.aspx'</script>");
            }
        }
    }
}
