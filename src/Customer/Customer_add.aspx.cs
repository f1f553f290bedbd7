/*
 * Adds one customer record from a form. On the first request the page fills its dropdowns from
 * qp_crm_DataFile and a few lookup tables, and fills the age list. It also builds a Number from
 * the clock plus a random value, and that Number ties any uploaded attachments to the customer.
 * The quess and ztf fields start again on every request. Page_Load and the radio and dropdown
 * handlers recompute them, and they decide which type filter fills JieDuan and what value goes
 * into the Zhuangtai column. Button1_Click turns the form into one insert, writes a log entry and
 * sends the browser back to Customer.aspx.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace mivetia.Customer
{
    public class Customer_add : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox Name;
        protected RadioButton RadioButton1;
        protected RadioButton RadioButton2;
        protected Button Button6;
        protected TextBox zxsj;
        protected TextBox ZhuJiJc;
        protected RadioButton RadioCF1;
        protected RadioButton RadioCF2;
        protected RadioButtonList JiaZhiPg;
        protected DropDownList ZhongLei;
        protected RadioButtonList XinYongDj;
        protected TextBox Dianhua;
        protected TextBox Chuanzheng;
        protected DropDownList DropQuyu;
        protected DropDownList HangYe;
        protected DropDownList DengJi;
        protected TextBox Text2x;
        protected DropDownList DropNianling;
        protected DropDownList LaiYuan;
        protected TextBox GuoJia;
        protected RadioButton RadioButton3;
        protected RadioButton RadioButton6;
        protected RadioButton RadioButton4;
        protected RadioButton RadioButton5;
        protected TextBox Texttingfu;
        protected TextBox Texthuaiyun;
        protected DropDownList DropDownList1;
        protected DropDownList JieDuan;
        protected TextBox JianJie;
        protected TextBox Shengfen;
        protected TextBox YouBian;
        protected TextBox Chengshi;
        protected TextBox Dizhi;
        protected TextBox Remark;
        protected DropDownList Sharing;
        protected TextBox SharingNameZd;
        protected TextBox SharingNameKx;
        protected Button Button1;
        protected Button Button2;
        protected DropDownList fjlb;
        protected Button Button3;
        protected HtmlInputFile uploadFile;
        protected Button Button4;
        protected Button Button12;
        protected TextBox SharingUserZd;
        protected TextBox SharingUserKx;
        protected TextBox Number;

        /// <summary>
        /// Db instance that does every SQL execution, value formatting, log write and file record
        /// on this page.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        /// <summary>
        /// Stays null until Page_Load wraps List in it, so every bind helper below depends on
        /// Page_Load having run first in the request.
        /// </summary>
        ixvetro.Public.BindDrowDownList list = null;
        /// <summary>
        /// Value stored in the Zhuangtai column. It defaults to 1 and only the RadioButton3 to
        /// RadioButton6 CheckedChanged handlers change it, when they fire in the same request as
        /// the save.
        /// </summary>
        int ztf = 1;
        /// <summary>
        /// The qp_crm_DataFile type used to fill JieDuan. Because a new page object serves each
        /// request, it is derived again on every request.
        /// </summary>
        int quess = 8;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Built before the session check, so the bind helpers have a working object whenever a
            // handler runs.
            this.list = new ixvetro.Public.BindDrowDownList(this.List);
            // With no login in session, the page writes a client alert and a parent-frame
            // redirect, and Response.End stops the rest of the processing, including the click
            // handlers.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                // Prefilled only on the first request, so a phone number the user typed is not
                // overwritten on postback.
                if (!this.Page.IsPostBack && Request.QueryString["tele"] != null)
                {
                    Dianhua.Text = Request.QueryString["tele"];
                }
                // Derives quess from the current form state: a DropDownList1 value of "2" gives
                // 59, otherwise a checked RadioButton1 gives 8 and anything else gives 60. On the
                // first request DropDownList1 is still unbound, so the radio branch decides.
                if (DropDownList1.SelectedValue.Equals("2"))
                {
                    this.quess = 59;
                }
                else
                {
                    if (RadioButton1.Checked)
                    {
                        this.quess = 8;
                    }
                    else
                    {
                        this.quess = 60;
                    }
                }
                if (!this.Page.IsPostBack)
                {
                    // BindDroList reads quess, which was just computed above, to fill JieDuan.
                    this.BindDroList();
                    this.BindAttribute();
                    Random random = new Random();
                    // random.Next(10000) yields 0 to 9999, which is appended to the time stamp.
                    string randomno = random.Next(10000).ToString();
                    // The parts are not zero-padded, so the length varies. For example, month 3,
                    // day 14 and hour 9 add "3149", and milliseconds 41 followed by random 17 add
                    // "4117".
                    Number.Text = "" + DateTime.Now.Year.ToString() + "" + DateTime.Now.Month.ToString() + "" + DateTime.Now.Day.ToString() + "" + DateTime.Now.Hour.ToString() + "" + DateTime.Now.Minute.ToString() + "" + DateTime.Now.Second.ToString() + "" + DateTime.Now.Millisecond.ToString() + "" + randomno + "";
                    // i runs from 19 to 89, so 71 items from 20 to 90 are added, each using the
                    // same text and value.
                    for (int i = 19; i < 90; i++)
                    {
                        DropNianling.Items.Add(new ListItem("" + (i + 1) + "", "" + (i + 1) + ""));
                    }
                }
                // Runs on every request so fjlb lists the attachments stored under the current
                // Number, including ones just uploaded.
                this.BindFjlbList();
            }
        }

        /// <summary>
        /// Each lookup list is bound from a table with a value column and a text column. JieDuan's
        /// type comes from quess, so quess must be set before this call.
        /// </summary>
        public void BindDroList()
        {
            string zhonglei = "select * from qp_crm_DataFile where type=3 and ifdel=0";
            this.list.Bind_DropDownList_kong(this.ZhongLei, zhonglei, "id", "Name");
            string hangye = "select * from qp_crm_DataFile where type=4 and ifdel=0";
            this.list.Bind_DropDownList_kong(this.HangYe, hangye, "id", "Name");
            string dengji = "select * from qp_crm_DataFile where type=5 and ifdel=0";
            this.list.Bind_DropDownList_kong(this.DengJi, dengji, "id", "Name");
            string laiyuan = "select * from qp_crm_DataFile where type=7 and ifdel=0";
            this.list.Bind_DropDownList_kong(this.LaiYuan, laiyuan, "id", "Name");
            string jiedian = "select * from qp_crm_DataFile where type=" + this.quess + " and ifdel=0";
            this.list.Bind_DropDownList_kong(this.JieDuan, jiedian, "id", "Name");

            string sql = "select * from qp_crm_Didianyi ";

            this.list.Bind_DropDownList_kong(this.DropQuyu, sql, "did", "Names");

            string bing = "select * from qp_crm_Bing ";

            this.list.Bind_DropDownList_kong(this.DropDownList1, bing, "did", "Name");

            // Picks the second item. No event fires here, so JieDuan keeps the rows bound from the
            // quess worked out before DropDownList1 had items.
            this.DropDownList1.SelectedIndex = 1;
        }
        /// <summary>
        /// Each postback button first runs a client function. When that function returns false, the
        /// browser cancels the postback.
        /// </summary>
        public void BindAttribute()
        {
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";
            Button4.Attributes["onclick"] = "javascript:return checkForm();";
            Button3.Attributes["onclick"] = "javascript:return delfj();";
            Button12.Attributes["onclick"] = "javascript:return openfile();";
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // i becomes the sex column value: 1 when RadioButton1 is checked and 0 otherwise.
            int i = 1;
            if (RadioButton1.Checked == true)
            {
                i = 1;
            }
            else
            {
                i = 0;
            }

            // Every text value goes through GetFormatStr before it is placed between quotes in the
            // SQL below.
            string text2x = List.GetFormatStr(Text2x.Text);

            string tingfurq = "";
            // An empty date box leaves an empty string, which is inserted as ''.
            if (Texttingfu.Text != null && "".Equals(Texttingfu.Text) == false)
            {
                tingfurq = List.GetFormatStr(Texttingfu.Text);
            }

            string huaiyunrq = "";
            if (Texthuaiyun.Text != null && "".Equals(Texthuaiyun.Text) == false)
            {
                huaiyunrq = List.GetFormatStr(Texthuaiyun.Text);
            }

            string zixunri = "";
            if (zxsj.Text != null && "".Equals(zxsj.Text) == false)
            {
                zixunri = List.GetFormatStr(zxsj.Text);
            }
            else
            {
                // With no date entered, today's date is used. ToShortDateString follows the server
                // culture, so the text format depends on that setting.
                zixunri = System.DateTime.Now.ToShortDateString();
            }

            string nianling = "1";
            // The int.Parse round trip keeps only a numeric value for the unquoted shengrishu
            // column, and a non-numeric value throws FormatException. With nothing selected, the
            // value stays "1".
            if (DropNianling.SelectedValue != null && "".Equals(DropNianling.SelectedValue) == false)
            {
                nianling = int.Parse(DropNianling.SelectedValue).ToString();
            }

            // cfzhen is "1" only when RadioCF2 is checked and "0" in every other case.
            string cfzhen = "0";
            if (RadioCF2.Checked == true)
            {
                cfzhen = "1";
            }

            // The insert runs only when HangYe is set to an item other than its first. Otherwise
            // the page shows an alert and nothing is saved.
            if (HangYe != null && HangYe.SelectedIndex != 0)
            {
                // Values follow the column list in order. GuiMo and Wangzhi get '', SetTimes and
                // UpdateTimes both get today, and IfDel gets '0'. ztf, i, nianling and cfzhen are
                // written unquoted as numbers, and Number links the row to the attachments
                // uploaded earlier.
                string sql = "insert into qp_crm_Customer " +
                " (Number,Name,ZhuJiJc,JiaZhiPg,XinYongDj,ZhongLei,HangYe,DengJi,GuiMo,LaiYuan,JieDuan,JianJie,GuoJia,Dianhua,Shengfen,Chuanzheng,Chengshi,Wangzhi,YouBian,Dizhi,Remark,Zhuangtai,Username,Realname,SetTimes,UpdateTimes,IfDel,Sharing,SharingNameZd,SharingUserZd,SharingNameKx,SharingUserKx,sex,shengri,tingfudate,huaiyundate,zixunri,shengrishu,cfzhen) "
                + " values ('" + List.GetFormatStr(Number.Text) + "','"
                + List.GetFormatStr(Name.Text) + "','"
                + List.GetFormatStr(ZhuJiJc.Text) + "','"
                + List.GetFormatStr(JiaZhiPg.SelectedValue) + "','"
                + List.GetFormatStr(XinYongDj.SelectedValue) + "','"
                + List.GetFormatStr(ZhongLei.SelectedValue) + "','"
                + List.GetFormatStr(HangYe.SelectedValue) + "','"
                + List.GetFormatStr(DengJi.SelectedValue) + "','"
                + "" + "','"
                + List.GetFormatStr(LaiYuan.SelectedValue) + "','"
                + List.GetFormatStr(JieDuan.SelectedValue) + "','"
                + List.GetFormatStr(JianJie.Text) + "','"
                + List.GetFormatStr(GuoJia.Text) + "','"
                + List.GetFormatStr(Dianhua.Text) + "','"
                + List.GetFormatStr(Shengfen.Text) + "','"
                + List.GetFormatStr(Chuanzheng.Text) + "','"
                + List.GetFormatStr(Chengshi.Text) + "','"
                + "" + "','"
                + List.GetFormatStr(YouBian.Text) + "','"
                + List.GetFormatStr(Dizhi.Text) + "','"
                + List.GetFormatStr(Remark.Text) + "',"
                + this.ztf + ",'"
                + List.GetFormatStr(Convert.ToString(Session["Username"])) + "','"
                + List.GetFormatStr(Convert.ToString(Session["Realname"])) + "','"
                + DateTime.Now.ToShortDateString() + "','"
                + DateTime.Now.ToShortDateString() + "','"
                + "0" + "','"
                + List.GetFormatStr(Sharing.SelectedValue) + "','"
                + List.GetFormatStr(SharingNameZd.Text) + "','"
                + List.GetFormatStr(SharingUserZd.Text) + "','"
                + List.GetFormatStr(SharingNameKx.Text) + "','"
                + List.GetFormatStr(SharingUserKx.Text) + "',"
                + i + ",'"
                + text2x + "','"
                + tingfurq + "','"
                + huaiyunrq + "','"
                + zixunri + "',"
                + nianling + ","
                + cfzhen + " )";
                // The insert runs, then the log entry is written, and only after that does the
                // client script redirect to Customer.aspx.
                List.ExeSql(sql);
                // The log text uses the raw ZhuJiJc.Text and not the formatted value.
                List.InsertLog("新增我的客户[" + ZhuJiJc.Text + "]", "我的客户");
                Response.Write("<script language=javascript>alert('提交成功！');window.location.href='Customer.aspx'</script>");
            }
            else
            {
                Response.Write("<script language=javascript>alert('地点未选择！');</script>");
            }
        }

        /// <summary>
        /// Saves one posted file under File/ with a generated name and records it against the
        /// current Number.
        /// </summary>
        protected void Button4_Click(object sender, EventArgs e)
        {
            string filesavepath = Server.MapPath("File/");
            string filename = string.Empty;
            string filenamesl = string.Empty;
            // A ContentLength of 0 means no file was chosen, so the click does nothing.
            if (uploadFile.PostedFile.ContentLength != 0)
            {
                // Path.GetFileName removes any client directory part, so only the bare name is
                // checked and stored.
                string thisFileName = Path.GetFileName(this.uploadFile.PostedFile.FileName);
                string expandfilename = Path.GetExtension(thisFileName);
                // The file is rejected by name before anything is written to disk.
                if (List.IsScriptFile(thisFileName))
                {
                    Response.Write("<script language=javascript>alert('不允许上传该类型的文件！');</script>");
                    return;
                }
                Random random = new Random();
                string randomno = random.Next(10000).ToString();
                // The stored name uses the same time-plus-random scheme as Number, and the
                // original extension is appended below.
                filenamesl = "" + DateTime.Now.Year.ToString() + "" + DateTime.Now.Month.ToString() + "" + DateTime.Now.Day.ToString() + "" + DateTime.Now.Hour.ToString() + "" + DateTime.Now.Minute.ToString() + "" + DateTime.Now.Second.ToString() + "" + DateTime.Now.Millisecond.ToString() + "" + randomno + "";

                this.uploadFile.PostedFile.SaveAs(filesavepath + filenamesl + expandfilename);
                filename = filenamesl + expandfilename;

                // Records the original name, the path relative to the site and Number.Text.
                // Uploads made before saving are therefore tied to the Number that Button1_Click
                // later inserts.
                List.Insertfile(thisFileName, "Customer/File/" + filename + "", Number.Text);
                BindFjlbList();
            }
        }

        /// <summary>
        /// Lists the attachment records whose KeyField equals the current Number, with NewName as
        /// the value and Name as the text.
        /// </summary>
        public void BindFjlbList()
        {
            string unitlist = "select * from qp_crm_fileupload where KeyField='" + List.GetFormatStr(Number.Text) + "'";
            this.list.Bind_DropDownList_nothing(this.fjlb, unitlist, "NewName", "Name");
        }

        /// <summary>
        /// Leaves the page without saving anything.
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("Customer.aspx");
        }

        protected void JiaZhiPg_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        protected void XinYongDj_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        protected void JieDuan_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        protected void ZhongLei_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Forces type 8 for JieDuan whatever DropDownList1 holds, overriding the quess worked out
        /// in Page_Load.
        /// </summary>
        protected void RadioButton1_CheckedChanged(object sender, EventArgs e)
        {
            this.quess = 8;
            string jiedian = "select * from qp_crm_DataFile where type=" + this.quess + " and ifdel=0";
            this.list.Bind_DropDownList_kong(this.JieDuan, jiedian, "id", "Name");
        }

        /// <summary>
        /// Forces type 60 for JieDuan whatever DropDownList1 holds.
        /// </summary>
        protected void RadioButton2_CheckedChanged(object sender, EventArgs e)
        {
            this.quess = 60;
            string jiedian = "select * from qp_crm_DataFile where type=" + this.quess + " and ifdel=0";
            this.list.Bind_DropDownList_kong(this.JieDuan, jiedian, "id", "Name");
        }

        protected void Sharing_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// With DropDownList1 at "0" or empty, the two radio buttons swap and quess swaps between 8
        /// and 60. For example, a checked RadioButton1 with quess 8 becomes a checked RadioButton2
        /// with quess 60. Any other value becomes the type directly.
        /// </summary>
        protected void Button6_Click(object sender, EventArgs e)
        {
            if (DropDownList1.SelectedValue.Equals("0") || DropDownList1.SelectedValue.Equals(""))
            {
                if (RadioButton1.Checked == true)
                {
                    RadioButton1.Checked = false;
                    RadioButton2.Checked = true;
                    if (this.quess == 8)
                    {
                        this.quess = 60;
                    }
                }
                else
                {
                    RadioButton1.Checked = true;
                    RadioButton2.Checked = false;
                    if (this.quess == 60)
                    {
                        this.quess = 8;
                    }
                }
            }
            else
            {
                // int.Parse throws when the selected value is not numeric.
                this.quess = int.Parse(DropDownList1.SelectedValue);
            }
            // JieDuan is rebound from the updated quess in both branches.
            string jiedian = "select * from qp_crm_DataFile where type=" + this.quess + " and ifdel=0";
            this.list.Bind_DropDownList_kong(this.JieDuan, jiedian, "id", "Name");
        }

        /// <summary>
        /// Sets ztf to 2, which Button1_Click inserts as Zhuangtai when it runs later in the same
        /// request.
        /// </summary>
        protected void RadioButton4_CheckedChanged(object sender, EventArgs e)
        {
            ztf = 2;
        }
        /// <summary>
        /// Sets ztf to 3 for this request's insert.
        /// </summary>
        protected void RadioButton5_CheckedChanged(object sender, EventArgs e)
        {
            ztf = 3;
        }
        /// <summary>
        /// Sets ztf back to its default of 1.
        /// </summary>
        protected void RadioButton3_CheckedChanged(object sender, EventArgs e)
        {
            ztf = 1;
        }
        /// <summary>
        /// Limits HangYe to the rows whose suos matches the chosen DropQuyu value. With no value
        /// chosen, it shows every type 4 row.
        /// </summary>
        protected void DropQuyu_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!(DropQuyu.SelectedValue == null || "".Equals(DropQuyu.SelectedValue)))
            {
                string hangye = "select * from qp_crm_DataFile where type=4 and ifdel=0 and suos='" + List.GetFormatStr(this.DropQuyu.SelectedValue) + "'";
                this.list.Bind_DropDownList_kong(this.HangYe, hangye, "id", "Name");
            }
            else
            {
                string hangye = "select * from qp_crm_DataFile where type=4 and ifdel=0";
                this.list.Bind_DropDownList_kong(this.HangYe, hangye, "id", "Name");
            }
        }
        protected void Text2x_TextChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Sets ztf to 4 for this request's insert.
        /// </summary>
        protected void RadioButton6_CheckedChanged(object sender, EventArgs e)
        {
            ztf = 4;
        }
        /// <summary>
        /// Rebinds JieDuan when DropDownList1 changes. "0" or empty falls back to the radio choice
        /// (8 or 60), and any other value is used as the type directly, so "2" gives type=2 here
        /// while Page_Load's rule maps "2" to 59.
        /// </summary>
        protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (DropDownList1.SelectedValue.Equals("0") || DropDownList1.SelectedValue.Equals(""))
            {
                if (RadioButton1.Checked == true)
                {
                    this.quess = 8;
                }
                else
                {
                    this.quess = 60;
                }
            }
            else
            {
                this.quess = int.Parse(DropDownList1.SelectedValue);
            }
            string jiedian = "select * from qp_crm_DataFile where type=" + this.quess + " and ifdel=0";
            this.list.Bind_DropDownList_kong(this.JieDuan, jiedian, "id", "Name");
        }
    }
}
