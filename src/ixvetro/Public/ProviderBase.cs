/*
 * A base class that gives derived data classes a shared Enterprise Library Database, created from
 * the default configured database, plus a helper that creates connections from it.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
namespace ixvetro.Public
{
    /// <summary>
    /// Database 类要用到的数据库操作类
    /// </summary>
    public class ProviderBase
    {
        /// <summary>
        ///  为数据库操作生成对应的对象
        /// </summary>
        protected Database db;
        public ProviderBase()
        {

            // CreateDatabase with no name uses the default database named in the application
            // configuration. It throws if none is configured.
            db = DatabaseFactory.CreateDatabase();
        }
        /// <summary>
        /// 创建数据库连接对象
        /// </summary>
        public DbConnection GetConnection()
        {
            // Returns a new, unopened connection. The caller opens it and disposes of it.
            return db.CreateConnection();
        }
    }
}
