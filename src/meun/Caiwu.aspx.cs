/*
 * Builds a menu from TreeView9 that keeps only the nodes the signed-in user may see. Every request
 * checks for the session permission string, and then BindTheTree walks the tree, removing each
 * node whose Value is not found inside that string and going down into the nodes it keeps.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace mivetia.meun
{
    public class Caiwu : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TreeView TreeView9;

        protected void Page_Load(object sender, EventArgs e)
        {
         
            // A missing permission string ends the response after an alert script moves the parent
            // window.
            if (Session["perstr"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }

            else 
            {
                String UserPerStr = Session["perstr"].ToString();
                BindTheTree(TreeView9.Nodes, UserPerStr);
            }
        }
        /// <summary>
        /// Walks one level of nodes. A node that fails the check is removed together with its
        /// children, and only the nodes that pass have their children checked.
        /// </summary>
        protected void BindTheTree(TreeNodeCollection Nds, string UserPerStr)
        {
            for (int k = 0; k < Nds.Count; k++)
            {
                if (StrIFInStr(Nds[k].Value.ToString(),UserPerStr) == false)
                {
                    Nds.Remove(Nds[k]);
                    // After a removal the next node moves into index k, so k is stepped back to
                    // check it. For example, with nodes A, B and C, removing B at index 1 puts C
                    // at 1, and k-- followed by k++ checks index 1 again.
                    k--;
                }
                else
                {
                    BindTheTree(Nds[k].ChildNodes, UserPerStr);
                }
            }
        }

        /// <summary>
        /// True when Str1 occurs anywhere in Str2 as a substring, so a value also matches as part
        /// of a longer code in the permission string.
        /// </summary>
        bool StrIFInStr(string Str1,string Str2)
        {
           if (Str2.IndexOf(Str1) < 0)
            {
                return false;
            }else
           {
               return true;
           }

        }
    }
}
