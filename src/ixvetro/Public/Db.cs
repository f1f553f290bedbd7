/*
 * Gathers the database and page helpers used through one Db object. Every query goes through
 * NewCommand, which turns trailing "name, value" pairs into SqlCommand parameters, on a connection
 * from Open. Scalar, Execute, GetGrid_Pages_not, GetFile and renXinxi dispose that connection
 * before returning, while GetList hands it to the returned reader. Log, upload and stock-ledger
 * inserts add the session's username and realname through SessionValue. The rest formats text for
 * SQL or HTML, maps data-dictionary codes, tests permission strings, checks upload extensions and
 * sends a GridView as an Excel download.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ixvetro.Public
{
    /// <summary>
    /// 页面访问数据库的公共类
    /// </summary>
    public class Db : ProviderBase
    {
        /// <summary>
        /// 数据字典(qp_crm_DataFile)各类型的名称
        /// </summary>
        private static readonly Dictionary<string, string> DataFileTypes = new Dictionary<string, string>
        {
            { "3", "客户种类" }, { "4", "客户行业" }, { "5", "客户等级" }, { "6", "客户规模" }, { "7", "客户来源" },
            { "8", "客户阶段" }, { "9", "联系人分类" }, { "10", "关怀类型" }, { "11", "待办事宜类型" }, { "12", "交往类型" },
            { "13", "机会来源" }, { "14", "机会阶段" }, { "15", "竞争能力" }, { "16", "费用类别" }, { "17", "合同分类" },
            { "18", "付款分类" }, { "19", "发票类型" }, { "20", "问题分类" }, { "21", "投诉分类" }, { "23", "客服分类" },
            { "24", "客服方式" }, { "27", "活动类型" }, { "28", "广告类型" }, { "29", "供应商分类" }, { "30", "供应商等级" },
            { "31", "付款方式" }, { "32", "入库类型" }, { "33", "出库类型" }, { "34", "采购分类" }
        };

        private SqlCommand NewCommand(SqlConnection conn, string sql, params object[] nameValues)
        {
            SqlCommand cmd = new SqlCommand(sql, conn);
            for (int i = 0; i + 1 < nameValues.Length; i += 2)
                cmd.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1] ?? DBNull.Value);
            return cmd;
        }

        private SqlConnection Open()
        {
            SqlConnection conn = (SqlConnection)GetConnection();
            conn.Open();
            return conn;
        }

        private object Scalar(string sql, params object[] nameValues)
        {
            // The using closes the connection as soon as the command has run.
            using (SqlConnection conn = Open())
                return NewCommand(conn, sql, nameValues).ExecuteScalar();
        }

        private int Execute(string sql, params object[] nameValues)
        {
            using (SqlConnection conn = Open())
                return NewCommand(conn, sql, nameValues).ExecuteNonQuery();
        }

        /// <summary>
        /// Returns "" outside a request, without a session, or when the key is missing, so inserts
        /// store empty names instead of throwing.
        /// </summary>
        private static string SessionValue(string name)
        {
            HttpContext context = HttpContext.Current;
            if (context == null || context.Session == null || context.Session[name] == null)
                return "";
            return context.Session[name].ToString();
        }

        /// <summary>
        /// 处理拼入SQL语句的字符串中的单引号
        /// </summary>
        public string GetFormatStr(string str)
        {
            if (str == null)
                return "";
            // Doubles each single quote, so O'Neil becomes O''Neil and stays a single literal
            // between quotes. Null becomes "".
            return str.Replace("'", "''");
        }

        /// <summary>
        /// 处理编辑器内容，以便拼入SQL语句
        /// </summary>
        public string GetFormatStrbjq(string str)
        {
            return GetFormatStr(str);
        }

        /// <summary>
        /// 显示编辑器保存的内容
        /// </summary>
        public string GetFormatStrbjq_show(string str)
        {
            return str ?? "";
        }

        /// <summary>
        /// 多行文本转为在Label中显示的HTML
        /// </summary>
        public string TbToLb(string str)
        {
            if (str == null)
                return "";
            // Encodes first, so the inserted <br> and &nbsp; are not escaped. "\r\n" is replaced
            // before "\n" so a Windows line end gives one <br>. Each pair of spaces becomes two
            // &nbsp;, so three spaces give "&nbsp;&nbsp; ".
            return HttpUtility.HtmlEncode(str).Replace("\r\n", "<br>").Replace("\n", "<br>").Replace("  ", "&nbsp;&nbsp;");
        }

        /// <summary>
        /// 返回读取数据的SqlDataReader，关闭它时连接随之关闭；参数按“名称, 值”成对给出
        /// </summary>
        public SqlDataReader GetList(string sql, params object[] nameValues)
        {
            // The connection is not in a using: CommandBehavior.CloseConnection makes closing the
            // reader close it, so the caller must close the reader. If the command fails before a
            // reader exists, the catch closes the connection and rethrows.
            SqlConnection conn = Open();
            try
            {
                return NewCommand(conn, sql, nameValues).ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                conn.Close();
                throw;
            }
        }

        /// <summary>
        /// 执行SQL语句，返回受影响的行数；参数按“名称, 值”成对给出
        /// </summary>
        public int ExeSql(string sql, params object[] nameValues)
        {
            return Execute(sql, nameValues);
        }

        /// <summary>
        /// 执行带 output inserted.id 的插入语句，返回新记录的id；参数按“名称, 值”成对给出
        /// </summary>
        public long ExeSqlid(string sql, params object[] nameValues)
        {
            // ExecuteScalar gives the first column of the first row, or null when there is no row;
            // both null and DBNull give 0.
            object id = Scalar(sql, nameValues);
            return id == null || id == DBNull.Value ? 0 : Convert.ToInt64(id);
        }

        /// <summary>
        /// 执行统计语句，返回第一行第一列；参数按“名称, 值”成对给出
        /// </summary>
        public int GetCount(string sql, params object[] nameValues)
        {
            object count = Scalar(sql, nameValues);
            return count == null || count == DBNull.Value ? 0 : Convert.ToInt32(count);
        }

        /// <summary>
        /// 查询结果，供分页的GridView绑定；参数按“名称, 值”成对给出
        /// </summary>
        public PagesData GetGrid_Pages_not(string sql, params object[] nameValues)
        {
            // The adapter adds one table per result set, so callers read Tables[0] or convert the
            // result to a DataView.
            PagesData ds = new PagesData();
            using (SqlConnection conn = Open())
                new SqlDataAdapter(NewCommand(conn, sql, nameValues)).Fill(ds);
            return ds;
        }

        /// <summary>
        /// 按id取表中记录的名称
        /// </summary>
        public string TypeCode(string table, string id)
        {
            return TypeCodecrm("Name", table, id);
        }

        /// <summary>
        /// 按id取表中记录某一列的值
        /// </summary>
        public string TypeCodecrm(string column, string table, string id)
        {
            int key;
            // A non-numeric id returns "" without a query. Only id is a parameter; column and
            // table are written into the statement text inside brackets.
            if (!int.TryParse(id, out key))
                return "";
            object value = Scalar("select [" + column + "] from [" + table + "] where id=@id", "@id", key);
            return value == null || value == DBNull.Value ? "" : value.ToString();
        }

        /// <summary>
        /// 数据字典类型的名称
        /// </summary>
        public string CRMsType(string type)
        {
            string name;
            // Unknown or null codes give "": "5" gives 客户等级, while "22" is not in the table.
            return DataFileTypes.TryGetValue(type ?? "", out name) ? name : "";
        }

        /// <summary>
        /// qp_crm_AllDataFile 中某类型某id的名称
        /// </summary>
        public string AllDataFile(string id, string type)
        {
            object value = Scalar("select name from qp_crm_AllDataFile where id=@id and type=@type", "@id", ToInt(id), "@type", type);
            return value == null || value == DBNull.Value ? "" : value.ToString();
        }

        private static int ToInt(string str)
        {
            // TryParse leaves 0 on failure, so "abc", "" and null all give 0; AllDataFile then
            // looks up id 0.
            int value;
            int.TryParse(str, out value);
            return value;
        }

        /// <summary>
        /// 判断Str1是否为Str2的子串
        /// </summary>
        public bool StrIFInStr(string Str1, string Str2)
        {
            // A culture-sensitive substring test; an empty Str1 always counts as found.
            return Str2.IndexOf(Str1) >= 0;
        }

        /// <summary>
        /// 有权限时才显示控件
        /// </summary>
        public void QuanXianVis(Control control, string code, string perstr)
        {
            // With perstr "llll3b,llll3c", a control needing "llll3c" is shown and one needing
            // "llll3d" is hidden.
            control.Visible = StrIFInStr(code, perstr);
        }

        /// <summary>
        /// 写系统日志
        /// </summary>
        public void InsertLog(string name, string mokuai)
        {
            // Outside a request the IP is empty. The time is the database's getdate(), not the web
            // server's clock.
            string ip = HttpContext.Current == null ? "" : HttpContext.Current.Request.UserHostAddress;
            Execute("insert into qp_crm_SystemLog (Name,Mokuai,Username,Realname,Ip,Nowtimes) values (@name,@mokuai,@username,@realname,@ip,getdate())",
                "@name", name, "@mokuai", mokuai, "@username", SessionValue("username"), "@realname", SessionValue("realname"), "@ip", ip);
        }

        /// <summary>
        /// 保存上传附件的记录
        /// </summary>
        public void Insertfile(string name, string newName, string keyField)
        {
            Execute("insert into qp_crm_fileupload (Name,NewName,KeyField,Username,Realname,Nowtimes) values (@name,@newname,@key,@username,@realname,getdate())",
                "@name", name, "@newname", newName, "@key", keyField, "@username", SessionValue("username"), "@realname", SessionValue("realname"));
        }

        private static readonly string[] ScriptExtensions = { ".aspx", ".asp", ".ashx", ".asmx", ".ascx", ".asax", ".asa", ".axd", ".cdx", ".cer", ".config", ".cshtml", ".vbhtml", ".master", ".svc", ".soap", ".rem", ".xamlx", ".shtml", ".shtm", ".stm", ".htr", ".idc" };

        /// <summary>
        /// 附件是否为服务器会执行的类型（存在站点目录下，不收）
        /// </summary>
        public bool IsScriptFile(string fileName)
        {
            // Trailing dots and spaces are trimmed because Windows drops them from file names, so
            // "a.aspx. " is checked as ".aspx". Lower-casing lets ".ASPX" match, and any colon in
            // the extension, as in "a.aspx::$DATA", also counts as a script.
            string ext = System.IO.Path.GetExtension((fileName ?? "").TrimEnd('.', ' ')).ToLowerInvariant();
            return ext.Contains(":") || Array.IndexOf(ScriptExtensions, ext) >= 0;
        }

        /// <summary>
        /// 在Label中列出某记录的附件链接
        /// </summary>
        public void GetFile(string keyField, Label label)
        {
            StringBuilder links = new StringBuilder();
            using (SqlConnection conn = Open())
            using (SqlDataReader dr = NewCommand(conn, "select Name,NewName from qp_crm_fileupload where KeyField=@key order by id asc", "@key", keyField).ExecuteReader())
            {
                // Links are made root-relative by dropping leading slashes and adding one, so
                // "upload/x.doc" and "/upload/x.doc" both give "/upload/x.doc". Names and paths
                // are HTML-encoded, and the links appear in id order.
                while (dr.Read())
                    links.Append("<a href=\"/" + HttpUtility.HtmlAttributeEncode(dr["NewName"].ToString().TrimStart('/')) + "\" target=\"_blank\">" + HttpUtility.HtmlEncode(dr["Name"].ToString()) + "</a>&nbsp;&nbsp;");
            }
            label.Text = links.ToString();
        }

        /// <summary>
        /// 写库存流水账
        /// </summary>
        public void Insertlsz(string leixing, string ckId, string cpId, string rkShuliang, string ckShuliang, string url, string pid)
        {
            // Ids and quantities arrive as strings through ToInt and ToDecimal, so unparseable
            // input is stored as 0.
            Execute("insert into qp_crm_KuFangLS (Leixing,CkId,CpId,RkShuliang,CkShuliang,Url,Pid,Riqi,Username,Realname) values (@leixing,@ckid,@cpid,@rk,@ck,@url,@pid,getdate(),@username,@realname)",
                "@leixing", ToInt(leixing), "@ckid", ToInt(ckId), "@cpid", ToInt(cpId), "@rk", ToDecimal(rkShuliang), "@ck", ToDecimal(ckShuliang),
                "@url", url, "@pid", ToInt(pid), "@username", SessionValue("username"), "@realname", SessionValue("realname"));
        }

        private static decimal ToDecimal(string str)
        {
            decimal value;
            decimal.TryParse(str, out value);
            return value;
        }

        /// <summary>
        /// 单据撤销后，其流水账的数量清零
        /// </summary>
        public void Updatelsz(string leixing, string url, string pid)
        {
            // Cancelling keeps the ledger rows and sets both quantities to 0 on every row matching
            // type, Url and Pid.
            Updatelsz_sl(leixing, "0", "0", url, pid);
        }

        /// <summary>
        /// 单据修改后，更新其流水账的数量
        /// </summary>
        public void Updatelsz_sl(string leixing, string rkShuliang, string ckShuliang, string url, string pid)
        {
            Execute("update qp_crm_KuFangLS set RkShuliang=@rk,CkShuliang=@ck where Leixing=@leixing and Url=@url and Pid=@pid",
                "@rk", ToDecimal(rkShuliang), "@ck", ToDecimal(ckShuliang), "@leixing", ToInt(leixing), "@url", url, "@pid", ToInt(pid));
        }

        /// <summary>
        /// 秒数格式化为“天小时分秒”
        /// </summary>
        public string ShowDateTime(double seconds)
        {
            TimeSpan span = TimeSpan.FromSeconds(seconds);
            // Days appear only when non-zero: 90061 seconds give 1天1小时1分1秒 and 3600 give 1小时0分0秒.
            // Parts of a second are dropped.
            return (span.Days > 0 ? span.Days + "天" : "") + span.Hours + "小时" + span.Minutes + "分" + span.Seconds + "秒";
        }

        /// <summary>
        /// 短信放入发件箱，由短信网关发送
        /// </summary>
        public void InsertSms(string mbno, string msg)
        {
            // Formats the current time and parses it back in InsertSmsSj, so the send time is now,
            // to the second.
            InsertSmsSj(mbno, msg, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        }

        /// <summary>
        /// 定时短信放入发件箱
        /// </summary>
        public void InsertSmsSj(string mbno, string msg, string sendTime)
        {
            DateTime time;
            // An unparseable send time becomes the current time instead of failing the insert.
            if (!DateTime.TryParse(sendTime, out time))
                time = DateTime.Now;
            Execute("insert into OutBox (Mbno,Msg,SendTime,Username) values (@mbno,@msg,@time,@username)",
                "@mbno", mbno, "@msg", msg, "@time", time, "@username", SessionValue("username"));
        }

        /// <summary>
        /// 客户的基本信息
        /// </summary>
        public string renXinxi(string id)
        {
            using (SqlConnection conn = Open())
            using (SqlDataReader dr = NewCommand(conn, "select Name,Dianhua,Dizhi from qp_crm_Customer where id=@id", "@id", ToInt(id)).ExecuteReader())
            {
                // Only the first matching row is used, and no row gives "". Each field is
                // HTML-encoded.
                if (!dr.Read())
                    return "";
                return "<div>客户：" + HttpUtility.HtmlEncode(dr["Name"].ToString()) + "&nbsp;&nbsp;电话：" + HttpUtility.HtmlEncode(dr["Dianhua"].ToString())
                    + "&nbsp;&nbsp;地址：" + HttpUtility.HtmlEncode(dr["Dizhi"].ToString()) + "</div>";
            }
        }

        /// <summary>
        /// 选中的项的值，以逗号分隔
        /// </summary>
        public string GetChecked(CheckBoxList list)
        {
            List<string> values = new List<string>();
            foreach (ListItem item in list.Items)
                if (item.Selected)
                    values.Add(item.Value);
            // Values come in list order without surrounding commas, e.g. "1,3".
            return string.Join(",", values.ToArray());
        }

        /// <summary>
        /// 按“,值,值,”选中各项
        /// </summary>
        public void SetChecked(CheckBoxList list, string values)
        {
            // Matches ",value,", so ",12," selects 12 but not 1 or 2. A string such as "1,3" from
            // GetChecked must first be wrapped as ",1,3,", or nothing is selected.
            foreach (ListItem item in list.Items)
                item.Selected = values.IndexOf("," + item.Value + ",") >= 0;
        }

        /// <summary>
        /// GridView导出为Excel文件
        /// </summary>
        public void ToExcel(GridView grid, string fileName)
        {
            HttpResponse response = HttpContext.Current.Response;
            // Drops anything already buffered and sends the grid's rendered HTML under a UTF-8
            // encoded .xls name. Response.End then stops the rest of the page from writing.
            response.Clear();
            response.Charset = "utf-8";
            response.ContentEncoding = Encoding.UTF8;
            response.ContentType = "application/ms-excel";
            response.AppendHeader("Content-Disposition", "attachment;filename=" + HttpUtility.UrlEncode(fileName, Encoding.UTF8) + ".xls");
            using (System.IO.StringWriter text = new System.IO.StringWriter())
            {
                HtmlTextWriter writer = new HtmlTextWriter(text);
                grid.RenderControl(writer);
                response.Write(text.ToString());
            }
            response.End();
        }
    }

    /// <summary>
    /// GetGrid_Pages_not 的结果：可作DataSet，也可作其第一个表的DataView
    /// </summary>
    public class PagesData : DataSet
    {
        /// <summary>
        /// Lets the result be used where a DataView is expected; it needs at least one filled
        /// table.
        /// </summary>
        public static implicit operator DataView(PagesData data)
        {
            return data.Tables[0].DefaultView;
        }
    }
}
