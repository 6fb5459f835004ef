// Stand-in for SQL Server, which can't run on these machines: an ADO.NET provider that runs the
// statements on SQLite (Microsoft.Data.Sqlite). It drops only what T-SQL has and SQLite lacks, the
// dbo. schema prefix and the WITH(NOLOCK) hint; everything else reaches SQLite as written.
// The calling program sets DataBaseAccess.Factory to SqlServerStandIn.Instance and gives a SQLite
// connection string such as "Data Source=/tmp/fenvenor.db".
using System.Data.Common;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace Stubs
{
    public sealed class SqlServerStandIn : DbProviderFactory
    {
        public static readonly SqlServerStandIn Instance = new SqlServerStandIn();

        public override DbConnection CreateConnection() => new StandInConnection();

        public override DbCommand CreateCommand() => new StandInCommand();

        public override DbParameter CreateParameter() => new SqliteParameter();

        private static string Translate(string sql)
        {
            sql = Regex.Replace(sql, @"\bdbo\.", string.Empty, RegexOptions.IgnoreCase);
            return Regex.Replace(sql, @"\bWITH\s*\(\s*NOLOCK\s*\)", string.Empty, RegexOptions.IgnoreCase);
        }

        private sealed class StandInConnection : SqliteConnection
        {
            protected override DbCommand CreateDbCommand() => new StandInCommand { Connection = this };
        }

        private sealed class StandInCommand : SqliteCommand
        {
            public override string CommandText
            {
                get => base.CommandText;
                set => base.CommandText = Translate(value);
            }
        }
    }
}
