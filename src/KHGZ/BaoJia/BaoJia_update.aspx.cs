/*
 * Edits one qp_crm_BaoJia record named by the id query value. On first load it fills normalcontent
 * with realnames and copies the record's columns into the boxes, looking up customer and product
 * names for display. Button1_Click writes the boxes back in one parameterized update, logs it and
 * returns to BaoJia.aspx. RecordId is read again on postback, so the id must stay in the URL.
 */
#region using
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
#endregion
namespace mivetia.KHGZ.BaoJia
{
    /// <summary>
    /// 修改报价记录（列表的“修改”按钮打开本页）
    /// </summary>
    public partial class BaoJia_update : System.Web.UI.Page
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
            if (this.Page.IsPostBack == false)
            {
                BindAttribute();
                // "where 1=1" adds no filter, so every realname in qp_crm_Username is listed.
                list.Bind_DropDownList_kong(normalcontent, "select realname from qp_crm_Username where  1=1", "realname", "realname");
                using (SqlDataReader dr = List.GetList("select * from qp_crm_BaoJia where id=@id", "@id", RecordId()))
                {
                    // When no row matches, the boxes keep their empty values.
                    if (dr.Read())
                    {
                        Zhuti.Text = dr["Zhuti"].ToString();
                        KhId.Text = dr["KhId"].ToString();
                        KhName.Text = List.TypeCode("qp_crm_Customer", dr["KhId"].ToString());
                        CpId.Text = dr["CpId"].ToString();
                        // KhId and CpId hold the stored ids that get saved; KhName and CpName only
                        // display the looked-up names.
                        CpName.Text = List.TypeCodecrm("Mingcheng", "qp_crm_ChangPin", dr["CpId"].ToString());
                        Baojia.Text = dr["Baojia"].ToString();
                        // A NULL Shijian shows as empty; otherwise only the date part, in the
                        // server's short date format, is shown.
                        Shijian.Text = dr["Shijian"] == DBNull.Value ? "" : Convert.ToDateTime(dr["Shijian"]).ToShortDateString();
                        Jieshouren.Text = dr["Jieshouren"].ToString();
                        BaoJiaren.Text = dr["BaoJiaren"].ToString();
                        Jiaofu.Text = dr["Jiaofu"].ToString();
                        Fukuan.Text = dr["Fukuan"].ToString();
                        Yunshu.Text = dr["Yunshu"].ToString();
                        Beizhu.Text = dr["Beizhu"].ToString();
                    }
                }
            }
        }
        private int RecordId()
        {
            int id;
            // A missing or non-numeric id leaves id at 0, the value TryParse sets on failure.
            int.TryParse(Request.QueryString["id"], out id);
            return id;
        }
        public void BindAttribute()
        {
            KhName.Attributes.Add("readonly", "readonly");
            Shijian.Attributes.Add("readonly", "readonly");
            CpName.Attributes.Add("readonly", "readonly");
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            int khId, cpId;
            // KhId or CpId text that does not parse is saved as 0.
            int.TryParse(KhId.Text, out khId);
            int.TryParse(CpId.Text, out cpId);
            DateTime shijian;
            // Shijian text that is not a date is stored as NULL, the same case the load side shows
            // as empty.
            List.ExeSql("update qp_crm_BaoJia set Zhuti=@zhuti,KhId=@khid,CpId=@cpid,Shijian=@shijian,Baojia=@baojia,Jieshouren=@jieshouren,BaoJiaren=@baojiaren,Jiaofu=@jiaofu,Fukuan=@fukuan,Yunshu=@yunshu,Beizhu=@beizhu where id=@id",
                "@zhuti", Zhuti.Text,
                "@khid", khId,
                "@cpid", cpId,
                "@shijian", DateTime.TryParse(Shijian.Text, out shijian) ? (object)shijian : DBNull.Value,
                "@baojia", Baojia.Text,
                "@jieshouren", Jieshouren.Text,
                "@baojiaren", BaoJiaren.Text,
                "@jiaofu", Jiaofu.Text,
                "@fukuan", Fukuan.Text,
                "@yunshu", Yunshu.Text,
                "@beizhu", Beizhu.Text,
                "@id", RecordId());
            List.InsertLog("修改报价记录[" + Zhuti.Text + "]", "报价记录");
            // Shows the alert, then navigates by script, so the message appears before the list
            // loads.
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='BaoJia.aspx'</script>");
        }
        protected void Button2_Click(object sender, EventArgs e)//返回
        {
            Response.Redirect("BaoJia.aspx");
        }
    }
}
