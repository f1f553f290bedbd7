/*
 * Fills list controls from a query through the shared Db. Each public method clears the items so
 * repeated calls do not duplicate them, adds an optional fixed first item, and then Fill appends
 * one ListItem per row, taking text and value from the named columns.
 */
using System.Data.SqlClient;
using System.Web.UI.WebControls;

namespace ixvetro.Public
{
    /// <summary>
    /// 用查询结果填充下拉列表
    /// </summary>
    public class BindDrowDownList
    {
        private readonly Db List;

        public BindDrowDownList(Db db)
        {
            List = db;
        }

        private void Fill(ListControl control, string sql, string valueField, string textField, object[] nameValues)
        {
            // The reader comes from Db.GetList with CloseConnection, so closing it in finally also
            // closes the connection, even when a named column is missing.
            SqlDataReader dr = List.GetList(sql, nameValues);
            try
            {
                while (dr.Read())
                    control.Items.Add(new ListItem(dr[textField].ToString(), dr[valueField].ToString()));
            }
            finally
            {
                dr.Close();
            }
        }

        /// <summary>
        /// 第一项为空（不选）；参数按“名称, 值”成对给出
        /// </summary>
        public void Bind_DropDownList_kong(ListControl control, string sql, string valueField, string textField, params object[] nameValues)
        {
            control.Items.Clear();
            control.Items.Add(new ListItem("", ""));
            Fill(control, sql, valueField, textField, nameValues);
        }

        /// <summary>
        /// 只有查询到的项；参数按“名称, 值”成对给出
        /// </summary>
        public void Bind_DropDownList_nothing(ListControl control, string sql, string valueField, string textField, params object[] nameValues)
        {
            control.Items.Clear();
            Fill(control, sql, valueField, textField, nameValues);
        }

        /// <summary>
        /// 部门列表，第一项为顶级部门
        /// </summary>
        public void Bind_DropDownList_unit(ListControl control, string sql, string valueField, string textField)
        {
            control.Items.Clear();
            // The 顶级部门 item with value "0" always comes first, ahead of the queried departments;
            // no query parameters are passed.
            control.Items.Add(new ListItem("顶级部门", "0"));
            Fill(control, sql, valueField, textField, new object[0]);
        }
    }
}
