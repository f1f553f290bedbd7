/*
 * Shows one read-only record from qp_crm_JiHui, chosen by the "id" query string value. On first
 * load, after a session check, it reads the row through the Db helper and fills the labels. Dates
 * are cut to short date form, and coded columns are turned into display names by TypeCode lookups
 * against qp_crm_Customer and qp_crm_DataFile. The KhId and JieduanId text boxes keep the raw ids
 * next to those names.
 */
namespace mivetia.PublicPage
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;

    /// <summary>
    ///机会查看
    /// </summary>
    public class JiHui_show1 : System.Web.UI.Page {

        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label Zhuti;
        protected Label KhName;
        protected Label Shijian;
        protected Label Laiyuan;
        protected Label Tigongren;
        protected Label Xuqiu;
        protected Label QdRiqi;
        protected Label Jine;
        protected Label Jieduan;
        protected Label Keneng;
        protected Label Zhuangtai;
        protected Label Beizhu;
        protected Label Realname;
        protected Label NowTimes;
        protected TextBox KhId;
        protected TextBox JieduanId;

        /// <summary>
        /// Data helper for the query and the TypeCode lookups; Page_Load builds the
        /// BindDrowDownList wrapper on it.
        /// </summary>
        private ixvetro.Public.Db List = new ixvetro.Public.Db();
        private ixvetro.Public.BindDrowDownList list = null;

        protected void Page_Load(object sender, EventArgs e) {
            list = new ixvetro.Public.BindDrowDownList(List);


	            string str;
	            System.Data.SqlClient.SqlDataReader dr;

	            // With no username in session, the page writes a script that alerts and sends the
	            // parent window to the main page, then ends the response so nothing below runs.
	            if (Session["username"] == null){
	                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</" + "script>");
	                Response.End();
	                return;
	            }

	            // Filled only on the first request; on postback the controls keep their values
	            // through view state.
	            if (!this.Page.IsPostBack){

	                
	                // The id is passed through GetFormatStr and placed inside the quoted WHERE
	                // value.
	                str = "select * from qp_crm_JiHui where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
	                dr = List.GetList(str);

	                // A null reader or no matching row leaves every label empty.
	                if (dr != null && dr.Read()){
                        KhName.Text = List.TypeCode("qp_crm_Customer", dr["KhId"].ToString());
                        KhId.Text = dr["KhId"].ToString();
                        // An empty date column gives an empty string here, so Convert.ToDateTime
                        // throws.
                        Shijian.Text = Convert.ToDateTime(dr["Shijian"].ToString()).ToShortDateString();
                        Zhuti.Text = dr["Zhuti"].ToString();
                         Laiyuan.Text = List.TypeCode("qp_crm_DataFile", dr["Laiyuan"].ToString());
                         Tigongren.Text = dr["Tigongren"].ToString();
                        Xuqiu.Text = dr["Xuqiu"].ToString();
                        QdRiqi.Text = Convert.ToDateTime(dr["QdRiqi"].ToString()).ToShortDateString();
                        Jine.Text = dr["Jine"].ToString();
                        Jieduan.Text = List.TypeCode("qp_crm_DataFile", dr["Jieduan"].ToString());
                        Keneng.Text = dr["Keneng"].ToString();
                        // Each status digit becomes a word, e.g. "2" becomes 成功. None of the
                        // replacement words contain digits, so later Replace calls leave earlier
                        // output alone.
                        Zhuangtai.Text = dr["Zhuangtai"].ToString().Replace("1", "跟踪").Replace("2", "成功").Replace("3", "失败").Replace("4", "搁置").Replace("5", "失效"); 
                        Beizhu.Text = dr["Beizhu"].ToString();
                        // Holds the raw stage id, while Jieduan above shows its looked-up name.
                        JieduanId.Text=dr["Jieduan"].ToString();
                        Realname.Text = dr["Realname"].ToString();
                        NowTimes.Text = Convert.ToDateTime(dr["NowTimes"].ToString()).ToShortDateString();
                     }
	                // The reader is closed whether or not a row was read.
	                if (dr != null){
	                    dr.Close();
	                }
	            }


        }

       

    }
}
