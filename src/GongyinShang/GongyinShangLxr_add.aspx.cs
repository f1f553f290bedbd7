using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace mivetia.GongyinShang
{
    /// <summary>
    /// 新增供应商联系人（供应商在选择窗口中选取）
    /// </summary>
    public partial class GongyinShangLxr_add : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
            }
            else
            {
                if (!IsPostBack)
                {
                    list.Bind_DropDownList_kong(FenLei, "select * from qp_crm_DataFile where type=9 and ifdel=0", "id", "Name");
                    KhName.Attributes.Add("readonly", "readonly");
                    Button1.Attributes["onclick"] = "javascript:return chknull();";
                    Button2.Attributes["onclick"] = "javascript:return showwait();";
                }
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            int khId, fenLei, leixing;
            if (Session["username"] == null || !int.TryParse(KhId.Text, out khId))
            {
                Response.Write("<script language=javascript>alert('请选择供应商！');</script>");
                return;
            }
            int.TryParse(FenLei.SelectedValue, out fenLei);
            int.TryParse(Leixing.SelectedValue, out leixing);
            using (SqlConnection conn = (SqlConnection)List.GetConnection())
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("insert into qp_crm_GongyinShangLxr (KhId,XingMing,XingBie,FenLei,Yewu,Chengwei,Leixing,Buwen,Zhiwu,Dianhu,Youjian,YidongDH,JiatingDH,qq,msn,Chuanzhen,YouBian,JiatingDz,Shengri,AiHao,ZhengJianLx,ZhengJianHm,Beizhu,Username,Realname,SetTimes)"
                    + " values (@KhId,@XingMing,@XingBie,@FenLei,@Yewu,@Chengwei,@Leixing,@Buwen,@Zhiwu,@Dianhu,@Youjian,@YidongDH,@JiatingDH,@qq,@msn,@Chuanzhen,@YouBian,@JiatingDz,@Shengri,@AiHao,@ZhengJianLx,@ZhengJianHm,@Beizhu,@Username,@Realname,getdate())", conn);
                cmd.Parameters.AddWithValue("@KhId", khId);
                cmd.Parameters.AddWithValue("@FenLei", fenLei);
                cmd.Parameters.AddWithValue("@Leixing", leixing);
                cmd.Parameters.AddWithValue("@XingBie", XingBie.SelectedValue);
                foreach (TextBox box in new TextBox[] { XingMing, Yewu, Chengwei, Buwen, Zhiwu, Dianhu, Youjian, YidongDH, JiatingDH, qq, msn, Chuanzhen, YouBian, JiatingDz, Shengri, AiHao, ZhengJianLx, ZhengJianHm, Beizhu })
                    cmd.Parameters.AddWithValue("@" + box.ID, box.Text);
                cmd.Parameters.AddWithValue("@Username", Session["username"].ToString());
                cmd.Parameters.AddWithValue("@Realname", Convert.ToString(Session["realname"]));
                cmd.ExecuteNonQuery();
            }
            List.InsertLog("新增供应商联系人[" + XingMing.Text + "]", "供应商联系人");
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='GongyinShangLxr.aspx'</script>");
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("GongyinShangLxr.aspx");
        }
    }
}
