/*
 * Edits one customer record chosen by the "id" query string. On the first load it fills the lookup
 * lists, reads the record and copies its columns into the form, binding the JieDuan list from a
 * type picked by the stored sex. Button1_Click builds an UPDATE from the form, adding optional
 * columns only when their inputs are filled, writes a log entry and goes back to the customer
 * list. Attachments are saved in the page's File folder and listed by the customer Number, and
 * that list is rebound on every request. Other postback handlers rebind JieDuan or HangYe when
 * sex, category or area changes.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Web.UI.WebControls.WebParts;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.IO;
using ixvetro.Public;

namespace mivetia.Customer
{   
    public partial class Customer_update : System.Web.UI.Page
    {
     

        /// <summary>
        /// Data helper used for reads, the update, logging and file records.
        /// </summary>
        Db List = new Db();
        /// <summary>
        /// Created from List at the start of each Page_Load; every list binding goes through it.
        /// </summary>
        BindDrowDownList list = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
            // A request with no session user gets an alert, the parent frame is sent to the main
            // page and the response ends.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            if (!this.Page.IsPostBack)
            {
                // Lists are filled before the record is read so the values set below have items to
                // match.
                BindDroList();
                BindAttribute();
                // The id from the query string goes through GetFormatStr and is quoted in the
                // WHERE clause.
                string sql = "select * from qp_crm_Customer where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                SqlDataReader mydr = List.GetList(sql);
                // When no row comes back the form stays empty, and the reader is still closed
                // below.
                if (mydr != null && mydr.Read())
                {
                   
                    Number.Text = mydr["Number"].ToString();
                    Name.Text = mydr["Name"].ToString();
                    ZhuJiJc.Text = mydr["ZhuJiJc"].ToString();
                    // JiaZhiPg and XinYongDj are not filled by BindDroList; their selections rely
                    // on the items they already hold.
                    JiaZhiPg.SelectedValue = mydr["JiaZhiPg"].ToString();
                    XinYongDj.SelectedValue = mydr["XinYongDj"].ToString();
                    ZhongLei.SelectedValue = mydr["ZhongLei"].ToString();
                    HangYe.SelectedValue = mydr["HangYe"].ToString();
                    DengJi.SelectedValue = mydr["DengJi"].ToString();
                    LaiYuan.SelectedValue = mydr["LaiYuan"].ToString();
                    JianJie.Text = mydr["JianJie"].ToString();
                    Dianhua.Text = mydr["Dianhua"].ToString();
                    Shengfen.Text = mydr["Shengfen"].ToString();
                    Chuanzheng.Text = mydr["Chuanzheng"].ToString();
                    Chengshi.Text = mydr["Chengshi"].ToString();
                    YouBian.Text = mydr["YouBian"].ToString();
                    Dizhi.Text = mydr["Dizhi"].ToString();
                    Remark.Text = mydr["Remark"].ToString();
                    SharingUserZd.Text = mydr["SharingUserZd"].ToString();
                    SharingUserKx.Text = mydr["SharingUserKx"].ToString();
                    Text2x.Text = mydr["shengri"].ToString();

                    // A sex of 0 checks RadioButton2 and picks type 60 for JieDuan; any other
                    // number checks RadioButton3 and picks type 8. int.Parse throws on an empty
                    // value.
                    int sextp=8;
                    int sex = int.Parse(mydr["sex"].ToString());
                    if (sex == 0)
                    {
                        RadioButton2.Checked = true;
                        RadioButton3.Checked = false;
                        sextp = 60; //女  60
                    }
                    else
                    {
                        RadioButton3.Checked = true;
                        RadioButton2.Checked = false;
                        sextp = 8; //男    8
                    }
                    string sqlDroNianling = "select * from qp_crm_DataFile where type=" + sextp + " and ifdel=0";
                    // JieDuan is bound only once the sex is known, so its SelectedValue below can
                    // match an item.
                    list.Bind_DropDownList_kong(JieDuan, sqlDroNianling, "id", "Name");
                    JieDuan.SelectedValue = mydr["JieDuan"].ToString();

                    // Selects the item of the 1 to 100 list whose value equals shengrishu; with no
                    // match the list selection is left as it was.
                    for (int i = 0; i < DropNianling.Items.Count; i++)
                    {
                        if (DropNianling.Items[i].Value.Equals(mydr["shengrishu"].ToString()))
                        {
                            DropNianling.Items[i].Selected = true;
                        }
                    }
                    // A NULL column gives DBNull, which is neither null nor equal to "", so the
                    // box receives its empty ToString text.
                    if (mydr["zixunri"]!=null && !"".Equals(mydr["zixunri"]))
                    {
                       TextZixun.Text= mydr["zixunri"].ToString();
                    }
                    // A cfzhen of 0 checks RadioCF1 and 1 checks RadioCF2; any other number checks
                    // neither.
                    if (mydr["cfzhen"] != null && !"".Equals(mydr["cfzhen"].ToString()))
                    {
                        if (int.Parse(mydr["cfzhen"].ToString()) == 0)
                        {
                            RadioCF1.Checked = true;

                        }
                        else if (int.Parse(mydr["cfzhen"].ToString()) == 1)
                        {
                            RadioCF2.Checked = true;
                        }

                    }
                    // Maps Zhuangtai 1, 4, 2 and 3 to RadioButton1, 6, 4 and 5, the same mapping
                    // Button1_Click uses to compute psp.
                    if (mydr["Zhuangtai"] != null && !"".Equals(mydr["Zhuangtai"].ToString()))
                    {
                        int testk = int.Parse(mydr["Zhuangtai"].ToString());
                        if (testk == 1)
                        {
                            RadioButton1.Checked = true;
                        }
                        else if (testk == 4)
                        {
                            RadioButton6.Checked = true;
                        }
                        else if (testk == 2)
                        {
                            RadioButton4.Checked = true;
                        }
                        else if (testk == 3)
                        {
                            RadioButton5.Checked = true;
                        }
                    }
                }
                if (mydr != null)
                {
                    mydr.Close();
                }
            }

            // Runs on every request, including postbacks, and keys the attachment list on the
            // Number text kept in the form.
            BindFjlbList();
            
        }

      

        /// <summary>
        /// Fills the category, industry, level, source, area and type lists from their lookup
        /// tables, plus the 1 to 100 number list.
        /// </summary>
        public void  BindDroList()
        {
            string sqlZhonglei = "select * from qp_crm_DataFile where type=3 and ifdel=0";
            list.Bind_DropDownList_kong(ZhongLei, sqlZhonglei, "id", "Name");

            string sqlHangYe = "select * from qp_crm_DataFile where type=4 and ifdel=0";
            list.Bind_DropDownList_kong(HangYe, sqlHangYe, "id", "Name");

            string sqlDengji = "select * from qp_crm_DataFile where type=5 and ifdel=0";
            list.Bind_DropDownList_kong(DengJi, sqlDengji, "id", "Name");

            string sqlLaiYuan = "select * from qp_crm_DataFile where type=7 and ifdel=0";
            list.Bind_DropDownList_kong(LaiYuan, sqlLaiYuan, "id", "Name");

           
            // Adds items 1 to 100, each with the same text and value.
            for (int i = 0; i < 100; i++)
            {
                DropNianling.Items.Add(new ListItem((i + 1) + "", (i + 1) + ""));
            }
            string sqlDroqv = "select * from qp_crm_Didianyi ";
            list.Bind_DropDownList_kong(DropQuyu, sqlDroqv, "did", "Names");

            string sqlDroBingzl = "select * from qp_crm_Bing ";
            list.Bind_DropDownList_kong(DropBingzl, sqlDroBingzl, "did", "Name");

            // Preselects the item at index 1, the second one; this throws if the list has fewer
            // than two items.
            DropBingzl.SelectedIndex = 1;
        }

        public void BindAttribute()
        {

            // Each client function decides whether to post back; returning false cancels the
            // click.
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";
            Button4.Attributes["onclick"] = "javascript:return checkForm();";
            Button3.Attributes["onclick"] = "javascript:return delfj();";
            Button12.Attributes["onclick"] = "javascript:return openfile();";
        }


        protected void Button1_Click(object sender, EventArgs e)
        {
            // RadioButton3 gives sex 1 and anything else 0, the reverse of the mapping used on
            // load.
            int sex = 1;

            if (RadioButton3.Checked)
            {
             
                sex = 1;
            }
            else
            {
                sex = 0;
            }
            string birthday = Text2x.Text;
            // Recomputed from the radios at click time, so values set by the CheckedChanged
            // handlers do not decide the saved status. RadioButton6 wins over 4, which wins over
            // 5, and none of them gives 1.
            psp = RadioButton6.Checked ? 4 : RadioButton4.Checked ? 2 : RadioButton5.Checked ? 3 : 1;


            // GuiMo and Wangzhi are always overwritten with empty text.
            string csql = "Update qp_crm_Customer   Set Name='" + List.GetFormatStr(Name.Text) + "',ZhuJiJc='" + List.GetFormatStr(ZhuJiJc.Text) +
                                 "',JiaZhiPg='" + List.GetFormatStr(JiaZhiPg.Text) + "',XinYongDj='" + List.GetFormatStr(XinYongDj.Text) +
                                 "',ZhongLei='" + ZhongLei.SelectedValue +
                                 "',HangYe='" + HangYe.SelectedValue + "',DengJi='" + DengJi.SelectedValue + "',GuiMo='',LaiYuan='" +
                                 LaiYuan.SelectedValue + "',JieDuan='" + JieDuan.SelectedValue + "',JianJie='" +
                                 List.GetFormatStr(JianJie.Text) + "',GuoJia='',Dianhua='" + List.GetFormatStr(Dianhua.Text) +
                                 "',Shengfen='" + List.GetFormatStr(Shengfen.Text) + "',Chuanzheng='" + List.GetFormatStr(Chuanzheng.Text) +
                                 "',Chengshi='" + List.GetFormatStr(Chengshi.Text) + "',Wangzhi='',YouBian='" + List.GetFormatStr(YouBian.Text) + "',Dizhi='" + List.GetFormatStr(Dizhi.Text) +
                                 "',Remark='" + List.GetFormatStr(Remark.Text) + "',";
            csql += "Sharing='" + Sharing.SelectedValue + "',SharingNameZd='" + List.GetFormatStr(SharingNameZd.Text) + "',SharingUserZd='" +
                List.GetFormatStr(SharingUserZd.Text) + "',";
            csql += "SharingNameKx='" + List.GetFormatStr(SharingNameKx.Text) + "',SharingUserKx='" + List.GetFormatStr(SharingUserKx.Text) + "',";
            csql += "sex=" + sex + ",shengri='" + List.GetFormatStr(birthday) + "',Zhuangtai=" + psp;

            // Optional columns are added only when their input is non-empty, so blank inputs keep
            // the stored values.
            if ((Texttingfu.Text != null) && (!"".Equals(Texttingfu.Text)))
            {
                csql = csql + ", tingfudate='" + List.GetFormatStr(Texttingfu.Text) + "'";
            }
            if ((Texthuaiyun.Text != null) && (!"".Equals(Texthuaiyun.Text)))
            {
                csql = csql + ", huaiyundate='" + List.GetFormatStr(Texthuaiyun.Text) + "'";
            }
            // The number is written unquoted because its items are numeric.
            if ((DropNianling.SelectedValue != null) && (!"".Equals(DropNianling.SelectedValue)))
            {
                csql = csql + ",shengrishu=" + DropNianling.SelectedValue + "";
            }
            if ((TextZixun.Text != null) && (!"".Equals(TextZixun.Text)))
            {
                csql = csql + ",zixunri='" + List.GetFormatStr(TextZixun.Text) + "'";
            }
            // cfzhen is only written when one of its radios is checked.
            if (RadioCF2.Checked)
            {
                csql = csql + ",cfzhen=1 ";
            }
            else if (RadioCF1.Checked)
            {
                csql = csql + ",cfzhen=0 ";
            }
            if (!TextGongzuo.Text.Equals(""))
            {
                csql = csql + ",GuoJia='" + List.GetFormatStr(TextGongzuo.Text) + "' ";
            }
            // int.Parse throws on a missing or non-numeric id before ExeSql, so no update runs.
            csql = csql + "  where id='" + int.Parse(Request.QueryString["id"]) + "'";

            List.ExeSql(csql);
            List.InsertLog("修改我的客户[" + ZhuJiJc.Text + "]", "我的客户");
            // After saving, the browser shows an alert and then goes to the customer list.
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='Customer.aspx'</script>");

        }

        protected void Button4_Click(object sender, EventArgs e)
        {
            string filepath = Server.MapPath(@"File/");
            string newName = string.Empty;
            string rondom = string.Empty;
            // A zero-length post does nothing.
            if (uploadFile.PostedFile.ContentLength != 0)
            {
                string allName = Path.GetFileName(uploadFile.PostedFile.FileName);
                string extendName = Path.GetExtension(allName);
                // The upload is refused when IsScriptFile matches the original name.
                if (List.IsScriptFile(allName))
                {
                    Response.Write("<script language=javascript>alert('不允许上传该类型的文件！');</script>");
                    return;
                }
                Random rnd = new Random();
                string randomss = rnd.Next(10000).ToString();
                // The stored name joins the date and time parts without zero padding, adds a
                // random number below 10000, and keeps the original extension.
                rondom = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() +
                   DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString() +
                   DateTime.Now.Millisecond.ToString() + randomss;
                uploadFile.PostedFile.SaveAs(filepath + rondom + extendName);
                newName = rondom + extendName;
                // Records the original name, the relative path and the customer Number, which
                // BindFjlbList uses as its key.
                List.Insertfile(allName, @"Customer/File/" + newName + "", Number.Text);
                BindFjlbList();
            }

        }
        public void BindFjlbList()
        {
            // Shows each file's original Name and uses its stored NewName as the value.
            string sqlbind = "select * from qp_crm_fileupload where KeyField='" + List.GetFormatStr(Number.Text) + "'";
            list.Bind_DropDownList_nothing(fjlb, sqlbind, "NewName", "Name");
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("Customer.aspx");
        }

        protected void RadioButton1_CheckedChanged(object sender, EventArgs e)
        {

        }

        protected void RadioButton2_CheckedChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Type used for JieDuan; it resets to 8 on every request because each request gets a new
        /// page instance.
        /// </summary>
        int quess = 8;
        /// <summary>
        /// Swaps the sex radios, then rebinds JieDuan. With no category chosen it uses type 8 or 60
        /// to match the new sex; otherwise it uses the category value as the type and quess is not
        /// used.
        /// </summary>
        protected void Button6_Click(object sender, EventArgs e)
        {

            // SelectedValue.Equals runs first, so the null check after it is only reached once
            // SelectedValue is non-null.
            if (DropBingzl.SelectedValue.Equals("0") || "".Equals(DropBingzl.SelectedValue) || DropBingzl.SelectedValue == null)
            {

                if (RadioButton2.Checked)
                {
                    RadioButton3.Checked = true;
                    RadioButton2.Checked = false;
                    quess = 8;
                }
                else
                {
                    RadioButton3.Checked = false;
                    RadioButton2.Checked = true;
                    quess = 60;
                }

                string sqlDroNianling = "select * from qp_crm_DataFile where type=" + quess + " and ifdel=0";
                list.Bind_DropDownList_kong(JieDuan, sqlDroNianling, "id", "Name");
            }
            else
            {
                if (RadioButton2.Checked)
                {
                    RadioButton3.Checked = true;
                    RadioButton2.Checked = false;
                    quess = 8;
                }
                else
                {
                    RadioButton3.Checked = false;
                    RadioButton2.Checked = true;
                    quess = 60;
                }
                string sqlDroNianling = "select * from qp_crm_DataFile where type=" + DropBingzl.SelectedValue + " and ifdel=0";
                list.Bind_DropDownList_kong(JieDuan, sqlDroNianling, "id", "Name");
            }
           
        }
        /// <summary>
        /// Status value, reset to 1 on every new page instance.
        /// </summary>
        int psp=1;
        protected void RadioButton3_CheckedChanged(object sender, EventArgs e)
        {
            // Set on the postback but overwritten by Button1_Click from the radio states.
            psp = 1; 
        }

        protected void RadioButton4_CheckedChanged(object sender, EventArgs e)
        {
            psp = 2;
            
        }

        protected void RadioButton5_CheckedChanged(object sender, EventArgs e)
        {
            psp = 3;
          
        }

        protected void JiaZhiPg_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        protected void RadioButton6_CheckedChanged(object sender, EventArgs e)
        {
            psp = 4;
        }

        /// <summary>
        /// With an area chosen, HangYe shows only rows whose suos equals the area value; otherwise
        /// it shows every industry row.
        /// </summary>
        protected void DropQuyu_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (DropQuyu.SelectedValue != null && !"".Equals(DropQuyu.SelectedValue))
            {
                string sqlDroNianling = "select * from qp_crm_DataFile where type=4 and ifdel=0 and suos="+DropQuyu.SelectedValue+"";
                list.Bind_DropDownList_kong(HangYe, sqlDroNianling, "id", "Name");
            }
            else
            {
                string sqlDroNianling = "select * from qp_crm_DataFile where type=4 and ifdel=0";
                list.Bind_DropDownList_kong(HangYe, sqlDroNianling, "id", "Name");
            }
        }

        protected void DropBingzl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no category chosen, RadioButton1 picks type 60 and otherwise type 8.
            if (DropBingzl.SelectedValue.Equals("0") || "".Equals(DropBingzl.SelectedValue) || DropBingzl.SelectedValue == null)
            {

                if (RadioButton1.Checked)
                {
                    quess = 60;
                }
                else
                {
                    quess = 8;
                }
            }
            else
            {
                // The category value is used directly as the type; non-numeric text throws.
                quess = int.Parse(DropBingzl.SelectedValue);

            }
            
            string sqlDroNianling = "select * from qp_crm_DataFile where type=" + quess + " and ifdel=0";
            list.Bind_DropDownList_kong(JieDuan, sqlDroNianling, "id", "Name");
        }

        protected void RadioCF1_CheckedChanged(object sender, EventArgs e)
        {

        }
    }
}
