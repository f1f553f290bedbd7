/*
 * Form for adding a contract for the customer named by the id query-string value. The first load
 * fills the customer name, the dropdowns and today's dates, and generates a Number. That Number
 * then keys every attachment upload and the attachment dropdown. Button4 saves an uploaded file
 * under /HTDD/HeTong/File/ and records it against Number. Button6 inserts the contract, reads back
 * its new id, inserts a qp_crm_ChuKu row pointing at that id, logs the action, and closes the
 * window.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

using System.Security.Cryptography;
using System.Web.Configuration;
namespace mivetia.PublicPage
{
    public partial class HeTong_add : System.Web.UI.Page
    {
        private ixvetro.Public.Db List = new ixvetro.Public.Db();
        /// <summary>
        /// Built in Page_Load from List, so it stays null until Page_Load runs. Every binding
        /// method depends on that order.
        /// </summary>
        private ixvetro.Public.BindDrowDownList list = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!this.Page.IsPostBack)
                {
                    KhName.Text = List.TypeCode("qp_crm_Customer",Request.QueryString["id"].ToString());
                    KhId.Text = Request.QueryString["id"].ToString();
                    BindDroList();
                    // BindAttribute marks the date and customer boxes readonly in the browser and
                    // hooks the client checks onto the buttons.
                    BindAttribute(); KaishiRi.Text = DateTime.Now.ToShortDateString();
                    QyShijian.Text = DateTime.Now.ToShortDateString();
                    JieshuRi.Text = DateTime.Now.ToShortDateString();
                    // The signer field defaults to the logged-in user's realname.
                    QianYueWF.Text = Session["realname"].ToString();
                    System.Random rd = new Random();
                    string Rnum = rd.Next(10000).ToString();
                    // The year, month, day, hour, minute, second and millisecond values are not
                    // zero-padded, and the random suffix runs from 0 to 9999, so the length of
                    // Number varies. Number is set only on the first load and is the key that
                    // uploads and the attachment list use afterwards.
                    Number.Text = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString() + DateTime.Now.Millisecond.ToString() + Rnum;                   
                }
                 // This runs on every request so the attachment dropdown matches the files stored
                 // under the current Number.
                 BindFjlbList();
            }
        }
        /// <summary>
        /// normalcontent uses realname as both value and text. The other three dropdowns use id as
        /// the value and Name as the text.
        /// </summary>
        public void BindDroList()
        {
            //联系人下拉菜单
            string LxrSql = "select realname from qp_crm_Username where  1=1";
            list.Bind_DropDownList_kong(normalcontent, LxrSql, "realname", "realname");
            //方式
            string FzrSql = "select * from qp_crm_DataFile where type=31 and ifdel=0";
            list.Bind_DropDownList_kong(Fangshi, FzrSql, "id", "Name");
            //分类
            string FenleiSql = "select * from qp_crm_DataFile where type=17 and ifdel=0";
            list.Bind_DropDownList_kong(Fenlei, FenleiSql, "id", "Name");
            //仓库地址
            string CKdz = "select * from qp_crm_KuFang where ifdel=0";
            list.Bind_DropDownList_kong(DropDidian, CKdz, "id", "Name");
        }
        /// <summary>
        /// If the client function returns false, the onclick "return" cancels the postback, so
        /// Button6, Button4, Button3 and Button12 post only when their checks pass.
        /// </summary>
        public void BindAttribute()
        {
            KaishiRi.Attributes.Add("readonly", "readonly");
            JieshuRi.Attributes.Add("readonly", "readonly");
            QyShijian.Attributes.Add("readonly", "readonly");
            KhName.Attributes.Add("readonly", "readonly");

            Button6.Attributes["onclick"] = "javascript:return chknull();";
            Button4.Attributes["onclick"] = "javascript:return checkForm();";
            Button3.Attributes["onclick"] = "javascript:return delfj();";
            Button12.Attributes["onclick"] = "javascript:return openfile();";
        }
        protected void Button4_Click(object sender, EventArgs e)
        {
            string upload = Server.MapPath("/HTDD/HeTong/File/");
            string A = string.Empty;//绝对地址
            string B = string.Empty;//相对地址
            // A ContentLength of 0 means no file was chosen, so the click does nothing.
            if (uploadFile.PostedFile.ContentLength != 0)
            {
                string FileName = System.IO.Path.GetFileName(uploadFile.PostedFile.FileName);
                string Extension = System.IO.Path.GetExtension(FileName);
                // Files rejected by IsScriptFile are not saved. The user gets an alert and the
                // method returns.
                if (List.IsScriptFile(FileName))
                {
                    Response.Write("<script language=javascript>alert('不允许上传该类型的文件！');</script>");
                    return;
                }
                System.Random rd = new Random();
                string Rnum = rd.Next(10000).ToString();
                // The stored name repeats the timestamp-plus-random pattern used for Number and
                // keeps only the original extension. The original file name is recorded separately
                // by Insertfile.
                B = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString() + DateTime.Now.Millisecond.ToString() + Rnum;
                uploadFile.PostedFile.SaveAs(upload + B + Extension);
                A = B + Extension;
                //插在表里
                List.Insertfile(FileName, "HTDD/HeTong/File/" + A + "", Number.Text);
                // Page_Load already bound the list before this click event ran, so the list is
                // rebound to include the new file.
                BindFjlbList();
                 //文件列表
            }
            
        }
        //查询附件列表
        //绑定附件类型表
        public void BindFjlbList()
        {
            // Dropdown values are the stored NewName and the display text is the original Name.
            string BrandSql = "select * from qp_crm_fileupload where KeyField='" + List.GetFormatStr(Number.Text) + "'";
            list.Bind_DropDownList_nothing(fjlb, BrandSql, "NewName", "Name");
        }
        protected void Button6_Click(object sender, EventArgs e)
        {
            // Nothing is inserted unless a warehouse is selected in DropDidian.
            if (!DropDidian.SelectedValue.Equals(""))
            {
                string QyShuori = "0";
                if (!"".Equals(Zengpings.Text))
                {
                    decimal zbValue;
                    // Empty or non-numeric input leaves QyShuori at "0", so "abc" inserts 0.
                    // Parsed values are written with the invariant culture's "." because the value
                    // goes into the SQL unquoted.
                    if (decimal.TryParse(Zengpings.Text, out zbValue))
                    {
                        QyShuori = zbValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
                // HtDd is fixed at '1', IfDel at '0' and NowTimes at today's short date. OUTPUT
                // inserted.id returns the new contract's id.
                string SqlHt = "insert into qp_crm_HeTong (Number,KhId,HtDd,Zhuti,Hetonghao,Fangshi,Jine,Fenlei,Zhuangtai,KaishiRi,JieshuRi,Didian,QianYueKH,QianYueWF,QyShijian,Beizhu,Username,Realname,NowTimes,IfDel,Zbnummber)" + " output inserted.id" + " values ('" + List.GetFormatStr(Number.Text) + "','" + List.GetFormatStr(KhId.Text) + "','1','" + List.GetFormatStr(Zhuti.Text) + "','" + List.GetFormatStr(Hetonghao.Text) + "','" + Fangshi.SelectedValue + "','" + List.GetFormatStr(Jine.Text) + "','" + Fenlei.SelectedValue + "','" + Zhuangtai.SelectedValue + "','" + List.GetFormatStr(KaishiRi.Text) + "','" + List.GetFormatStr(JieshuRi.Text) + "','" + DropDidian.SelectedValue + "','" + List.GetFormatStr(QianYueKH.Text) + "','" + List.GetFormatStr(QianYueWF.Text) + "','" + List.GetFormatStr(QyShijian.Text) + "','" + List.GetFormatStr(Beizhu.Text) + "','" + List.GetFormatStr(Convert.ToString(Session["Username"])) + "','" + List.GetFormatStr(Convert.ToString(Session["Realname"])) + "','" +DateTime.Now.ToShortDateString() + "','0'," + QyShuori + ")";

                // The returned id becomes the HtDd value of the stock-out row below, which ties
                // that row to this contract.
                long Fu = List.ExeSqlid(SqlHt);
                string Ck = "insert into qp_crm_ChuKu (Biaoti,HtDd,Riqi,CkId,Zhuangtai,Beizhu,Username,Realname) values ";
                // The title is the contract subject with a prefix. Zhuangtai is '1', Beizhu is
                // empty and CkId is the chosen warehouse.
                Ck = Ck + "('销售 " + List.GetFormatStr(Zhuti.Text) + "','" + Fu + "','" + List.GetFormatStr(QyShijian.Text) + "','" + DropDidian.SelectedValue + "','1','','" + List.GetFormatStr(Convert.ToString(Session["username"])) + "','" + List.GetFormatStr(Convert.ToString(Session["realname"])) + "')";
                List.ExeSql(Ck);
                List.InsertLog("新增合同[" + Zhuti.Text + "]", "我的合同");
                Response.Write("<script language=javascript>alert('提交成功！');window.close()</script>");
            }
            else
            {

                // No insert happens in this branch. The alert asks the user to choose an address.
                Response.Write("<script language=javascript>alert('请选择地址！');</script>");


            }
        }
    }
}
