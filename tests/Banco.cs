using System.IO;
using DataBaseAccessLib;
using Stubs;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IntegracaoFenvenor.Tests
{
    /// <summary>
    /// Points DataBaseAccess at a new SQLite file through the SQL Server stand-in and applies the
    /// shipped schema, as the calling program does.
    /// </summary>
    public static class Banco
    {
        public static void Novo()
        {
            DataBaseAccess.Factory = SqlServerStandIn.Instance;
            DataBaseAccess.ConnectionString = "Data Source=" + Path.GetTempFileName();
            DataBaseAccess d = new DataBaseAccess();
            Assert.True(d.open(), d.LastMessage);
            Assert.True(d.executeNonQuery(File.ReadAllText("ksParametroConfig.sql"), null), d.LastMessage);
            d.close();
        }
    }
}
