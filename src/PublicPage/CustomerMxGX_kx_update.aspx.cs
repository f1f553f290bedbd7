/*
 * Loads one customer record into an edit form, saves the edited fields back, and manages that
 * customer's file attachments. Page_Load needs a logged-in session; on first load it fills the
 * lookup lists, wires client-side button checks, then reads the row only if the session user is in
 * the record's comma-separated SharingUserKx list and Sharing is 2. Button1_Click writes every
 * field back under that same sharing condition. Uploads are saved to disk under a generated name,
 * recorded against the customer Number, and the attachment list is rebound by that Number.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace mivetia.PublicPage
{
    public partial class CustomerMxGX_kx_update : System.Web.UI.Page
    {
        /// <summary>
        /// Shared by every handler on this page for queries, updates, logging and file records.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        /// <summary>
        /// Built in Page_Load from List, so BindDroList and BindFjlbList work only after Page_Load
        /// has run.
        /// </summary>
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            //验证用户是否登录
            if (Session["username"] == null)
            {
                // Without a session user, a script alert sends the parent window to the main page,
                // and Response.End stops all further processing.
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!Page.IsPostBack)
                {
                    // The lists must be filled before the record is read so that the stored ids
                    // assigned to SelectedValue below are present among their items.
                    BindDroList();
                    BindAttribute();
                    // The sharing test wraps both the user name and the stored list in commas:
                    // user "bob" with SharingUserKx "amy,bob" gives ",bob," inside ",amy,bob,", a
                    // match; "bobby" would not match.
                    string ssql = "select * from qp_crm_Customer where id='" + List.GetFormatStr(Request.QueryString["id"]) + "' and (CHARINDEX(',"+List.GetFormatStr(Convert.ToString(Session["username"]))+",',','+SharingUserKx+',')   >   0  and Sharing=2)";
                    SqlDataReader reader = List.GetList(ssql);
                    if (reader != null && reader.Read())
                    {
                        Number.Text = reader["Number"].ToString();
                        Name.Text = reader["Name"].ToString();
                        ZhuJiJc.Text = reader["ZhuJiJc"].ToString();
                        // JiaZhiPg and XinYongDj are not filled by BindDroList, so their items
                        // must come from the page itself for these assignments to find a value.
                        JiaZhiPg.SelectedValue = reader["JiaZhiPg"].ToString();
                        XinYongDj.SelectedValue = reader["XinYongDj"].ToString();
                        ZhongLei.SelectedValue = reader["ZhongLei"].ToString();
                        HangYe.SelectedValue = reader["HangYe"].ToString();
                        DengJi.SelectedValue = reader["DengJi"].ToString();
                        GuiMo.SelectedValue = reader["GuiMo"].ToString();
                        LaiYuan.SelectedValue = reader["LaiYuan"].ToString();
                        JieDuan.SelectedValue = reader["JieDuan"].ToString();
                        JianJie.Text = reader["JianJie"].ToString();
                        GuoJia.Text = reader["GuoJia"].ToString();
                        Dianhua.Text = reader["Dianhua"].ToString();
                        Shengfen.Text = reader["Shengfen"].ToString();
                        Chuanzheng.Text = reader["Chuanzheng"].ToString();
                        Chengshi.Text = reader["Chengshi"].ToString();
                        Wangzhi.Text = reader["Wangzhi"].ToString();
                        YouBian.Text = reader["YouBian"].ToString();
                        Dizhi.Text = reader["Dizhi"].ToString();
                        Remark.Text = reader["Remark"].ToString();
                        Sharing.SelectedValue = reader["Sharing"].ToString();
                        SharingNameZd.Text = reader["SharingNameZd"].ToString();
                        SharingUserZd.Text = reader["SharingUserZd"].ToString();
                        SharingNameKx.Text = reader["SharingNameKx"].ToString();
                        SharingUserKx.Text = reader["SharingUserKx"].ToString();
                        
                    }
                    else
                    {
                        // No matching row, whether the id is wrong or the user is not shared on
                        // it, closes the window, and return skips the attachment binding below.
                        if (reader != null) reader.Close();
                        Response.Write("<script language=javascript>alert('未找到相关数据！');window.close()</script>");
                        return;
                    }
                    if (reader != null)
                    {
                        reader.Close();
                    }
                }
                // Runs on every request, postbacks included, and uses whatever Number.Text holds
                // at that moment as the attachment key.
                BindFjlbList();
            }
        }
        #region 绑定下拉列表
        public void BindDroList()
        {
           /////////客户类别
            string sql_123 = "select * from qp_crm_DataFile where type=3 and ifdel=0";
            // Each category type number from 3 to 8 selects one group of qp_crm_DataFile rows that
            // are not flagged deleted, using id as the value and Name as the shown text.
            list.Bind_DropDownList_kong(ZhongLei, sql_123, "id", "Name");
            /////////所属行业
            string sql_234 = "select * from qp_crm_DataFile where type=4 and ifdel=0";
            list.Bind_DropDownList_kong(HangYe, sql_234, "id", "Name");
            /////////客户等级
            string sql_345 = "select * from qp_crm_DataFile where type=5 and ifdel=0";
            list.Bind_DropDownList_kong(DengJi, sql_345, "id", "Name");
            /////////公司规模
            string sql_456 = "select * from qp_crm_DataFile where type=6 and ifdel=0";
            list.Bind_DropDownList_kong(GuiMo, sql_456, "id", "Name");
            /////////客户来源
            string sql_567 = "select * from qp_crm_DataFile where type=7 and ifdel=0";
            list.Bind_DropDownList_kong(LaiYuan, sql_567, "id", "Name");
            /////////成交阶段
            string sql_678 = "select * from qp_crm_DataFile where type=8 and ifdel=0";
            list.Bind_DropDownList_kong(JieDuan, sql_678, "id", "Name");
        }
        #endregion
        #region 绑定属性
        public void BindAttribute()
        {
            // The two sharing name boxes cannot be typed into, so they change only through other
            // means on the page.
            SharingNameZd.Attributes.Add("readonly", "readonly");
            SharingNameKx.Attributes.Add("readonly", "readonly");
            // Each handler returns its script function's result, so a false return stops the
            // postback and the server event never fires.
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";
            Button4.Attributes["onclick"] = "javascript:return checkForm();";
            Button3.Attributes["onclick"] = "javascript:return delfj();";
            Button12.Attributes["onclick"] = "javascript:return openfile();";
        }
        #endregion
        protected void Button1_Click(object sender, EventArgs e)
        {
            // The id must parse as an integer, or int.Parse throws before any SQL runs; the
            // trailing condition repeats the load-time sharing check, with the user name supplied
            // as the @user parameter.
            string myStrSql = "Update qp_crm_Customer   Set Name='" + List.GetFormatStr(Name.Text) + "',ZhuJiJc='" + List.GetFormatStr(ZhuJiJc.Text) + "',JiaZhiPg='" + List.GetFormatStr(JiaZhiPg.Text) + "',XinYongDj='" + List.GetFormatStr(XinYongDj.Text) + "',ZhongLei='" + List.GetFormatStr(ZhongLei.SelectedValue) + "',HangYe='" + List.GetFormatStr(HangYe.SelectedValue) + "',DengJi='" + List.GetFormatStr(DengJi.SelectedValue) + "',GuiMo='" + List.GetFormatStr(GuiMo.SelectedValue) + "',LaiYuan='" + List.GetFormatStr(LaiYuan.SelectedValue) + "',JieDuan='" + List.GetFormatStr(JieDuan.SelectedValue) + "',JianJie='" + List.GetFormatStr(JianJie.Text) + "',GuoJia='" + List.GetFormatStr(GuoJia.Text) + "',Dianhua='" + List.GetFormatStr(Dianhua.Text) + "',Shengfen='" + List.GetFormatStr(Shengfen.Text) + "',Chuanzheng='" + List.GetFormatStr(Chuanzheng.Text) + "',Chengshi='" + List.GetFormatStr(Chengshi.Text) + "',Wangzhi='" + List.GetFormatStr(Wangzhi.Text) + "',YouBian='" + List.GetFormatStr(YouBian.Text) + "',Dizhi='" + List.GetFormatStr(Dizhi.Text) + "',Remark='" + List.GetFormatStr(Remark.Text) + "',Sharing='" + List.GetFormatStr(Sharing.SelectedValue) + "',SharingNameZd='" + List.GetFormatStr(SharingNameZd.Text) + "',SharingUserZd='" + List.GetFormatStr(SharingUserZd.Text) + "',SharingNameKx='" + List.GetFormatStr(SharingNameKx.Text) + "',SharingUserKx='" + List.GetFormatStr(SharingUserKx.Text) + "' where id='" + int.Parse(Request.QueryString["id"]) + "'"
                + " and CHARINDEX(','+@user+',',','+SharingUserKx+',') > 0 and Sharing=2";
            List.ExeSql(myStrSql, "@user", Convert.ToString(Session["username"]));
            // The log entry uses the short name field, ZhuJiJc, to identify the customer.
            List.InsertLog("修改我的客户[" + ZhuJiJc.Text + "]", "我的客户");
            // After the alert the browser goes to the read-only page for the same id.
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='CustomerMxGX_kx.aspx?id=" + Request.QueryString["id"] + "'</script>");
        }
        #region 点击上传保存数据
        protected void Button4_Click(object sender, EventArgs e)
        {
            // Files are written under the site-root Customer/File folder, while the stored path
            // below is the same folder without a leading slash.
            string fileDir = Server.MapPath("/Customer/File/");
            string fileURL = "";
            string newFileNAme = "";
            // An empty or missing upload does nothing and shows no message.
            if (uploadFile.PostedFile.ContentLength != 0)
            {
                string fileName = System.IO.Path.GetFileName(uploadFile.PostedFile.FileName);
                string fileEx = System.IO.Path.GetExtension(fileName);
                // Only the original file name is checked; a rejected type shows an alert and
                // nothing is saved or recorded.
                if (List.IsScriptFile(fileName))
                {
                    Response.Write("<script language=javascript>alert('不允许上传该类型的文件！');</script>");
                    return;
                }
                System.Random aa = new Random();
                string Myran = aa.Next(10000).ToString();//产生随机数*
                // The parts are joined without padding, so a month of 3 adds "3" rather than "03";
                // a random number below 10000 is appended to lower the chance of two uploads in
                // the same millisecond sharing a name.
                newFileNAme = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString() + DateTime.Now.Millisecond.ToString()+Myran;                
                uploadFile.PostedFile.SaveAs(fileDir + newFileNAme + fileEx);
                fileURL = newFileNAme + fileEx;
                // The original name is kept for display, the generated path for retrieval, and
                // Number.Text as the key that BindFjlbList queries by KeyField.
                List.Insertfile(fileName, "Customer/File/" + fileURL + "", Number.Text);
                BindFjlbList();
            }
        }
        #endregion
        public void BindFjlbList()
        {
            string sql_2 = "select * from qp_crm_fileupload where KeyField='" + List.GetFormatStr(Number.Text) + "'";
            // Each list item takes the stored NewName as its value and the original Name as its
            // text.
            list.Bind_DropDownList_nothing(fjlb, sql_2, "NewName", "Name");
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
                // Leaves the form without saving and returns to the read-only page for the same
                // id.
                Response.Redirect("CustomerMxGX_kx.aspx?id=" + Request.QueryString["id"] + "");           
        }
    }
}
