/*
 * Builds a product picker page: a TreeView of product categories read from qp_crm_ChangPinLx, with
 * the products of each category hung under it as links. Page_Load picks one of two recursive
 * builders from the "type" query value, and both start at parent id 0. Each call reads one level
 * of categories, recurses into every category before listing that category's products, and uses
 * the shared Db instance for every query. It then sets showtitle from whether any category row
 * exists.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace mivetia.OpenWindows
{
    public partial class OpenChangPinLeft : System.Web.UI.Page
    {
        /// <summary>
        /// Shared Db helper. The page uses it for every query, including the nested ones opened
        /// while an outer reader is still being read.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        /// <summary>
        /// Empty when at least one category row exists; otherwise a fixed message.
        /// </summary>
        public string showtitle;
        /// <summary>
        /// The tree is built on every load, before the category check, so an empty table simply
        /// gives an empty tree plus the message.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            string strSql;

            SqlDataReader sdr;

            // Any non-empty "type" value selects BindTree1, which keeps only products with
            // JSKucun=1. A missing or empty value lists all matching products.
            if (!string.IsNullOrEmpty(Request.QueryString["type"]))
            {
                // 0 is the ParentNodesID of top-level categories, so the walk starts from the
                // roots.
                BindTree1(this.ListTreeView.Nodes, 0);
            }
            else
            {
                BindTree(this.ListTreeView.Nodes, 0);
            }

            // Only whether a first row exists matters here; the id values are not used.
            strSql = "select id from qp_crm_ChangPinLx";
            sdr = List.GetList(strSql);
            if (sdr.Read())
            {
                showtitle = "";
            }
            else
            {
                showtitle = "没有设置产品分类";
            }
            // The reader is closed by hand, so an exception thrown before this point leaves it
            // open.
            sdr.Close();
        }

        /// <summary>
        /// Adds the categories whose ParentNodesID equals IDStr to Nds, then recurses under each
        /// one. ParentNodesID links must form a tree, because a cycle would keep recursing.
        /// Example: category 3 (parent 0) with child 7 (parent 3) gives node 3 → node 7 with 7's
        /// products, then 3's own products after 7.
        /// </summary>
        private void BindTree(TreeNodeCollection Nds, int IDStr)
        {
            string contentStr;
            //得到数据库中的部分数据
             contentStr = "select id,Name,ParentNodesID from qp_crm_ChangPinLx where ParentNodesID=" + IDStr.ToString() + " order by id asc";

            // This reader stays open through all the recursive calls and product queries made for
            // its rows.
            SqlDataReader sdr = List.GetList(contentStr);
            while (sdr.Read())
            {
                // The root and deeper levels run the same steps, so a change to node building must
                // be made in both branches.
                if (IDStr == 0)
                {
                    TreeNode tn = new TreeNode();
                    tn.Value = sdr["ID"].ToString();
                    int NodeID = int.Parse(sdr["ID"].ToString());
                    tn.ImageUrl = "/images/menu/Menu49.gif";
                    // The empty strings around the encoded name add nothing; the category name is
                    // HTML-encoded before it becomes node text.
                    tn.Text = "" + HttpUtility.HtmlEncode(sdr["Name"].ToString()) + "";
                    // Clicking a category only expands it; it never posts back a selection.
                    tn.SelectAction = TreeNodeSelectAction.Expand;
                    tn.Expanded = false;
                    Nds.Add(tn);

                    //就是根据所传的ID在下一级加入子节点，使用递归
                   BindTree(Nds[Nds.Count - 1].ChildNodes, NodeID);

                   // Lists live products of this category (ifdel=0 and the fixed ZhuangTai value),
                   // newest id first. Because this query runs after the recursion, products come
                   // after subcategories in ChildNodes.
                   string strSql2 = "select  id,Mingcheng,BianHao,Guige,Xinghao,Danwei  from [qp_crm_ChangPin]   where typeid='" + NodeID + "' and ifdel=0 and ZhuangTai='正常' order by id desc";
                   SqlDataReader sdr2 = List.GetList(strSql2);
                   while (sdr2.Read())
                   {
                       TreeNode tn2 = new TreeNode();
                       tn2.Value = sdr2["ID"].ToString();
                       int NodeID2 = int.Parse(sdr2["ID"].ToString());
                       tn2.ImageUrl = "/images/menu/asset.gif";
                       // The node text is raw HTML: a link to OpenChangPinMc.aspx with the product
                       // id that opens in the frame named rform. Its title holds the code, spec,
                       // model and unit, separated by &#13 line breaks.
                       tn2.Text = "<a href=\"OpenChangPinMc.aspx?id=" + NodeID2 + "\" title='编号/条码：" + sdr2["BianHao"].ToString() + "&#13规格：" + sdr2["Guige"].ToString() + "&#13型号：" + sdr2["Xinghao"].ToString() + "&#13单位：" + sdr2["Danwei"].ToString() + "' target='rform'><font color=#000000>" + sdr2["Mingcheng"].ToString() + "(" + sdr2["Danwei"].ToString() + ")</font></a>";
                       tn2.SelectAction = TreeNodeSelectAction.Expand;
                       // A product node has no children, so expanding it has no visible effect.
                       tn2.Expanded = true;
                       tn.ChildNodes.Add(tn2);
                   }
                   // Closed before the next category row is read, so at most one product reader is
                   // open at each recursion level.
                   sdr2.Close();


                }
                else
                {
                    TreeNode tn = new TreeNode();
                    tn.Value = sdr["ID"].ToString();
                    int NodeID = int.Parse(sdr["ID"].ToString());
                    tn.ImageUrl = "/images/menu/Menu49.gif";
                    tn.Text = "" + HttpUtility.HtmlEncode(sdr["Name"].ToString()) + "";
                    tn.SelectAction = TreeNodeSelectAction.Expand;
                    tn.Expanded = false;
                    Nds.Add(tn);

                    //就是根据所传的ID在下一级加入子节点，使用递归
                   BindTree(Nds[Nds.Count - 1].ChildNodes, NodeID);

                   // Same query as the root branch; product nodes are added to tn, the category
                   // node just created.
                   string strSql2 = "select  id,Mingcheng,BianHao,Guige,Xinghao,Danwei  from [qp_crm_ChangPin]   where typeid='" + NodeID + "' and ifdel=0 and ZhuangTai='正常' order by id desc";
                   SqlDataReader sdr2 = List.GetList(strSql2);
                   while (sdr2.Read())
                   {
                       TreeNode tn2 = new TreeNode();
                       tn2.Value = sdr2["ID"].ToString();
                       int NodeID2 = int.Parse(sdr2["ID"].ToString());
                       tn2.ImageUrl = "/images/menu/asset.gif";
                       tn2.Text = "<a href=\"OpenChangPinMc.aspx?id=" + NodeID2 + "\" title='编号/条码：" + sdr2["BianHao"].ToString() + "&#13规格：" + sdr2["Guige"].ToString() + "&#13型号：" + sdr2["Xinghao"].ToString() + "&#13单位：" + sdr2["Danwei"].ToString() + "' target='rform'><font color=#000000>" + sdr2["Mingcheng"].ToString() + "(" + sdr2["Danwei"].ToString() + ")</font></a>";
                       tn2.SelectAction = TreeNodeSelectAction.Expand;
                       tn2.Expanded = true;
                       tn.ChildNodes.Add(tn2);
                   }
                   sdr2.Close();
                }
            }
            // int.Parse above throws on an ID that is not integer text, and that exception skips
            // this close.
            sdr.Close();
        }

        /// <summary>
        /// Same walk as BindTree, except that the product queries add JSKucun=1. Categories are
        /// still all listed, even those with no matching products.
        /// </summary>
        private void BindTree1(TreeNodeCollection Nds, int IDStr)
        {
            string contentStr;
            //得到数据库中的部分数据
            contentStr = "select id,Name,ParentNodesID from qp_crm_ChangPinLx where ParentNodesID=" + IDStr.ToString() + " order by id asc";

            SqlDataReader sdr = List.GetList(contentStr);
            while (sdr.Read())
            {
                // As in BindTree, both branches build nodes identically.
                if (IDStr == 0)
                {
                    TreeNode tn = new TreeNode();
                    tn.Value = sdr["ID"].ToString();
                    int NodeID = int.Parse(sdr["ID"].ToString());
                    tn.ImageUrl = "/images/menu/Menu49.gif";
                    tn.Text = "" + HttpUtility.HtmlEncode(sdr["Name"].ToString()) + "";
                    tn.SelectAction = TreeNodeSelectAction.Expand;
                    tn.Expanded = false;
                    Nds.Add(tn);

                    //就是根据所传的ID在下一级加入子节点，使用递归
                    BindTree1(Nds[Nds.Count - 1].ChildNodes, NodeID);

                    // The only difference from BindTree is the extra JSKucun=1 condition.
                    string strSql2 = "select  id,Mingcheng,BianHao,Guige,Xinghao,Danwei  from [qp_crm_ChangPin]   where typeid='" + NodeID + "' and ifdel=0 and ZhuangTai='正常' and JSKucun=1 order by id desc";
                    SqlDataReader sdr2 = List.GetList(strSql2);
                    while (sdr2.Read())
                    {
                        TreeNode tn2 = new TreeNode();
                        tn2.Value = sdr2["ID"].ToString();
                        int NodeID2 = int.Parse(sdr2["ID"].ToString());
                        tn2.ImageUrl = "/images/menu/asset.gif";
                        // Same link markup as BindTree, so clicking a product opens the same page
                        // in rform.
                        tn2.Text = "<a href=\"OpenChangPinMc.aspx?id=" + NodeID2 + "\" title='编号/条码：" + sdr2["BianHao"].ToString() + "&#13规格：" + sdr2["Guige"].ToString() + "&#13型号：" + sdr2["Xinghao"].ToString() + "&#13单位：" + sdr2["Danwei"].ToString() + "' target='rform'><font color=#000000>" + sdr2["Mingcheng"].ToString() + "(" + sdr2["Danwei"].ToString() + ")</font></a>";
                        tn2.SelectAction = TreeNodeSelectAction.Expand;
                        tn2.Expanded = true;
                        tn.ChildNodes.Add(tn2);
                    }
                    sdr2.Close();


                }
                else
                {
                    // The non-root branch matches the root one, recursing through BindTree1 so the
                    // JSKucun filter holds at every depth.
                    TreeNode tn = new TreeNode();
                    tn.Value = sdr["ID"].ToString();
                    int NodeID = int.Parse(sdr["ID"].ToString());
                    tn.ImageUrl = "/images/menu/Menu49.gif";
                    tn.Text = "" + HttpUtility.HtmlEncode(sdr["Name"].ToString()) + "";
                    tn.SelectAction = TreeNodeSelectAction.Expand;
                    tn.Expanded = false;
                    Nds.Add(tn);

                    //就是根据所传的ID在下一级加入子节点，使用递归
                    BindTree1(Nds[Nds.Count - 1].ChildNodes, NodeID);

                    // Filtered product query for subcategories, ordered by id descending.
                    string strSql2 = "select  id,Mingcheng,BianHao,Guige,Xinghao,Danwei  from [qp_crm_ChangPin]   where typeid='" + NodeID + "' and ifdel=0 and ZhuangTai='正常' and JSKucun=1 order by id desc";
                    SqlDataReader sdr2 = List.GetList(strSql2);
                    while (sdr2.Read())
                    {
                        TreeNode tn2 = new TreeNode();
                        tn2.Value = sdr2["ID"].ToString();
                        int NodeID2 = int.Parse(sdr2["ID"].ToString());
                        tn2.ImageUrl = "/images/menu/asset.gif";
                        tn2.Text = "<a href=\"OpenChangPinMc.aspx?id=" + NodeID2 + "\" title='编号/条码：" + sdr2["BianHao"].ToString() + "&#13规格：" + sdr2["Guige"].ToString() + "&#13型号：" + sdr2["Xinghao"].ToString() + "&#13单位：" + sdr2["Danwei"].ToString() + "' target='rform'><font color=#000000>" + sdr2["Mingcheng"].ToString() + "(" + sdr2["Danwei"].ToString() + ")</font></a>";
                        tn2.SelectAction = TreeNodeSelectAction.Expand;
                        tn2.Expanded = true;
                        tn.ChildNodes.Add(tn2);
                    }
                    sdr2.Close();
                }
            }
            // Closed only after every row of this level and its subtrees has been processed.
            sdr.Close();
        }

        //绑定树结构，使用递归算法，因为不知道有多少层
    
    }
}
