/*
 * Builds a pop-up product picker as a TreeView: categories come from qp_crm_ChangPinLx, and each
 * category's qualifying products from qp_crm_ChangPin appear as checkable leaves. BindTree
 * recurses from parent id 0, adding each category, then its subcategories, then its products.
 * Products whose id appears in the requeststr query value start checked. The button handler joins
 * the checked values and texts into two comma-terminated strings and registers a startup script
 * that passes both to sendFromChild.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

namespace mivetia.OpenWindows
{
    public class OpenChangPinList : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label Label1;
        protected TreeView ListTreeView;
        protected Label Message;
        protected Label Message1;
        protected Button bbb1;

        ixvetro.Public.Db List = new ixvetro.Public.Db();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                // The tree is built only on first load; on postbacks its nodes come back from view
                // state and the check states from the posted form.
                BindTree(this.ListTreeView.Nodes, 0);
                string strsql = "select id from qp_crm_ChangPinLx ";
                SqlDataReader s = List.GetList(strsql);
                // Only whether at least one category exists matters here: Label1 shows a message
                // when the category table is empty and is cleared otherwise.
                if (s.Read())
                {
                    Label1.Text = "";
                }
                else
                {
                    Label1.Text = "无相关产品分类";
                }
                s.Close();
            }
        }

        /// <summary>
        /// IDStr is the parent category id, and 0 selects the root categories. The top-level and
        /// nested branches differ only in the leading space added to nested category text.
        /// </summary>
        private void BindTree(TreeNodeCollection Nds, int IDStr)
        {
            // Ordered by id, so sibling categories appear in ascending id order.
            string strsql = "select id,Name,ParentNodesID from qp_crm_ChangPinLx where ParentNodesID=" + IDStr.ToString() + " order by id asc";
            SqlDataReader s = List.GetList(strsql);
            while (s.Read())
            {
                if (IDStr == 0)
                {
                    TreeNode newNode = new TreeNode();
                    newNode.Value = s["ID"].ToString();
                    int TypeID = int.Parse(s["ID"].ToString());
                    newNode.ImageUrl = "/images/menu/Menu49.gif";
                    newNode.Text = "" + HttpUtility.HtmlEncode(s["Name"].ToString()) + "";
                    // Category nodes expand when clicked and start collapsed, while products use
                    // SelectAction.None and respond only through their checkbox.
                    newNode.SelectAction = TreeNodeSelectAction.Expand;
                    newNode.Expanded = false;
                    Nds.Add(newNode);
                    // Recursing before the product query places subcategory nodes ahead of this
                    // category's own products among its children.
                    BindTree(Nds[Nds.Count - 1].ChildNodes, TypeID);
                    //加载产品
                    string strsql2 = "select  id,Mingcheng,Danwei  from [qp_crm_ChangPin]   where JSKucun='1' and typeid='" + TypeID + "' and ifdel=0 and ZhuangTai='正常' order by id desc";
                    // Lists only products with JSKucun '1', ifdel 0 and the given ZhuangTai value,
                    // newest id first.
                    SqlDataReader s2 = List.GetList(strsql2);
                    while (s2.Read())
                    {
                        TreeNode newNode1 = new TreeNode();
                        newNode1.Value = s2["ID"].ToString();
                        int CpID = int.Parse(s2["ID"].ToString());
                        newNode1.ImageUrl = "/images/menu/asset.gif";
                        newNode1.Text = "" + s2["Mingcheng"].ToString() + "(" + s2["Danwei"].ToString() + ")";
                        newNode1.SelectAction = TreeNodeSelectAction.None;
                        newNode1.Expanded = true;
                        newNode1.ShowCheckBox = true;

                        // Wrapping both the list and the id in commas makes the match whole-token.
                        // Example: requeststr "3,12" becomes ",3,12,", so id 12 matches ",12," but
                        // id 2 does not. requeststr must be present in the query string, since
                        // ToString is called on it.
                        if ((("," + Request.QueryString["requeststr"].ToString() + ",").IndexOf("," + newNode1.Value + ",") < 0))
                        {
                            newNode1.Checked = false;
                        }
                        else
                        {
                            newNode1.Checked = true;
                        }
                        newNode.ChildNodes.Add(newNode1);
                    }
                    s2.Close();
                }
                else
                {
                    TreeNode newNode = new TreeNode();
                    newNode.Value = s["ID"].ToString();
                    int TypeID = int.Parse(s["ID"].ToString());
                    newNode.ImageUrl = "/images/menu/Menu49.gif";
                    newNode.Text = " " + HttpUtility.HtmlEncode(s["Name"].ToString()) + "";
                    newNode.SelectAction = TreeNodeSelectAction.Expand;
                    newNode.Expanded = false;
                    Nds.Add(newNode);
                    BindTree(Nds[Nds.Count - 1].ChildNodes, TypeID);
                    string strsql2 = "select  id,Mingcheng,Danwei  from [qp_crm_ChangPin]   where JSKucun='1' and typeid='" + TypeID + "' and ifdel=0 and ZhuangTai='正常' order by id desc";
                    SqlDataReader s2 = List.GetList(strsql2);
                    while (s2.Read())
                    {
                        TreeNode newNode1 = new TreeNode();
                        newNode1.Value = s2["ID"].ToString();
                        int CpID = int.Parse(s2["ID"].ToString());
                        newNode1.ImageUrl = "/images/menu/asset.gif";
                        newNode1.Text = "" + s2["Mingcheng"].ToString() + "(" + s2["Danwei"].ToString() + ")";
                        newNode1.SelectAction = TreeNodeSelectAction.None;
                        newNode1.Expanded = true;
                        newNode1.ShowCheckBox = true;

                        if ((("," + Request.QueryString["requeststr"].ToString() + ",").IndexOf("," + newNode1.Value + ",") < 0))
                        {
                            newNode1.Checked = false;
                        }
                        else
                        {
                            newNode1.Checked = true;
                        }
                        newNode.ChildNodes.Add(newNode1);
                    }
                    s2.Close();

                }

            }
            s.Close();
        }

        protected void Button1_Click(object sender, EventArgs e)
        {

            if (ListTreeView.CheckedNodes.Count > 0)
            {
                Message.Text = "";
                Message1.Text = "";
                foreach (TreeNode node in ListTreeView.CheckedNodes)
                {
                    // Each value and text gets a trailing comma. Example: checking products 5 and
                    // 8 gives "5,8,", and their texts are joined the same way.
                    Message.Text += node.Value + ",";
                    Message1.Text += node.Text + ",";
                }
            }
            else
            {
                Message.Text = "";
                Message1.Text = "";
            }
            System.Web.UI.ClientScriptManager cs = Page.ClientScript;
            Type cstype = this.GetType();
            // Both strings are JavaScript-string-encoded before going into the single-quoted
            // arguments. The script runs when the page reloads after this postback.
            cs.RegisterStartupScript(cstype, "starup", "<script language= 'javascript'>sendFromChild('" + HttpUtility.JavaScriptStringEncode(Message.Text) + "','" + HttpUtility.JavaScriptStringEncode(Message1.Text) + "');</script>");
        }

    }
}
