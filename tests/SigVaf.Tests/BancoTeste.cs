using System;
using System.IO;
using Microsoft.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SigVaf.Tests
{
    /// <summary>
    /// Each test starts on a fresh SigVaf.db made from SigVafModel.sql, the file that the
    /// connection string of testhost.dll.config names.
    /// </summary>
    public abstract class BancoTeste
    {
        protected BancoTeste()
        {
            SqliteConnection.ClearAllPools();
            File.Delete("SigVaf.db");
            using (var connection = new SqliteConnection("data source=SigVaf.db"))
            {
                connection.Open();
                var command = connection.CreateCommand();
                command.CommandText = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "SigVafModel.sql"));
                command.ExecuteNonQuery();
            }
        }
    }
}
