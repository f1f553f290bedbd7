/*
 * Trims the TreeView9 menu to what the session's permission string allows. On every request it
 * walks the tree, removes any node whose value is not found inside Session["perstr"], and recurses
 * only into nodes that stay.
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
    public class Shichang : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TreeView TreeView9;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Without perstr the request ends after a script sends the parent window to
            // /main_d.aspx.
            if (Session["perstr"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                string UserPerStr = Session["perstr"].ToString();
                BindTheTree(this.TreeView9.Nodes, UserPerStr);
            }
        }
        protected void BindTheTree(TreeNodeCollection Nds, string UserPerStr)
        {
            for (int i = 0; i < Nds.Count; i++)
            {
                if (StrIFInStr(Nds[i].Value.ToString(), UserPerStr) == false)
                {
                    // After a removal the next node shifts into position i, so i is stepped back
                    // to test that node on the next pass.
                    Nds.Remove(Nds[i]);
                    i--;
                }
                else
                {
                    BindTheTree(Nds[i].ChildNodes, UserPerStr);
                }
            }
        }

        private bool StrIFInStr(string Str1, string Str2)
        {
            // A plain substring test, so a value found anywhere in the permission string passes.
            // Example: "ab" passes against "xabc", and an empty value always passes because
            // IndexOf returns 0 for it.
            if (Str2.IndexOf(Str1) < 0)
            {
                return false;
            }
            return true;
        }
    }
}
