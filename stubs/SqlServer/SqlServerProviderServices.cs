// Stand-in for SQL Server: EF's own SQL Server manifest and SQL generation
// (SqlProviderServices), with the generated T-SQL translated to SQLite's dialect and run through
// Microsoft.Data.Sqlite. Only the differences that the project's queries produce are translated.
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.SqlServer;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SigVaf.Stubs.SqlServer
{
    public class SqlServerProviderServices : DbProviderServices
    {
        public static readonly SqlServerProviderServices Instance = new SqlServerProviderServices();

        static readonly DbProviderServices Sql = SqlProviderServices.Instance;

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return Sql.GetProviderManifest(manifestToken);
        }

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return "2008";
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            return new SqliteCommandDefinition(Sql.CreateCommandDefinition(providerManifest, commandTree));
        }

        class SqliteCommandDefinition : DbCommandDefinition
        {
            readonly DbCommandDefinition sqlServer;

            public SqliteCommandDefinition(DbCommandDefinition sqlServer)
            {
                this.sqlServer = sqlServer;
            }

            public override DbCommand CreateCommand()
            {
                DbCommand source = sqlServer.CreateCommand();
                var command = new StandInCommand { CommandText = Translate(source.CommandText) };
                foreach (DbParameter p in source.Parameters)
                {
                    command.Parameters.Add(new SqliteParameter(p.ParameterName, p.Value ?? DBNull.Value) { Direction = p.Direction });
                }
                return command;
            }
        }

        /// <summary>
        /// Rewrites the T-SQL that SqlProviderServices generates into SQLite's dialect.
        /// </summary>
        static string Translate(string sql)
        {
            sql = sql.Replace("[dbo].", "").Replace("(max)", "");
            sql = Regex.Replace(sql, @"^INSERT \[", "INSERT INTO [", RegexOptions.Multiline);
            sql = Regex.Replace(sql, @"^DELETE \[", "DELETE FROM [", RegexOptions.Multiline);
            if (Regex.IsMatch(sql, @"^(INSERT|UPDATE|DELETE) "))
            {
                sql = sql.Replace("\nSELECT ", ";\nSELECT ");
            }
            sql = sql.Replace("@@ROWCOUNT", "changes()").Replace("scope_identity()", "last_insert_rowid()");
            sql = Regex.Replace(sql, @"(?<![\w'])N'", "'");
            sql = Regex.Replace(sql, @"\bLEN\(", "length(");
            sql = Regex.Replace(sql, @"DATEPART \((year|month|day), ([^()]+)\)",
                m => "CAST(strftime('%" + (m.Groups[1].Value == "year" ? "Y" : m.Groups[1].Value == "month" ? "m" : "d") + "', " + m.Groups[2].Value + ") AS int)");

            // SELECT TOP (n) becomes LIMIT n at the end of that SELECT, the innermost first.
            for (Match top; (top = Regex.Match(sql, @"SELECT TOP \((\d+)\) ", RegexOptions.RightToLeft)).Success;)
            {
                int end = End(sql, top.Index + top.Length);
                sql = sql.Substring(0, end) + " LIMIT " + top.Groups[1].Value + sql.Substring(end);
                sql = sql.Remove(top.Index + 7, top.Length - 7);
            }

            // SQLite has no APPLY. EF applies the included collections to the rows of a derived
            // table, each branch of the applied query ending in WHERE [outer].[key] = [column]:
            // that column becomes an output of the branch, and the APPLY a join on it.
            for (Match apply; (apply = Regex.Match(sql, @"AS (\[\w+\])\s+(CROSS|OUTER) APPLY\s+\(")).Success;)
            {
                int start = apply.Index + apply.Length, end = End(sql, start);
                string applied = sql.Substring(start, end - start), key = null;
                var branches = Regex.Matches(applied, @"WHERE " + Regex.Escape(apply.Groups[1].Value) + @"\.(\[\w+\]) = (\[\w+\]\.\[\w+\])(?=\s*(\n\s*UNION ALL|$))");
                for (int i = branches.Count - 1; i >= 0; i--)
                {
                    Match where = branches[i];
                    int from = where.Index, depth = 0;
                    while (--from > 0 && !(depth == 0 && string.CompareOrdinal(applied, from, "FROM ", 0, 5) == 0))
                    {
                        if (applied[from] == ')') depth++;
                        else if (applied[from] == '(') depth--;
                    }
                    key = where.Groups[1].Value;
                    applied = applied.Remove(where.Index, where.Length).Insert(from, ", " + where.Groups[2].Value + " AS [ApplyKey] ");
                }
                Match alias = new Regex(@"\)\s*AS (\[\w+\])").Match(sql, end);
                sql = sql.Substring(0, apply.Index) + "AS " + apply.Groups[1].Value + (apply.Groups[2].Value == "CROSS" ? " INNER" : " LEFT OUTER")
                    + " JOIN (" + applied + ") AS " + alias.Groups[1].Value + " ON " + apply.Groups[1].Value + "." + key + " = " + alias.Groups[1].Value + ".[ApplyKey]"
                    + sql.Substring(alias.Index + alias.Length);
            }
            return sql;
        }

        /// <summary>
        /// The index of the parenthesis that closes the text starting at start, or the end of sql.
        /// </summary>
        static int End(string sql, int start)
        {
            int end = start, depth = 0;
            for (; end < sql.Length; end++)
            {
                if (sql[end] == '(') depth++;
                else if (sql[end] == ')' && depth-- == 0) break;
            }
            return end;
        }
    }

    /// <summary>
    /// SQLite has no time type: a column declared "time" is text, and EF reads a TimeSpan through
    /// GetValue, so the reader hands such a value back as a TimeSpan. SQLite's UPPER and LOWER
    /// change ASCII letters only; SQL Server's change accented ones too. The schema's NOCASE columns
    /// compare as SQL Server's case-insensitive collation does, not in byte order. These are set once
    /// a connection: the connection keeps them when reopened, and SQLite refuses to replace them
    /// while another of its readers is open.
    /// </summary>
    class StandInCommand : SqliteCommand
    {
        static readonly ConditionalWeakTable<SqliteConnection, object> Prepared = new ConditionalWeakTable<SqliteConnection, object>();

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            if (Prepared.TryAdd(Connection, null))
            {
                Connection.CreateFunction("upper", (string text) => text?.ToUpperInvariant(), true);
                Connection.CreateFunction("lower", (string text) => text?.ToLowerInvariant(), true);
                Connection.CreateCollation("NOCASE", (x, y) => string.Compare(x, y, CultureInfo.InvariantCulture, CompareOptions.IgnoreCase));
            }
            return new TimeDataReader(base.ExecuteDbDataReader(behavior));
        }
    }
}
