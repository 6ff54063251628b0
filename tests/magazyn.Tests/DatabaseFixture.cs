using System;
using magazyn.Logika.DbUtils;
using Xunit;

namespace magazyn.Tests
{
    /// <summary>
    /// One database on the SQL Server stand-in (tests/run starts it, MAGAZYN_SQL_PORT) for the whole run,
    /// made the way the program makes it: the catalog with UstawieniaSieci.CreateInitialCatalog, the
    /// connection check of the start, then the tables and seed rows with the version check, KontrolaWersji.
    /// </summary>
    public class DatabaseFixture
    {
        public KontrolaWersji.AktualizujBazeDanychResults SchemaResult { get; private set; }

        public DatabaseFixture()
        {
            string port = Environment.GetEnvironmentVariable("MAGAZYN_SQL_PORT") ?? "14330";
            string catalog = "magazyn_tests_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string connectionString = "Data Source=127.0.0.1," + port + ";Initial Catalog=" + catalog
                + ";User ID=sa;Password=sa;Connect Timeout=30";
            Properties.Settings.Default["firmaConnectionString"] = connectionString;
            UstawieniaSieci.CreateInitialCatalog(connectionString, catalog);
            UstawieniaSieci.CheckDBConnection(false);
            SchemaResult = new KontrolaWersji().AktualizujBazeDanych();
        }
    }

    [CollectionDefinition("Database")]
    public class DatabaseCollection : ICollectionFixture<DatabaseFixture>
    {
    }
}
