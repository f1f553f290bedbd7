/*
 * Creates a direct outbound header with status 1 for a warehouse the current user manages. Save
 * checks the title and warehouse, inserts the row and reads the new id back through the output
 * clause. Button1 then opens the detail page for that id, Button3 alerts and returns to the list,
 * and Button2 leaves without saving.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace mivetia.KCGL.ChuKuZhiJie
{
    /// <summary>
    /// 新增直接出库单（执行中）：保存后可转去填写明细（ChuKuZhiJieMx.aspx）
    /// </summary>
    public partial class ChuKuZhiJie_add : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (!IsPostBack)
            {
                Riqi.Attributes.Add("readonly", "readonly");
                Button3.Attributes["onclick"] = "javascript:return chknull();";
                Button1.Attributes["onclick"] = "javascript:return chknull();";
                Button2.Attributes["onclick"] = "javascript:return showwait();";
                // The trailing comma keeps the warehouse list to entries where the full user name
                // is followed by a comma.
                list.Bind_DropDownList_kong(CkId, "select * from qp_crm_KuFang where (CHARINDEX(@kcuser,KcUsername) > 0)", "id", "Name", "@kcuser", Session["username"].ToString() + ",");
                list.Bind_DropDownList_kong(Leixing, "select * from qp_crm_DataFile where type=33 and ifdel=0", "id", "Name");
                Riqi.Text = DateTime.Now.ToShortDateString();
            }
        }

        /// <summary>
        /// 保存出库单，返回新单的 id（库房未选时为 0）
        /// </summary>
        private int Save()
        {
            // A return value of 0 means nothing was saved. Both callers act only when the id is
            // greater than 0.
            if (CkId.SelectedValue == "" || Biaoti.Text.Trim() == "")
            {
                Response.Write("<script language=javascript>alert('请填写出库标题并选择库房！');</script>");
                return 0;
            }
            DateTime riqi;
            // "output inserted.id" makes the insert return a single row holding the new id. An
            // unparsable date falls back to now, and a blank type becomes 0 through KcData.Id.
            DataRow row = new KcData(List).Row("insert into qp_crm_ChuKuZhiJie (Biaoti,Leixing,Riqi,CkId,Zhuangtai,Beizhu,Username,Realname) output inserted.id values (@biaoti,@leixing,@riqi,@ckid,1,@beizhu,@username,@realname)",
                "@biaoti", Biaoti.Text, "@leixing", KcData.Id(Leixing.SelectedValue), "@riqi", DateTime.TryParse(Riqi.Text, out riqi) ? riqi : DateTime.Now,
                "@ckid", KcData.Id(CkId.SelectedValue), "@beizhu", Beizhu.Text, "@username", Session["username"].ToString(), "@realname", Session["realname"].ToString());
            List.InsertLog("新增直接出库：" + Biaoti.Text, "直接出库");
            // The first column of that row is the new document id.
            return Convert.ToInt32(row[0]);
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            int id = Save();
            if (id > 0)
                Response.Redirect("ChuKuZhiJieMx.aspx?id=" + id);
        }

        protected void Button3_Click(object sender, EventArgs e)
        {
            if (Save() > 0)
                Response.Write("<script language=javascript>alert('提交成功！');window.location.href='ChuKuZhiJie.aspx'</script>");
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("ChuKuZhiJie.aspx");
        }
    }
}
