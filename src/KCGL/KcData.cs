/*
 * Wraps calls on the List field so that pages pass SQL plus a flat list of parameter names, each
 * followed by its value, for example "@id", 5, "@ckid", 2. Table takes the first result table and
 * Row takes its first row. Stock and AddStock read and change qp_crm_KuFangLB rows keyed by
 * warehouse and product.
 */
using System;
using System.Data;

namespace mivetia.KCGL
{
    /// <summary>
    /// 库存管理新增页面共用的数据操作：SQL 的值都以参数传入（名称、值成对给出）
    /// </summary>
    public class KcData
    {
        private readonly ixvetro.Public.Db List;

        public KcData(ixvetro.Public.Db db)
        {
            List = db;
        }

        /// <summary>
        /// 执行语句，返回受影响的行数
        /// </summary>
        public int Exec(string sql, params object[] nameValues)
        {
            return List.ExeSql(sql, nameValues);
        }

        /// <summary>
        /// 查询结果
        /// </summary>
        public DataTable Table(string sql, params object[] nameValues)
        {
            // Only the first result table is returned.
            return List.GetGrid_Pages_not(sql, nameValues).Tables[0];
        }

        /// <summary>
        /// 查询结果的第一行，没有时为 null
        /// </summary>
        public DataRow Row(string sql, params object[] nameValues)
        {
            DataTable table = Table(sql, nameValues);
            return table.Rows.Count > 0 ? table.Rows[0] : null;
        }

        /// <summary>
        /// 产品在库房中的库存量，没有库存记录时为 null
        /// </summary>
        public decimal? Stock(object ckId, object cpId)
        {
            DataRow row = Row("select Shuliang from qp_crm_KuFangLB where CkId=@ckid and CpId=@cpid", "@ckid", ckId, "@cpid", cpId);
            if (row == null)
                return null;
            // A record whose Shuliang is NULL counts as 0, while a missing record gives null.
            // Callers use "?? 0" to treat both alike.
            return row["Shuliang"] == DBNull.Value ? 0 : Convert.ToDecimal(row["Shuliang"]);
        }

        /// <summary>
        /// 库存加上 amount（可为负）；库房中还没有该产品时新增库存记录
        /// </summary>
        public void AddStock(object ckId, object cpId, decimal amount)
        {
            // The update runs first. Only when it matches no row is a record inserted with amount
            // as its starting quantity, so AddStock with -3 and no record inserts -3.
            if (Exec("update qp_crm_KuFangLB set Shuliang=Shuliang+@amount where CkId=@ckid and CpId=@cpid", "@amount", amount, "@ckid", ckId, "@cpid", cpId) == 0)
                Exec("insert into qp_crm_KuFangLB (CpId,Shuliang,CkId) values (@cpid,@amount,@ckid)", "@cpid", cpId, "@amount", amount, "@ckid", ckId);
        }

        /// <summary>
        /// 数值转为字符串（Db.Insertlsz 的数量参数）
        /// </summary>
        public static string Num(decimal value)
        {
            // Invariant culture keeps '.' as the decimal separator whatever the server culture, so
            // 1.5 becomes "1.5".
            return value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 查询字符串中的整数 id，无效时为 0
        /// </summary>
        public static int Id(string value)
        {
            int id;
            // TryParse leaves 0 on failure, so null, "", "12a" and values beyond the int range all
            // give 0.
            int.TryParse(value, out id);
            return id;
        }
    }
}
