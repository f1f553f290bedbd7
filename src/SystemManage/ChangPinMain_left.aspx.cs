/*
 * Builds a TreeView of qp_crm_ChangPinLx categories by recursive queries on ParentNodesID,
 * starting from 0 for top-level rows. Each node is a link that opens ChangPinMain_list.aspx for
 * its id in the nextrform frame. When the table has no rows, showtitle holds a link for adding the
 * first category; otherwise it is empty.
 */
using ixvetro.Public; using System; using System.Data; using System.Data.SqlClient; using System.Configuration; using System.Collections; using System.Web; using System.Web.Security; using System.Web.UI; using System.Web.UI.WebControls; using System.Web.UI.WebControls.WebParts; using System.Web.UI.HtmlControls;

//--.产品分类维护
namespace mivetia.SystemManage

{
    public class ChangPinMain_left : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TreeView ListTreeView;
        Db List = new Db();
        public string showtitle;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                // The return matters because the tree and permission code below would otherwise
                // run against a missing session.
                return;
            }
            // The tree is built on every request, postbacks included, because there is no
            // IsPostBack check.
            BindTree(ListTreeView.Nodes, 0);
            List.QuanXianVis(this.ListTreeView, "llll6", Session["perstr"].ToString());
            string SqlString = "select * from qp_crm_ChangPinLx ";
            SqlDataReader DataRead = List.GetList(SqlString);
            // Reading a single row is enough to tell whether any category exists.
            if (DataRead.Read())
            {
                showtitle = "";
            }
            else
            {
                showtitle = "<a href='ChangPinLx_add.aspx?typeid=0' target='nextrform'>增加分类</a>";
            }
            DataRead.Close();
        }

        /// <summary>
        /// Adds the children of IDStr to Nds, then recurses into each new node with that node's id.
        /// The order of ids fixes the sibling order. A cycle in ParentNodesID would recurse without
        /// end.
        /// </summary>
        private void BindTree(TreeNodeCollection Nds, int IDStr)
        {
            string SqlString = "select id,Name,ParentNodesID from qp_crm_ChangPinLx where ParentNodesID=" + IDStr.ToString() + " order by id asc";
            SqlDataReader DataRead = List.GetList(SqlString);
            while (DataRead.Read())
            {
                if (IDStr == 0)
                {
                    TreeNode newTreeNode1 = new TreeNode();
                    newTreeNode1.Value = DataRead["ID"].ToString();
                    int SubsetsID = int.Parse(DataRead["ID"].ToString());
                    newTreeNode1.ImageUrl = "/images/menu/Menu49.gif";
                    // The name is HTML-encoded, while the id is an int from int.Parse, so neither
                    // can break the link markup.
                    newTreeNode1.Text = " <a href='ChangPinMain_list.aspx?typeid=" + SubsetsID + "' target=nextrform >" + HttpUtility.HtmlEncode(DataRead["Name"].ToString()) + "</a>";
                    newTreeNode1.SelectAction = TreeNodeSelectAction.None;
                    newTreeNode1.Expanded = false;
                    Nds.Add(newTreeNode1);
                    // Nds[Nds.Count - 1] is the node just added, so its children are attached
                    // beneath it.
                    BindTree(Nds[Nds.Count - 1].ChildNodes, SubsetsID);//开始递归进行绑定
                }
                else
                {
                    TreeNode newTreeNode1 = new TreeNode();
                    newTreeNode1.Value = DataRead["ID"].ToString();
                    int SubsetsID = int.Parse(DataRead["ID"].ToString());
                    newTreeNode1.ImageUrl = "/images/menu/Menu49.gif";
                    newTreeNode1.Text = " <a href='ChangPinMain_list.aspx?typeid=" + SubsetsID + "'target=nextrform >" + HttpUtility.HtmlEncode(DataRead["Name"].ToString()) + "</a>";
                    newTreeNode1.SelectAction = TreeNodeSelectAction.None;
                    newTreeNode1.Expanded = false;
                    Nds.Add(newTreeNode1);
                    BindTree(Nds[Nds.Count - 1].ChildNodes, SubsetsID);//开始递归进行绑定
                }
            }
            // Each level closes its own reader only after all its children have been built.
            DataRead.Close();

        }
    }
}
