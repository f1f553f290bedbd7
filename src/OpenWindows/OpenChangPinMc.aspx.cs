/*
 * Loads one product by the id in the query string and fills the page's labels, image and hidden
 * fields from that row, on the first request only. If the product's JSKucun flag is "1", it builds
 * an HTML table in KuCun with one row per warehouse, giving this product's quantity there or 0.
 * Otherwise KuCun shows a fixed message. When no product matches the id, only Label1 changes, to a
 * prompt, and the other fields keep their markup values.
 */
using System;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace mivetia.OpenWindows
{
    public partial class OpenChangPinMc : System.Web.UI.Page
    {

        ixvetro.Public.Db List = new ixvetro.Public.Db();

        protected void Page_Load(object sender, EventArgs e)
        {

            // Runs only on the first GET; on postbacks the labels keep the values they restored
            // from view state and no query runs.
            if (!this.Page.IsPostBack == true)
            {
                // Marks the Name textbox read-only in the browser, so its value is shown and
                // posted back but cannot be typed over.
                Name.Attributes.Add("readonly", "readonly");
                // A missing or unknown id returns no row, so dr.Read() is false and the else
                // branch shows the prompt.
                string strSql = "select id,Mingcheng,typeid,BianHao,Guige,ZhuangTai,Xinghao,Danwei,TuPian,JSKucun from qp_crm_ChangPin where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                SqlDataReader dr = List.GetList(strSql);

                if (dr.Read())
                {
                    Label1.Text = "您选择的产品是：";
                    Mingcheng.Text = dr["Mingcheng"].ToString();
                    typename.Text = List.TypeCode("qp_crm_ChangPinLx", dr["typeid"].ToString());
                    BianHao.Text = dr["BianHao"].ToString();
                    Guige.Text = dr["Guige"].ToString();
                    ZhuangTai.Text = dr["ZhuangTai"].ToString();
                    Xinghao.Text = dr["Xinghao"].ToString();
                    Danwei.Text = dr["Danwei"].ToString();
                    // Prefixes the stored path with "/" so it resolves from the site root, e.g.
                    // "upload/a.jpg" becomes "/upload/a.jpg".
                    TuPian.ImageUrl = "/" + dr["TuPian"].ToString();
                    Name.Text = dr["Mingcheng"].ToString();
                    gncdid.Text = dr["id"].ToString();
                    // Only the exact string "1" builds the stock table; any other value, including
                    // an empty or null column, takes the message branch.
                    if (dr["JSKucun"].ToString() == "1")
                    {
                        KuCun.Text = "";
                        KuCun.Text += "<table align=\"center\" border=\"0\" cellpadding=\"4\" cellspacing=\"1\" width=\"100%\" class=\"nextpage\">";
                        #region 库存
                        // Lists every warehouse with no ORDER BY, so the table rows follow
                        // whatever order the database returns.
                        string StrKuncun = "select id,Name from qp_crm_KuFang";
                        SqlDataReader drkc = List.GetList(StrKuncun);
                        while (drkc.Read())
                        {
                            // Runs once per warehouse; when this product has no stock record
                            // there, the else branch writes 0 instead of leaving the row out.
                            string drGncdSql = "select Shuliang from qp_crm_KuFangLB  where CpId='" + List.GetFormatStr(Request.QueryString["id"]) + "' and  CkId='" + drkc["id"].ToString() + "'";
                            SqlDataReader drGncd = List.GetList(drGncdSql);

                            if (drGncd.Read())
                            {
                                KuCun.Text += "<tr><td align=\"right\" class=\"newtd1\" height=\"17\" nowrap=\"nowrap\" width=\"15%\">" + drkc["Name"].ToString() + "：</td> <td class=\"newtd2\" height=\"17\" colspan=\"3\" width=\"85%\">" + drGncd["Shuliang"].ToString() + "</td></tr>";
                            }
                            else
                            {
                                KuCun.Text += "<tr><td align=\"right\" class=\"newtd1\" height=\"17\" nowrap=\"nowrap\" width=\"15%\">" + drkc["Name"].ToString() + "：</td> <td class=\"newtd2\" height=\"17\" colspan=\"3\" width=\"85%\">0</td></tr>";
                            }

                            // Closes each per-warehouse reader before the next loop pass opens
                            // another.
                            drGncd.Close();

                        }
                        drkc.Close();
                        KuCun.Text += "</table>";
                        #endregion
                    }
                    else
                    {
                        KuCun.Text = "此产品不计算库存";
                    }


                }
                else
                {
                    Label1.Text = "请在左边的树形菜单中选择产品";
                }

                dr.Close();

            }
        }
    }
}
