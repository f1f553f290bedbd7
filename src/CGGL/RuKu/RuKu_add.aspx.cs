/*
 * Creates a purchase receipt header in qp_crm_RuKu and then hands off to the update page, where
 * products are added. Page_Load fills the warehouse list and today's date on first load.
 * Button1_Click checks the order id, warehouse and date, inserts the row, reads back its new id
 * and builds the redirect from it.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace mivetia.CGGL.RuKu
{
    /// <summary>
    /// 新增采购入库单（采购单在选择窗口中选取），提交后在修改页添加入库产品
    /// </summary>
    public partial class RuKu_add : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Built on every request, before the session check, and wraps the same List instance
            // used for the insert.
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            if (!this.IsPostBack)
            {
                // Options come from qp_crm_KuFang, with id as the value and Name as the shown
                // text.
                list.Bind_DropDownList_kong(CkId, "select * from qp_crm_KuFang", "id", "Name");
                // The default is today in the server culture's short date format, which the later
                // DateTime.TryParse reads back the same way.
                Riqi.Text = DateTime.Now.ToShortDateString();
                CgName.Attributes.Add("readonly", "readonly");
                Riqi.Attributes.Add("readonly", "readonly");
                Button1.Attributes["onclick"] = "javascript:return chknull();";
                Button2.Attributes["onclick"] = "javascript:return showwait();";
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            int cgId, ckId;
            DateTime riqi;
            if (Session["username"] == null)
            {
                return;
            }
            // A selected warehouse value that is not a number fails here just like a missing
            // order.
            if (!int.TryParse(CgId.Text, out cgId) || !int.TryParse(CkId.SelectedValue, out ckId))
            {
                Response.Write("<script language=javascript>alert('请选择采购单和仓库！');</script>");
                return;
            }
            if (!DateTime.TryParse(Riqi.Text, out riqi))
            {
                Response.Write("<script language=javascript>alert('入库日期不正确！');</script>");
                return;
            }
            object id;
            // output inserted.id makes the insert return the new key, so no second query is needed
            // to find it; Zhuangtai always starts at 1.
            id = List.ExeSqlid("insert into qp_crm_RuKu (Biaoti,CgId,Riqi,CkId,Zhuangtai,Beizhu,Username,Realname) output inserted.id"
                    + " values (@Biaoti,@CgId,@Riqi,@CkId,1,@Beizhu,@Username,@Realname)",
                "@Biaoti", Biaoti.Text,
                "@CgId", cgId,
                "@Riqi", riqi,
                "@CkId", ckId,
                "@Beizhu", Beizhu.Text,
                "@Username", Session["username"].ToString(),
                "@Realname", Convert.ToString(Session["realname"]));
            // The log is written before the redirect because Response.Redirect ends the request
            // and code after it would not run.
            List.InsertLog("新增采购入库：" + Biaoti.Text, "采购入库");
            Response.Redirect("Ruku_update.aspx?id=" + Convert.ToInt32(id));
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("RuKu.aspx");
        }
    }
}
