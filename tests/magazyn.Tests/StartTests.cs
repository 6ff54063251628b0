using magazyn.Logika.DbUtils;
using Xunit;

namespace magazyn.Tests
{
    [Collection("Database")]
    public class StartTests
    {
        private readonly DatabaseFixture m_database;

        public StartTests(DatabaseFixture database)
        {
            m_database = database;
        }

        [Fact]
        public void NewCatalogGetsTheSchemaAndPassesTheVersionCheck()
        {
            Assert.Equal(KontrolaWersji.AktualizujBazeDanychResults.OK, m_database.SchemaResult);
            Assert.True(DatabaseManager.ExistSelvaRioTables());
            // the database has the version of the newest upgrade script built into the program
            var skrypty = KontrolaWersji.SkryptyNowszeNiz(null);
            Assert.Equal(skrypty[skrypty.Count - 1].Key.ToString(), KA.WersjaBazy());
            // a second check finds nothing newer to run
            Assert.Equal(KontrolaWersji.AktualizujBazeDanychResults.OK, new KontrolaWersji().AktualizujBazeDanych());
        }
    }
}
