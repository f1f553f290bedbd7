/*
 * Edits a qp_crm_FeiYong record named by the id query value, whether the page opens in the main
 * window or in a popup. First load fills Leibie and copies the record into the boxes.
 * Button1_Click validates the amount, updates the editable columns and logs the change. It then
 * closes a popup or returns to FeiYong.aspx. Zhuangtai, Username, Realname and NowTimes are left
 * out of the update, so an edit keeps the record's approval state and author.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

namespace mivetia.KHGZ.FeiYong
{
    /// <summary>
    /// 修改销售费用（审批状态不变）。列表的“修改”在本窗口打开本页，客户页的费用查看在弹出窗口打开
    /// PublicPage/FeiYong_update.aspx（同一个类）：提交后弹出窗口关闭，本窗口回到列表。
    /// </summary>
    public partial class FeiYong_update : System.Web.UI.Page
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
                return;
            }
            if (!Page.IsPostBack)
            {
                // Leibie must be filled before the record is read so the stored category can be
                // selected below.
                list.Bind_DropDownList_kong(Leibie, "select * from qp_crm_DataFile where type=16 and ifdel=0", "id", "Name");
                BindAttribute();
                using (SqlDataReader dr = List.GetList("select * from qp_crm_FeiYong where id=@id", "@id", RecordId()))
                {
                    if (dr.Read())
                    {
                        KhId.Text = dr["KhId"].ToString();
                        KhName.Text = List.TypeCode("qp_crm_Customer", dr["KhId"].ToString());
                        Shijian.Text = dr["Shijian"] == DBNull.Value ? "" : Convert.ToDateTime(dr["Shijian"]).ToShortDateString();
                        jine.Text = dr["jine"].ToString();
                        Piaoshu.Text = dr["Piaoshu"].ToString();
                        // Setting SelectedValue to a value not in the list would throw. A category
                        // missing from the list, such as one whose ifdel is not 0, leaves the
                        // default selection.
                        if (Leibie.Items.FindByValue(dr["Leibie"].ToString()) != null)
                            Leibie.SelectedValue = dr["Leibie"].ToString();
                        Yongtu.Text = dr["Yongtu"].ToString();
                        Beizhu.Text = dr["Beizhu"].ToString();
                    }
                }
            }
        }
        private int RecordId()
        {
            int id;
            // A missing or non-numeric id gives 0.
            int.TryParse(Request.QueryString["id"], out id);
            return id;
        }
        public void BindAttribute()
        {
            KhName.Attributes.Add("readonly", "readonly");
            Shijian.Attributes.Add("readonly", "readonly");
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            decimal jineValue;
            // The amount is validated before anything is written; text such as "abc" stops with an
            // alert.
            if (!decimal.TryParse(jine.Text, out jineValue))
            {
                Response.Write("<script language=javascript>alert('金额必须是数字！');</script>");
                return;
            }
            int khId, leibie;
            // KhId or Leibie values that do not parse are stored as 0.
            int.TryParse(KhId.Text, out khId);
            int.TryParse(Leibie.SelectedValue, out leibie);
            DateTime shijian;
            List.ExeSql("update qp_crm_FeiYong set KhId=@khid,Shijian=@shijian,jine=@jine,Piaoshu=@piaoshu,Leibie=@leibie,Yongtu=@yongtu,Beizhu=@beizhu where id=@id",
                "@khid", khId,
                "@shijian", DateTime.TryParse(Shijian.Text, out shijian) ? (object)shijian : DBNull.Value,
                "@jine", jineValue,
                "@piaoshu", Piaoshu.Text,
                "@leibie", leibie,
                "@yongtu", Yongtu.Text,
                "@beizhu", Beizhu.Text,
                "@id", RecordId());
            List.InsertLog("修改销售费用[" + KhName.Text + "]", "销售费用");
            // window.opener exists only when the page was opened as a popup. In that case the
            // popup closes; otherwise the same window goes to the list.
            Response.Write("<script language=javascript>alert('提交成功！');if (window.opener) window.close(); else window.location.href='FeiYong.aspx';</script>");
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            // Returns to the list without saving.
            Response.Redirect("FeiYong.aspx");
        }
    }
}
