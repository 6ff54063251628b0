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
            Assert.Equal("1.0.0.0", KA.WersjaBazy());
            // a second check finds nothing newer to run
            Assert.Equal(KontrolaWersji.AktualizujBazeDanychResults.OK, new KontrolaWersji().AktualizujBazeDanych());
        }
    }
}
