/*
 * Removes nodes from the TreeView9 menu whose Value does not appear in the session permission
 * string. This runs on every request, including postbacks. Pruning is recursive: a kept node has
 * its children checked, and a removed node takes its whole subtree with it.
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
    public partial class Caigou : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // This checks perstr, not username, since the permission string is all the menu needs.
            if (Session["perstr"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                string perstr = Session["perstr"].ToString();

                BindTheTree(this.TreeView9.Nodes, perstr);
            }
        }
        /// <summary>
        /// 根据权限列表确定树节点是否要显示
        /// </summary>
        protected void BindTheTree(TreeNodeCollection Nds,
            string UserPerStr)
        {
            for (int i = 0; i < Nds.Count; i++)
            {
                // After a removal the later nodes shift left; with nodes A, B, C and B not
                // allowed, B is removed at i=1, i becomes 0, the loop raises it back to 1, and C
                // is checked next.
                if (!StrIFInStr(Nds[i].Value.ToString(), UserPerStr))
                {
                    Nds.Remove(Nds[i]);
                    i = i - 1;
                }
                else
                {
                    // Children are only visited when their parent is kept.
                    BindTheTree(Nds[i].ChildNodes, UserPerStr);
                }
            }
        }

        /// <summary>
        /// 判断String1 是否为 String2 的子串
        /// </summary>
        private bool StrIFInStr(string Str1, string Str2)
        {
            // A plain culture-sensitive substring test; ab1 is found in xx,ab1,yy, and an empty
            // Value gives IndexOf 0, so such a node is always kept.
            if (Str2.IndexOf(Str1) < 0)
            {
                return false;
            }
            return true;
        }
    }
}
