/*
 * Makes Enter in KeHuName click Button3 and Enter in QAName click Button1. Returning false cancels
 * the browser's default form submit, so only the intended button fires.
 */
using ixvetro.Public;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.Sql;
using System.Data.SqlClient;
using FredCK.FCKeditorV2;

namespace mivetia.KHFW
{
    public partial class Default : System.Web.UI.Page
    {


        protected void Page_Load(object sender, EventArgs e)
        {
            // The key handlers are attached on the first request only.
            if (!this.Page.IsPostBack)
            {

                KeHuName.Attributes["onkeydown"] = "if (event.keyCode==13) { document.all.Button3.click(); return false;}";
                QAName.Attributes["onkeydown"] = "if (event.keyCode==13) { document.all.Button1.click(); return false;}";
            }
        }
    
    }
 }
