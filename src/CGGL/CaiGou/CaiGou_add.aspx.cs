/*
 * Creates a new qp_crm_CaiGou record, with file attachments that are uploaded before the record
 * exists. On first load the page binds the two dropdowns, sets the date and QianYueWF, and builds
 * a key in Number from the current time plus a random number. Uploads made through Button4_Click
 * are stored under that same Number, and BindFjlbList lists them by it on every request.
 * Button6_Click then inserts the record with that Number, which is what links it to the earlier
 * uploads.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace mivetia.CGGL.CaiGou
{
public class CaiGou_add : System.Web.UI.Page
{
    protected HtmlHead Head1;
    protected HtmlForm form1;
    protected TextBox GysName;
    protected TextBox Zhuti;
    protected TextBox Danhao;
    protected TextBox Jine;
    protected DropDownList Fenlei;
    protected TextBox Riqi;
    protected RadioButtonList Zhuangtai;
    protected TextBox QianYueKH;
    protected TextBox QianYueWF;
    protected DropDownList normalcontent;
    protected TextBox Beizhu;
    protected DropDownList fjlb;
    protected Button Button3;
    protected HtmlInputFile uploadFile;
    protected Button Button4;
    protected Button Button12;
    protected Button Button6;
    protected Button Button2;
    protected TextBox GysId;
    /// <summary>
    /// Number carries the generated key across postbacks; uploads and the final insert both use it.
    /// </summary>
    protected TextBox Number;

    ixvetro.Public.Db List = new ixvetro.Public.Db();
	ixvetro.Public.BindDrowDownList list=null;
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
            if (!this.IsPostBack)
            {
                BindDroList();
                BindAttribute();
                Riqi.Text = DateTime.Now.ToShortDateString();
                // Only username is checked above, so a null realname entry in the session would
                // throw here.
                QianYueWF.Text = Session["realname"].ToString();
                Random ran = new Random();
                string RanKey ="";
                // Next(10000) yields 0 to 9999.
                RanKey = ran.Next(10000).ToString();

                // Parts are joined without padding: month 1, day 2, hour 3, minute 4, second 5,
                // millisecond 6 and random 789 give the year followed by 123456789.
                Number.Text = ""+DateTime.Now.Year+""+DateTime.Now.Month+""+DateTime.Now.Day+""+DateTime.Now.Hour+""+DateTime.Now.Minute+""+DateTime.Now.Second+""+DateTime.Now.Millisecond+""+RanKey+"";
                 
            }
            // Runs on postbacks too, so the attachment list shows rows added for this Number,
            // including after an upload.
            BindFjlbList();
        }
    }
    public void BindDroList()
    {
        string sqlStrnormalcontent;
        sqlStrnormalcontent = "select realname from qp_crm_Username where  1=1";
        // Both the value and the text of each normalcontent item are the realname column.
        list.Bind_DropDownList_kong(normalcontent, sqlStrnormalcontent, "realname", "realname");
        string sqlStrFenlei;
        sqlStrFenlei = "select * from qp_crm_DataFile where type=34 and ifdel=0";
        // Fenlei lists qp_crm_DataFile rows of type 34 not flagged as deleted, with id as the
        // value and Name as the text.
        list.Bind_DropDownList_kong(Fenlei, sqlStrFenlei, "id", "Name");
    }
    public void BindAttribute()
    {
        Riqi.Attributes.Add("readonly", "readonly");
        GysName.Attributes.Add("readonly", "readonly");
        // Each button's client function must return true for its postback to happen.
        Button6.Attributes["onclick"] = "javascript:return chknull();";
        Button2.Attributes["onclick"] = "javascript:return showwait();";
        Button4.Attributes["onclick"] = "javascript:return checkForm();";
        Button3.Attributes["onclick"] = "javascript:return delfj();";
        Button12.Attributes["onclick"] = "javascript:return openfile();";
    }
    protected void Button4_Click(object sender, EventArgs e)
    {
        //获取文件上传物理路径
        string UploadPath = Server.MapPath("File/");
        string FileUrlNew = string.Empty;
        string FileNewName = string.Empty;
        //如果上传文件不为空
        if (uploadFile.PostedFile.ContentLength != 0)
        {
            //获取文件名
            string FileNameOld = System.IO.Path.GetFileName(uploadFile.PostedFile.FileName);
            //获取文件后缀
            string ExtName = System.IO.Path.GetExtension(FileNameOld);
            // The check runs on the user's file name before anything is written; a rejected file
            // gets an alert and the method returns.
            if (List.IsScriptFile(FileNameOld))
            {
                Response.Write("<script language=javascript>alert('不允许上传该类型的文件！');</script>");
                return;
            }

            //取得随机码
            Random ran = new Random();
            string RanKey = ran.Next(10000).ToString();

            //生成文件新名称
            FileNewName = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString() + DateTime.Now.Millisecond.ToString() + RanKey;
            //按新名称将文件上传到指定物理路径
            uploadFile.PostedFile.SaveAs(UploadPath + FileNewName + ExtName);
            //生成相对于虚拟目录下面的路径
            FileUrlNew = FileNewName + ExtName;
            // The original name and a path relative to the site root under CGGL/CaiGou/File/ are
            // passed, along with Number, the value BindFjlbList filters KeyField by.
            List.Insertfile(FileNameOld, "CGGL/CaiGou/File/" + FileUrlNew + "", Number.Text);
            BindFjlbList();
        }
    }
    public void BindFjlbList()
    {

        string sqlStrfjlb = "select * from qp_crm_fileupload where KeyField='" + List.GetFormatStr(Number.Text) + "'";
        // The item value is the stored NewName, and the text is the name the user uploaded.
        list.Bind_DropDownList_nothing(fjlb, sqlStrfjlb, "NewName", "Name");
    }  protected void Button2_Click(object sender, EventArgs e)
    {

        // Leaves the page without inserting anything; uploads made so far stay stored under this
        // Number.
        Response.Redirect("CaiGou.aspx");
    }
    protected void Button6_Click(object sender, EventArgs e)
    {
        // NowTimes gets today's short date and IfDel is fixed to '0'. Fenlei and Zhuangtai take
        // the selected values, and Number ties the row to the attachments uploaded before submit.
        string strSql = "insert into qp_crm_CaiGou (Username,Realname,NowTimes,Number,Zhuti,GysId,Riqi,Danhao,Jine,Fenlei,QianYueKH,QianYueWF,Beizhu,Zhuangtai,IfDel) values ('" + List.GetFormatStr(Convert.ToString(Session["username"])) + "','" + List.GetFormatStr(Convert.ToString(Session["realname"])) + "','" + DateTime.Now.ToShortDateString() + "','" + List.GetFormatStr(Number.Text) + "','" + List.GetFormatStr(Zhuti.Text) + "','" + List.GetFormatStr(GysId.Text) + "','" + List.GetFormatStr(Riqi.Text) + "','" + List.GetFormatStr(Danhao.Text) + "','" + List.GetFormatStr(Jine.Text) + "','" + List.GetFormatStr(Fenlei.SelectedValue) + "','" + List.GetFormatStr(QianYueKH.Text) + "','" + List.GetFormatStr(QianYueWF.Text) + "','" + List.GetFormatStr(Beizhu.Text) + "','" + List.GetFormatStr(this.Zhuangtai.SelectedValue) + "','0')";
        List.ExeSql(strSql);
        List.InsertLog("新增采购管理[" +Zhuti.Text+ "]", "采购管理");
        Response.Write("<script language=javascript>alert('提交成功！');window.location.href='CaiGou.aspx'</script>");
    }
}
}
