// Stand-in for Microsoft.Practices.EnterpriseLibrary.Data (not served by any registry here):
// only what ixvetro.Public.ProviderBase calls. The database is SQL Server (System.Data.SqlClient),
// its connection string the first of connectionStrings (web.config clears the inherited ones).
using System.Configuration;
using System.Data.Common;
using System.Data.SqlClient;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    public class Database
    {
        private readonly string connectionString;

        public Database(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public string ConnectionString
        {
            get { return connectionString; }
        }

        public DbConnection CreateConnection()
        {
            return new SqlConnection(connectionString);
        }
    }

    public static class DatabaseFactory
    {
        public static Database CreateDatabase()
        {
            ConnectionStringSettingsCollection all = ConfigurationManager.ConnectionStrings;
            if (all.Count > 0)
                return new Database(all[0].ConnectionString);
            throw new ConfigurationErrorsException("web.config has no connection string");
        }
    }
}
