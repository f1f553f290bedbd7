/*
 * Shows one product record read-only. On the first load it fetches the qp_crm_ChangPin row whose
 * id matches the query string and copies each column into a label. The type id is also turned into
 * a display name through List.TypeCode. A request with no "username" session value gets an alert
 * script that sends the parent window to /main_d.aspx, and the response ends before any query
 * runs. Postbacks read nothing, so the labels keep what view state restored.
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

namespace mivetia.SystemManage
{
    public class ChangPinMain_list_show : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox Number;
        protected Label Mingcheng;
        protected Label typename;
        protected Label Guige;
        protected Label BianHao;
        protected Label ZhuangTai;
        protected Label Xinghao;
        protected Label Danwei;
        protected Label Jiage;
        protected Label CbJiage;
        protected Label JSKucun;
        protected Label CeLueLS;
        protected Label CeLueJT;
        protected Label CeLueZF;
        protected Label CeLueVIP;
        protected Label ZheKou;
        protected Label ShuoMing;
        protected Label JiShu;
        protected Label ChangJian;
        protected Label BeiZhu;
        protected System.Web.UI.WebControls.Image TuPian;
        protected TextBox typeid;

        /// <summary>
        /// One helper instance per page object, used for the product query and the type-name
        /// lookup.
        /// </summary>
        Db List = new Db();

        protected void Page_Load(object sender, EventArgs e)
        {


            // This check sits before the IsPostBack branch, so it guards first loads and postbacks
            // alike; Response.End stops the request before the query below.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }

            if (!Page.IsPostBack)
            {


                string s;
                // The id goes through List.GetFormatStr and is compared as a quoted literal. Only
                // the first row is read, so if nothing matches, every label stays empty.
                s = "select * from qp_crm_ChangPin where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                SqlDataReader dr;
                dr = List.GetList(s);
                if (dr != null && dr.Read())
                {

                    Mingcheng.Text = dr["Mingcheng"].ToString();
                    typeid.Text = dr["typeid"].ToString();
                    // typeid is kept raw in a text box and also resolved to a name from
                    // qp_crm_ChangPinLx.
                    typename.Text = List.TypeCode("qp_crm_ChangPinLx", dr["typeid"].ToString());

                    BianHao.Text = dr["BianHao"].ToString();
                    Guige.Text = dr["Guige"].ToString();

                    ZhuangTai.Text = dr["ZhuangTai"].ToString();
                    Xinghao.Text = dr["Xinghao"].ToString();

                    Danwei.Text = dr["Danwei"].ToString();
                    Jiage.Text = dr["Jiage"].ToString();
                    CbJiage.Text = dr["CbJiage"].ToString();
                    CeLueLS.Text = dr["CeLueLS"].ToString();
                    CeLueJT.Text = dr["CeLueJT"].ToString();


                    CeLueZF.Text = dr["CeLueZF"].ToString();
                    CeLueVIP.Text = dr["CeLueVIP"].ToString();
                    // Prefixing "/" makes the stored path site-root-relative: a stored
                    // uploads/a.jpg becomes /uploads/a.jpg, and an empty column gives just "/".
                    TuPian.ImageUrl = "/" + dr["TuPian"].ToString();
                    // Unlike the other fields, these four long-text columns pass through
                    // List.TbToLb before display.
                    ZheKou.Text = List.TbToLb(dr["ZheKou"].ToString());
                    ShuoMing.Text = List.TbToLb(dr["ShuoMing"].ToString());
                    JiShu.Text = List.TbToLb(dr["JiShu"].ToString());
                    ChangJian.Text = List.TbToLb(dr["ChangJian"].ToString());
                    BeiZhu.Text = dr["BeiZhu"].ToString();
                    // Each Replace acts on every matching character, so a stored 1 shows 是 and 2
                    // shows 否; other values pass through unchanged.
                    JSKucun.Text = dr["JSKucun"].ToString().Replace("1", "是").Replace("2", "否");

                }

                // The reader is closed whether or not a row was found; the null check mirrors the
                // one guarding Read.
                if (dr != null)
                {
                    dr.Close();
                }




            }



        }


    }

}
