/*
 * Shows one qp_crm_CustomerLxr row, picked by the id in the query string, as read-only labels, and
 * offers buttons to edit it on Lxr_update.aspx or delete it. On the first request, each button is
 * passed to QuanXianVis with its own code and the session's perstr string before the row is read.
 * The delete button also asks the zx() script first. FenLei and KhId are passed to TypeCode with a
 * table name rather than shown raw.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace mivetia.PublicPage
{
    public class Lxr_show : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Button UpdateData;
        protected Button DelData;
        protected Label KhName;
        protected Label XingMing;
        protected Label XingBie;
        protected Label FenLei;
        protected Label Yewu;
        protected Label Chengwei;
        protected Label Leixing;
        protected Label Buwen;
        protected Label Zhiwu;
        protected Label Beizhu;
        protected Label Dianhu;
        protected Label Youjian;
        protected Label YidongDH;
        protected Label YouBian;
        protected Label qq;
        protected Label JiatingDz;
        protected Label Shengri;
        protected Label AiHao;
        protected Label ZhengJianLx;
        protected Label ZhengJianHm;
        protected Label Realname;
        protected Label SetTimes;
        protected TextBox KhId;

        private ixvetro.Public.Db List = new ixvetro.Public.Db();
        private ixvetro.Public.BindDrowDownList list = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"]== null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            if (this.Page.IsPostBack == false)
            {
                // Session["perstr"].ToString() throws if the session holds no perstr, even when
                // username is present.
                this.List.QuanXianVis(this.UpdateData,"aaaa4d", Session["perstr"].ToString());
                this.List.QuanXianVis(this.DelData, "aaaa4e", Session["perstr"].ToString());
                DelData.Attributes.Add("onclick", "javascript:return zx();");

                string str;
                str = "select * from qp_crm_CustomerLxr where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                System.Data.SqlClient.SqlDataReader dr = List.GetList(str);
                if (dr != null && dr.Read())
                {
                    KhName.Text = List.TypeCode("qp_crm_Customer", dr["KhId"].ToString());	//客户名称
                    KhId.Text = dr["KhId"].ToString();	//企业客户ID
                    XingMing.Text = dr["XingMing"].ToString();	//姓名
                    XingBie.Text = dr["XingBie"].ToString();	//性别
                    FenLei.Text = List.TypeCode("qp_crm_DataFile", dr["FenLei"].ToString());	//分类
                    Yewu.Text = dr["Yewu"].ToString();	//业务专长
                    Chengwei.Text = dr["Chengwei"].ToString();	//称谓
                    // Each Replace swaps every occurrence, so "1" and "2" become their labels,
                    // "12" becomes both labels joined, and any other value shows unchanged apart
                    // from its 1s and 2s.
                    Leixing.Text = dr["Leixing"].ToString().Replace("1", "联系人").Replace("2", "主联系人");	//类型
                    Buwen.Text = dr["Buwen"].ToString();	//部门
                    Zhiwu.Text = dr["Zhiwu"].ToString();	//职务
                    Dianhu.Text = dr["Dianhu"].ToString();	//电话
                    Youjian.Text = dr["Youjian"].ToString();	//邮件
                    YidongDH.Text = dr["YidongDH"].ToString();	//移动电话
                    qq.Text = dr["qq"].ToString();	//QQ
                    YouBian.Text = dr["YouBian"].ToString();	//邮编
                    JiatingDz.Text = dr["JiatingDz"].ToString();	//家庭地址
                    Shengri.Text = dr["Shengri"].ToString();	//生日
                    AiHao.Text = dr["AiHao"].ToString();	//爱好
                    ZhengJianLx.Text = dr["ZhengJianLx"].ToString();	//证件类型
                    ZhengJianHm.Text = dr["ZhengJianHm"].ToString();	//证件号码
                    Beizhu.Text = List.TbToLb(dr["Beizhu"].ToString());	//备注
                    Realname.Text = dr["Realname"].ToString();	//真实姓名
                    // A NULL column gives an empty string here, and DateTime.Parse throws a
                    // FormatException on that or on any non-date text, which stops the page from
                    // loading.
                    SetTimes.Text = DateTime.Parse(dr["SetTimes"].ToString()).ToShortDateString();	//添加时间
                }
                if (dr != null)
                {
                    dr.Close();
                }
            }
        }
        protected void UpdateData_Click(object sender, EventArgs e)
        {
            // The id is passed on through GetFormatStr, the same way it is used in this page's
            // queries.
            Response.Redirect("Lxr_update.aspx?id=" + List.GetFormatStr(Request.QueryString["id"]) + "");
        }
        protected void DelData_Click(object sender, EventArgs e)
        {
            string str;
            // The delete keys on the query-string id again rather than on any value held on the
            // page.
            str = "  Delete from qp_crm_CustomerLxr  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
            List.ExeSql(str);
            // The log entry takes the name from the XingMing label, not from the deleted row.
            List.InsertLog("删除联系人"+XingMing.Text+"", "我的客户");
            Response.Write("<script language=javascript>alert('删除成功！');window.close();</script>");
        }
    }
}
