// Stand-in for SQL Server (no server can be had here): registers, under the invariant name
// System.Data.SqlClient, SQLite's factory and the provider services below. An App.config names it
// with <entityFramework codeConfigurationType="SigVaf.Stubs.SqlServer.SqlServerConfiguration, SigVaf.Stubs.SqlServer"/>.
using System.Data.Entity;
using Microsoft.Data.Sqlite;

namespace SigVaf.Stubs.SqlServer
{
    public class SqlServerConfiguration : DbConfiguration
    {
        public SqlServerConfiguration()
        {
            SetProviderFactory("System.Data.SqlClient", SqliteFactory.Instance);
            SetProviderServices("System.Data.SqlClient", SqlServerProviderServices.Instance);
        }
    }
}
