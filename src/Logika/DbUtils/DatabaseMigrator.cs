/*
 * Copies reference and document data from a second database on the same SQL Server into the
 * current one, table by table, in dependency order. The constructor groups table descriptions into
 * six levels, and each level points only at tables filled by an earlier level or at Menu, which
 * DoMigrate copies first. For each table a temporary _MIGRATE_REMOTE_ID_ column is added in the
 * destination, SQL templates read through db.R are filled in by plain text replacement, and
 * foreign keys are remapped by joining on that column in tables already copied. A finally block
 * always drops those temporary columns again and restores the settings changed at the start.
 */
using magazyn.Logika.Helpers;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace magazyn.Logika.DbUtils
{
    /// <summary>
    /// Holds the migration plan in m_levels; the plan is built once per source database name and
    /// then run by DoMigrate or one level at a time.
    /// </summary>
    class DatabaseMigrator
    {
        /// <summary>
        /// Execution order is list order, so a level may only reference tables from lower indexes;
        /// LevelsCount bounds the index accepted by MigrateLevel(int).
        /// </summary>
        List<MigrationLevel> m_levels = new List<MigrationLevel>();
        string m_srcDBName;

        /// <summary>
        /// Re-read from DatabaseManager on every use and wrapped in brackets for substitution into
        /// the templates.
        /// </summary>
        string DstDBName { get { return "[" + DatabaseManager.GetDbName() + "]"; } }
        string SrcDBName { get { return m_srcDBName; } }
        public int LevelsCount { get { return m_levels.Count; } }

        internal DatabaseMigrator(string srcDBName)
        {
            // Trims surrounding brackets, then doubles any ] left inside so the name stays one
            // identifier; for example "[Old]Db]" trims to "Old]Db" and becomes "[Old]]Db]".
            m_srcDBName = "[" + srcDBName.Trim('[', ']').Replace("]", "]]") + "]";

            // Level 0 tables have no foreign keys; the last array names the unique columns that
            // keep a source row from being inserted when a destination row with equal values
            // already exists.
            MigrationLevel level0 = new MigrationLevel();
            level0.Tables.Add(new Table("[dbo].[Currencies]", "[IDCurrency]", null, new string[] { "[Name]", "[ShortName]", "[NameNominative]", "[PartName]", "[NamePluralGenitive]", "[NamePluralNominative]", "[PartNamePluralNominative]", "[PartNamePluralGenitive]", "[Symbol]" }, new string[] { "ShortName" }));
            level0.Tables.Add(new Table("[dbo].[JednostkaMiary]", "[IDJednostkiMiary]", null, new string[] { "Nazwa", "CzyDomyslna" }, new string[] { "Nazwa" }));
            level0.Tables.Add(new Table("[dbo].[Magazyn]", "[IDMagazynu]", null, new string[] { "Nazwa", "Symbol", "Hidden", "NegativeStock" }));
            level0.Tables.Add(new Table("[dbo].[OrderStatus]", "[IDOrderStatus]", null, new string[] { "Name", "SetUpAction", "UseOnZO", "UseOnOF", "UseOnZD", "IsArchive", "Flags" }, new string[] { "Name" }));
            level0.Tables.Add(new Table("[dbo].[PaymentTypes]", "[IDPaymentType]", null, new string[] { "Name", "IsDefault", "Days", "IsCash" }, new string[] { "Name" }));
            level0.Tables.Add(new Table("[dbo].[RentalStatus]", "[IDRentalStatus]", null, new string[] { "Name", "SetUpAction" }, new string[] { "Name" }));
            level0.Tables.Add(new Table("[dbo].[RentalUnits]", "[IDRentalUnit]", null, new string[] { "Name", "Minutes", "FullUnits", "IsDefault", "WorkingDaysOnly", "WorkingDaysWithSaturday" }, new string[] { "Name" }));
            level0.Tables.Add(new Table("[dbo].[Rola]", "[IDRoli]", null, new string[] { "[NazwaRoli]" }, new string[] { "NazwaRoli" }));
            level0.Tables.Add(new Table("[dbo].[VatRates]", "[IDVatRate]", null, new string[] { "Name", "Description", "Rate", "IsDefault", "Options" }, new string[] { "Name", "Rate" }));
            level0.Tables.Add(new Table("[dbo].[Szablony]", "[IDSzablonu]", null, new string[] { "IDTypuSzablonu", "NazwaSzablonu", "Dane", "Domyslny", "CzyZlozony", "SubType" }, new string[] { "NazwaSzablonu" }));

            // Level 1 references only level 0 tables and Menu; each ForeignKey alias becomes a
            // LEFT JOIN alias, so aliases must differ within one table.
            MigrationLevel level1 = new MigrationLevel();
            level1.Tables.Add(new Table("[dbo].[GrupyTowarow]", "[IDGrupyTowarow]", new ForeignKey[] { new ForeignKey("IDMagazynu", "[dbo].[Magazyn]", "IDMagazynu", "mag") }, new string[] { "[Nazwa]" }));
            level1.Tables.Add(new Table("[dbo].[Kontrahent]", "[IDKontrahenta]", new ForeignKey[] { new ForeignKey("[IDPaymentType]", "[dbo].[PaymentTypes]", "[IDPaymentType]", "pmt") }, new string[] { "Nazwa", "Odbiorca", "Dostawca", "NIP", "Regon", "Uwagi", "KodPocztowy", "Miejscowosc", "UlicaLokal", "AdresWWW", "Email", "Telefon", "Fax", "OsobaKontaktowa", "Pracownik", "IDKraju", "NrKonta", "SWIFT", "NazwaBanku", "Archiwalny", "SupplyCity", "UlicaDostawy", "KodPocztowyDostawy", "NazwaAdresuDostawy", "OsobaKontaktowaDostawy", "TelefonDostawy", "CzyFirma", "CzyGlownaFirma", "NazwaKonta", "LimitKredytu", "VatWLVerifyDate", "VatWLVerifyData" }, new string[] { "Nazwa", "NIP" }));
            // RodzajRuchuMagazynowego has no unique columns but has a post-import script, and its
            // IdStartFrom of 200 replaces @IdStartFrom in the template; every other table keeps
            // the default 0.
            Table level1Table3 = new Table("[dbo].[RodzajRuchuMagazynowego]", "[IDRodzajuRuchuMagazynowego]", new ForeignKey[] { new ForeignKey("[IDVatRate]", "[dbo].[VatRates]", "[IDVatRate]", "vat") }, 
                new string[] { "Nazwa", "Operator", "IDSzablonu", "IsAccountMandatory", "NumberTemplate", "TemplateTypeID", "BlockadeValue", "BlockadeType", "ShortName", "DbName", "RelatedTypeID", "IsNumberUnique" }, null, "Migration.PostMigrateRRM.sql");
            level1Table3.IdStartFrom = 200;
            level1.Tables.Add(level1Table3);
            // UprawnienieRoli joins on Menu, which belongs to no level; this only works because
            // DoMigrate creates and fills Menu's _MIGRATE_REMOTE_ID_ before running any level.
            level1.Tables.Add(new Table("[dbo].[UprawnienieRoli]", "[IDUprawnieniaRoli]", new ForeignKey[] { new ForeignKey("[IDRoli]", "[dbo].[Rola]", "[IDRoli]", "rola"), new ForeignKey("[IDMenu]", "[dbo].[Menu]", "[IDMenu]", "menu") }, new string[] { "[Wartosc]" }));
            level1.Tables.Add(new Table("[dbo].[Uzytkownik]", "[IDUzytkownika]", new ForeignKey[] { new ForeignKey("[IDRoli]", "[dbo].[Rola]", "[IDRoli]", "rola"), new ForeignKey("IDDefaultWarehouse", "dbo.Magazyn", "IDMagazynu", "mag") }, new string[] { "NazwaUzytkownika", "Login", "Haslo", "Aktywny", "IDLanguage", "EmailUserSpecificSettings", "EmailSender", "EmailServer", "EmailLogin", "EmailPassword", "EmailPort", "EmailSSL" }, new string[] { "Login" }));
            level1.Tables.Add(new Table("[dbo].[WarehouseLocations]", "[IDWarehouseLocation]", new ForeignKey[] { new ForeignKey("IDMagazynu", "[dbo].[Magazyn]", "IDMagazynu", "mag") }, new string[] { "[LocationCode]", "[LocationName]", "[IsArchive]" }));

            // Level 2 needs Kontrahent, GrupyTowarow and Uzytkownik from level 1 as well as level
            // 0 dictionaries.
            MigrationLevel level2 = new MigrationLevel();
            // CompanyCurrencies copies no plain columns, so its insert list consists only of the
            // two foreign key columns.
            level2.Tables.Add(new Table("[dbo].[CompanyCurrencies]", "[IDCompanyCurrency]", new ForeignKey[] { new ForeignKey("[IDCompany]", "[dbo].[Kontrahent]", "IDKontrahenta", "company"), new ForeignKey("[IDCurrency]", "[dbo].[Currencies]", "IDCurrency", "curr") }, new string[] { }));
            level2.Tables.Add(new Table("[dbo].[Towar]", "IDTowaru", new ForeignKey[] { new ForeignKey("IDJednostkiMiary", "[dbo].[JednostkaMiary]", "IDJednostkiMiary", "unit"), new ForeignKey("IDMagazynu", "[dbo].[Magazyn]", "IDMagazynu", "mag"), new ForeignKey("IDGrupyTowarow", "[dbo].[GrupyTowarow]", "IDGrupyTowarow", "itemGroup"), new ForeignKey("IDVatRate", "[dbo].[VatRates]", "[IDVatRate]", "vat"), new ForeignKey("IDDostawcy", "[dbo].[Kontrahent]", "IDKontrahenta", "supp"), new ForeignKey("RentUnitID", "[dbo].[RentalUnits]", "IDRentalUnit", "rentUnit") }, new string[] { "Nazwa", "KodKreskowy", "CenaZakupu", "CenaSprzedazy", "DomyslnaMarza", "StanMinimalny", "StanMaksymalny", "StanPoczatkowy", "CenaPoczatkowa", "Usluga", "Archiwalny", "Produkt", "OkresPrzydatnosci", "MinimalnaCenaSprzedazy", "Uwagi", "RentPriceNet", "RentPriceGross", "RentDepositNet", "RentDepositGross", "RentServiceName", "AllowItemBlocking" }, null, "Migration.PostMigrateTowar.sql"));
            level2.Tables.Add(new Table("[dbo].[UprawnieniaDoMagazynow]", "IDUprawnienia", new ForeignKey[] { new ForeignKey("IDUzytkownika", "[dbo].[Uzytkownik]", "IDUzytkownika", "uzytkownik"), new ForeignKey("IDMagazynu", "[dbo].[Magazyn]", "IDMagazynu", "mag") }, new string[] { "Uprawniony" }));

            // Level 3 documents reference the same table several times (acc and company, or
            // uzytkownik, userMod and userAcc), each through its own alias so every reference is
            // mapped separately.
            MigrationLevel level3 = new MigrationLevel();
            level3.Tables.Add(new Table("[dbo].[Orders]", "IDOrder", new ForeignKey[] { new ForeignKey("IDOrderType", "[dbo].[RodzajRuchuMagazynowego]", "[IDRodzajuRuchuMagazynowego]", "type"), new ForeignKey("IDOrderStatus", "[dbo].[OrderStatus]", "IDOrderStatus", "status"), new ForeignKey("IDAccount", "[dbo].[Kontrahent]", "IDKontrahenta", "acc"), new ForeignKey("IDUser", "[dbo].[Uzytkownik]", "IDUzytkownika", "uzytkownik"), new ForeignKey("IDWarehouse", "[dbo].[Magazyn]", "IDMagazynu", "mag"), new ForeignKey("IDPaymentType", "[dbo].[PaymentTypes]", "IDPaymentType", "pmt"), new ForeignKey("IDCurrency", "[dbo].[Currencies]", "IDCurrency", "curr"), new ForeignKey("IDCompany", "[dbo].[Kontrahent]", "IDKontrahenta", "company") },
                new string[] { "Date", "Number", "Remarks", "TransportNumber" }));
            level3.Tables.Add(new Table("[dbo].[RuchMagazynowy]", "[IDRuchuMagazynowego]", new ForeignKey[] { new ForeignKey("IDRodzajuRuchuMagazynowego", "[dbo].[RodzajRuchuMagazynowego]", "[IDRodzajuRuchuMagazynowego]", "type"), new ForeignKey("IDMagazynu", "[dbo].[Magazyn]", "IDMagazynu", "mag"), new ForeignKey("IDKontrahenta", "[dbo].[Kontrahent]", "IDKontrahenta", "acc"), new ForeignKey("IDUzytkownika", "[dbo].[Uzytkownik]", "IDUzytkownika", "uzytkownik"), new ForeignKey("IDCurrency", "[dbo].[Currencies]", "IDCurrency", "curr"), new ForeignKey("IDPaymentType", "[dbo].[PaymentTypes]", "IDPaymentType", "pmt"), new ForeignKey("IDCompany", "[dbo].[Kontrahent]", "IDKontrahenta", "company"), new ForeignKey("IDModifyingUser", "[dbo].[Uzytkownik]", "IDUzytkownika", "userMod"), new ForeignKey("IDUserAccepted", "[dbo].[Uzytkownik]", "IDUzytkownika", "userAcc")},
                new string[] { "Data", "Uwagi", "NrDokumentu", "TransportNumber", "Operator", "AcceptedDate" }, null, "Migration.PostMigrateRM.sql"));

            // Level 4 holds rows pointing at level 3 documents and level 2 items.
            MigrationLevel level4 = new MigrationLevel();
            level4.Tables.Add(new Table("[dbo].[ElementRuchuMagazynowego]", "IDElementuRuchuMagazynowego", new ForeignKey[] { new ForeignKey("IDRuchuMagazynowego", "[dbo].[RuchMagazynowy]", "IDRuchuMagazynowego", "doc"), new ForeignKey("IDTowaru", "[dbo].[Towar]", "IDTowaru", "item"), new ForeignKey("Uzytkownik", "[dbo].[Uzytkownik]", "IDUzytkownika", "uzytkownik"), new ForeignKey("IDUserCreated", "[dbo].[Uzytkownik]", "IDUzytkownika", "userCreated"), new ForeignKey("IDWarehouseLocation", "[dbo].[WarehouseLocations]", "IDWarehouseLocation", "loc") }, new string[] { "Ilosc", "Uwagi", "CenaJednostkowa", "Wydano", "NumerSerii", "DataWaznosci", "CurrencyPrice", "Flags", "Reserved" }, null, "Migration.PostMigrateERM.sql"));
            level4.Tables.Add(new Table("[dbo].[OrderLines]", "IDOrderLine", new ForeignKey[] { new ForeignKey("IDOrder", "[dbo].[Orders]", "IDOrder", "doc"), new ForeignKey("IDItem", "[dbo].[Towar]", "IDTowaru", "item"), new ForeignKey("IDVat", "[dbo].[VatRates]", "[IDVatRate]", "vat"), new ForeignKey("IDUser", "[dbo].[Uzytkownik]", "IDUzytkownika", "uzytkownik") }, new string[] { "Quantity", "PriceNet", "PriceGross", "Remarks", "ForeignCurrencyPriceNet", "ForeignCurrencyPriceGross", "DisplayIndex", "InitialQuantity" }));
            level4.Tables.Add(new Table("[dbo].[PrzesunieciaMM]", "IDPrzesunieciaMM", new ForeignKey[] { new ForeignKey("IDRuchuMagazynowegoZ", "[dbo].[RuchMagazynowy]", "IDRuchuMagazynowego", "srcDoc"), new ForeignKey("IDRuchuMagazynowegoDo", "[dbo].[RuchMagazynowy]", "IDRuchuMagazynowego", "dstDoc") }, new string[] { }));
            // The extra clause replaces @AdditionalWhereClause and begins with AND, so it is
            // appended to a condition the template already has; source rows whose document has no
            // mapped destination row get NULL from the LEFT JOIN and are skipped.
            level4.Tables.Add(new Table("[dbo].[RentalDocuments]", "IDRentalDocument", new ForeignKey[] { new ForeignKey("IDStatus", "[dbo].[RentalStatus]", "IDRentalStatus", "status"), new ForeignKey("IDDocument", "[dbo].[RuchMagazynowy]", "IDRuchuMagazynowego", "doc") },
                new string[] { "IssuedDate", "DateFrom", "DateTo" }, null, null, " AND doc.IDRuchuMagazynowego IS NOT NULL"));

            // Level 5 relates document lines to each other, so it must run after
            // ElementRuchuMagazynowego has been copied in level 4.
            MigrationLevel level5 = new MigrationLevel();
            level5.Tables.Add(new Table("[dbo].[RentalElementsRelations]", "IDRelation", new ForeignKey[] { new ForeignKey("IDRentElement", "[dbo].[ElementRuchuMagazynowego]", "IDElementuRuchuMagazynowego", "rentElement"), new ForeignKey("IDReturnElement", "[dbo].[ElementRuchuMagazynowego]", "IDElementuRuchuMagazynowego", "returnElement") }, new string[] { "Amount", "DeclaredUnitsCount" }));
            level5.Tables.Add(new Table("[dbo].[ZaleznosciPZWZ]", "IDZaleznosciPZWZ", new ForeignKey[] { new ForeignKey("IDElementuPZ", "[dbo].[ElementRuchuMagazynowego]", "IDElementuRuchuMagazynowego", "elPZ"), new ForeignKey("IDElementuWZ", "[dbo].[ElementRuchuMagazynowego]", "IDElementuRuchuMagazynowego", "elWZ") }, new string[] { "Ilosc" }));
            level5.Tables.Add(new Table("[dbo].[RentalDocumentLines]", "IDRentalDocumentLine", new ForeignKey[] { new ForeignKey("IDRelatedDocumentLine", "[dbo].[ElementRuchuMagazynowego]", "IDElementuRuchuMagazynowego", "relEl"), new ForeignKey("IDVat", "[dbo].[VatRates]", "[IDVatRate]", "vat"), new ForeignKey("IDRentalUnit", "[dbo].[RentalUnits]", "IDRentalUnit", "rentUnit") }, new string[] { "PriceNet", "PriceGross", "DepositNet", "DepositGross" }, null, null, " AND relEl.IDElementuRuchuMagazynowego IS NOT NULL"));

            // The order of these Add calls is the order of execution.
            m_levels.Add(level0);
            m_levels.Add(level1);
            m_levels.Add(level2);
            m_levels.Add(level3);
            m_levels.Add(level4);
            m_levels.Add(level5);
        }

        /// <summary>
        /// Runs the full migration; it throws before changing anything if the two databases report
        /// different versions.
        /// </summary>
        internal void DoMigrate()
        {
            if (DatabaseManager.GetVersion(m_srcDBName) != DatabaseManager.GetVersion())
                throw new Exception("db versions mismatch");

            // Logging is switched off both in memory and in the stored settings, and the finally
            // block writes back the value captured here.
            bool logging = Ustawienia.Logging;
            Ustawienia.Logging = false;
            Ustawienia.ZapiszUstawienie(false, "Logging");
            // Clears IsNumberUnique for the two document types updated by
            // SetRentalNumberUniqueOnOff; the finally block always sets it back to true rather
            // than to its earlier value.
            SetRentalNumberUniqueOnOff(false);

            try
            {
                // Menu is prepared and copied by its own script first because UprawnienieRoli in
                // level 1 joins on its _MIGRATE_REMOTE_ID_.
                CreateMigrateIDForTable("dbo.Menu");
                if (!db.SqlNonQueryQ(db.R("Migration.MigrateMenu.sql").Replace("@DstDB", DstDBName).Replace("@SrcDB", SrcDBName)))
                    throw new Exception(Commons.Utils.Str.FormatMessage(T.R("Błąd poczas migracji tabeli Menu: @1"), db.LastError));

                // Each level commits in its own transaction, so an error in a later level leaves
                // the data of earlier levels in the destination.
                foreach (MigrationLevel level in m_levels)
                {
                    MigrateLevel(level);
                }
                // Document relations are copied last, after every document table has its remote
                // IDs filled.
                if (!db.SqlNonQueryQ(db.R("Migration.MigrateDocRels.sql").Replace("@DstDB", DstDBName).Replace("@SrcDB", SrcDBName)))
                    throw new Exception(Commons.Utils.Str.FormatMessage(T.R("Błąd poczas migracji powiązań dokumentów: @1"), db.LastError));
            }
            finally
            {
                // Runs after success and after failure alike; an exception thrown here replaces
                // any exception already leaving the try block.
                Ustawienia.Logging = logging;
                Ustawienia.ZapiszUstawienie(logging, "Logging");
                SetRentalNumberUniqueOnOff(true);

                // Builds one drop script covering every table in every level plus Menu, then runs
                // it inside a single transaction.
                string sql = "";
                foreach (MigrationLevel level in m_levels)
                {
                    foreach (Table table in level.Tables)
                        sql += Environment.NewLine + db.R("Migration.Drop_MIGRATE_REMOTE_ID_.sql").Replace("@DstDB", DstDBName).Replace("@Table", table.TableName);
                }
                sql += Environment.NewLine + db.R("Migration.Drop_MIGRATE_REMOTE_ID_.sql").Replace("@DstDB", DstDBName).Replace("@Table", "dbo.Menu");
                sql = db.R("TransactionHeader.sql") + Environment.NewLine + sql + Environment.NewLine + db.R("TransactionFooter.sql");

                if (!db.SqlNonQueryQ(sql))
                    throw new Exception(Commons.Utils.Str.FormatMessage(T.R("Migracja przebiegła pomyślnie, jednak nie udało się usunąć tymczasowych kolumn _MIGRATE_REMOTE_ID_: @1"), db.LastError));
            }
        }

        /// <summary>
        /// Sets IsNumberUnique to the given flag for the rows with the two fixed IDs and returns
        /// the result of SqlNonQueryQ.
        /// </summary>
        private bool SetRentalNumberUniqueOnOff(bool flag)
        {
            return db.SqlNonQueryQ("UPDATE [dbo].[RodzajRuchuMagazynowego] SET [IsNumberUnique] = @Val WHERE [IDRodzajuRuchuMagazynowego] IN (25, 26)", db.Par("@Val", flag));
        }

        /// <summary>
        /// Runs one level by index from 0 to LevelsCount - 1; an index outside that range makes the
        /// List indexer throw. It skips the version check, settings changes and cleanup done by
        /// DoMigrate, and its foreign key joins find matches only if lower levels were already
        /// migrated.
        /// </summary>
        public void MigrateLevel(int inx)
        {
            MigrateLevel(m_levels[inx]);
        }

        /// <summary>
        /// Concatenates the scripts of all tables in the level and runs them as one transaction, in
        /// the order the tables were added.
        /// </summary>
        void MigrateLevel(MigrationLevel level)
        {
            string sql = "";
            foreach (Table table in level.Tables)
            {
                // The temporary column is created by a separate call right away, before and
                // outside the level transaction, so the generated script can use it.
                CreateMigrateIDForTable(table.TableName);

                // Fragments that still contain @SrcDB, @DstDB or @Table are substituted first, and
                // those placeholders are replaced afterwards; Replace is ordinal and
                // case-sensitive, so "@ID" leaves "@IdStartFrom" alone. A null
                // AdditionalWhereClause becomes an empty string.
                sql += db.R("Migration.MigrateTable1.sql")
                    .Replace("@Columns_Insert", table.GetColumnsAndForeignKeysInsertString())
                    .Replace("@Columns_Select", table.GetColumnsSelectString("@SrcDB.@Table"))
                    .Replace("@ForeignKeys_Select", table.GetForeignKeysSelectString("@DstDB"))
                    .Replace("@UniqueColumnsClause", PrepareUniqueColumnsClause(table))
                    .Replace("@ForeignKeyJoins", PrepareForeignKeyJoins(table))
                    .Replace("@DstDB", DstDBName).Replace("@SrcDB", SrcDBName)
                    .Replace("@Table", table.TableName)
                    .Replace("@ID", table.PrimaryKey).Replace("@IdStartFrom", table.IdStartFrom.ToString())
                    .Replace("@AdditionalWhereClause", Commons.Utils.Csharp.IsNull(table.AdditionalWhereClause, ""));

                // druga część - zachodzi tylko jeśli zdefiniowano kolumny unikalne (według których dokonywany jest import)
                if (table.UniqueColumns.Count > 0)
                    sql += Environment.NewLine + db.R("Migration.MigrateTable2.sql")
                            .Replace("@UNIQUE_COLS", table.GenerateUniqueClause("src", "dst"))
                            .Replace("@ID", table.PrimaryKey)
                            .Replace("@DstDB", DstDBName)
                            .Replace("@SrcDB", SrcDBName)
                            .Replace("@Table", table.TableName);

                // PostImportQuery is a resource name read through db.R, and its script runs in the
                // same transaction right after its table.
                if (!Commons.Utils.Str.IsEmpty(table.PostImportQuery))
                    sql += Environment.NewLine + db.R(table.PostImportQuery)
                            .Replace("@DstDB", DstDBName).Replace("@SrcDB", SrcDBName)
                            .Replace("@Table", table.TableName);
            }

            // A false result is raised with db.LastError and then wrapped with a translated
            // message, keeping the original exception as inner.
            try
            {
                sql = db.R("TransactionHeader.sql") + Environment.NewLine + sql + Environment.NewLine + db.R("TransactionFooter.sql");
                if (!db.SqlNonQueryQ(sql))
                    throw new Exception(db.LastError);
            }
            catch (Exception e)
            {
                throw new Exception(Commons.Utils.Str.FormatMessage(T.R("Błąd podczas migracji @1"), e.Message), e);
            }
        }

        /// <summary>
        /// Adds the _MIGRATE_REMOTE_ID_ column to one destination table and throws with the table
        /// name and db.LastError when that fails.
        /// </summary>
        private void CreateMigrateIDForTable(string tableName)
        {
            // tworzymy osobne kolumny odwołujące się do kodów w bazie źródłowej i bazie docelowej - _MIGRATE_REMOTE_ID_
            if (!db.SqlNonQueryQ(db.R("Migration.Create_MIGRATE_REMOTE_ID_.sql")
                .Replace("@DstDB", DstDBName).Replace("@Table", tableName)))
                throw new Exception(Commons.Utils.Str.FormatMessage(T.R("Nie udało się utworzyć kolumny _MIGRATE_REMOTE_ID_ w tabeli @1: @2"), tableName, db.LastError));
        }

        private string PrepareUniqueColumnsClause(Table table)
        {         
            if (table.UniqueColumns.Count == 0)
                return "";

        string uniqueClause = "AND NOT EXISTS"
                                                            + "(SELECT * FROM @DstDB.@Table "
                                                            + "WHERE " + table.GenerateUniqueClause("@SrcDB.@Table", "@DstDB.@Table") + ")";
            return uniqueClause;               
        }

        private string PrepareForeignKeyJoins(Table table)
        {
            string sql = "";     
            foreach (ForeignKey fk in table.ForeignKeys)
            {
                sql += Environment.NewLine + "LEFT JOIN @DstDB." + fk.ForeignTable + " AS " + fk.Acronim
                            + " ON " + fk.Acronim + "._MIGRATE_REMOTE_ID_ = @SrcDB." + table.TableName + "." + fk.Column + "";
            }
            return sql;
        }

        /// <summary>
        /// Describes one table to copy: the columns taken as they are, the foreign keys remapped
        /// through aliases, the unique columns used for matching, and optional extra SQL.
        /// </summary>
        class Table
        {
            /// <summary>
            /// Copied under the same name in both databases; bracketed and unbracketed names are
            /// both pasted into the SQL unchanged.
            /// </summary>
            internal List<string> Columns = new List<string>();
            internal List<ForeignKey> ForeignKeys = new List<ForeignKey>();
            internal List<string> UniqueColumns = new List<string>();    
            internal string TableName;
            internal string PrimaryKey;
            internal string PostImportQuery;
            internal string AdditionalWhereClause;
            /// <summary>
            /// Stays 0 unless set after construction, as it is for RodzajRuchuMagazynowego.
            /// </summary>
            internal int IdStartFrom;

            /// <summary>
            /// The overloads chain into this one; a null array leaves its list empty, and omitted
            /// arguments leave the strings null.
            /// </summary>
            internal Table(string table, string primaryKey, ForeignKey[] foreignKeys, string[] columns)
            {
                TableName = table;
                if (columns != null)
                    Columns.AddRange(columns);
                if (foreignKeys != null)
                    ForeignKeys.AddRange(foreignKeys);
                PrimaryKey = primaryKey;
            }

            internal Table(string table, string primaryKey, ForeignKey[] foreignKeys, string[] columns, string[] uniqueColumns)
                : this(table, primaryKey, foreignKeys, columns)
            {
                if (uniqueColumns != null)
                    UniqueColumns.AddRange(uniqueColumns);
            }

            internal Table(string table, string primaryKey, ForeignKey[] foreignKeys, string[] columns, string[] uniqueColumns, string postImportSql)
                : this(table, primaryKey, foreignKeys, columns, uniqueColumns)
            {
                this.PostImportQuery = postImportSql;
            }

            internal Table(string table, string primaryKey, ForeignKey[] foreignKeys, string[] columns, string[] uniqueColumns, string postImportSql, string additionalWhereClause)
                : this(table, primaryKey, foreignKeys, columns, uniqueColumns, postImportSql)
            {
                this.AdditionalWhereClause = additionalWhereClause;
            }

            /// <summary>
            /// Each foreign key adds ", MAX(alias.key)" and so picks the destination key found by
            /// the matching join; Kontrahent, for example, gets ", MAX(pmt.[IDPaymentType])".
            /// </summary>
            internal string GetForeignKeysSelectString(string prefix)
            {
                string sql = "";
                foreach (ForeignKey fk in ForeignKeys)
                    sql += ", MAX(" + fk.Acronim + "." + fk.ForeignTablePrimaryKey + ")";
                return sql;
            }

            internal string GetColumnsSelectString(string prefix)
            {
                string sql = "";
                foreach (string column in Columns)
                    sql += "," + prefix + "." + column;
                return sql;
            }

            /// <summary>
            /// Plain columns come first and foreign key columns after them, the same order as the
            /// select fragments, because the insert relies on that positional match. The emptiness
            /// check keeps a leading comma out of the list when Columns is empty, as for
            /// CompanyCurrencies.
            /// </summary>
            internal string GetColumnsAndForeignKeysInsertString()
            {
                string sql = ListHelper.ToString(Columns);
                foreach (ForeignKey fk in ForeignKeys)
                {
                    if (!Commons.Utils.Str.IsEmpty(sql))
                        sql += ",";
                    sql += fk.Column;
                }
                return sql;
            }

            /// <summary>
            /// Joins equality tests with AND; with prefixes "src" and "dst" and columns Name and
            /// Rate it gives "src.Name = dst.Name AND src.Rate = dst.Rate".
            /// </summary>
            internal string GenerateUniqueClause(string srcPrefix, string dstPrefix)
            {
                if (UniqueColumns.Count == 0)
                    return "";

                string uniqueClause = "";
                foreach (string column in UniqueColumns)
                {
                    if (!Commons.Utils.Str.IsEmpty(uniqueClause))
                        uniqueClause += " AND ";
                    uniqueClause += srcPrefix + "." + column + " = " + dstPrefix + "." + column;
                }
                return uniqueClause;
            }

            /// <summary>
            /// Puts the plain column fragment and the foreign key fragment into one select list,
            /// leaving the placeholders for later substitution.
            /// </summary>
            internal string GetColumnsAndForeignKeysSelectString()
            {
                string sql = GetColumnsSelectString("@SrcDB.@Table");
                if (ForeignKeys.Count > 0)
                {
                    if (!Commons.Utils.Str.IsEmpty(sql))
                        sql += ",";
                    sql += GetForeignKeysSelectString("@DstDB");
                }
                return sql;
            }
        }

        /// <summary>
        /// Column belongs to the table being copied, ForeignTable and ForeignTablePrimaryKey name
        /// the referenced destination table and its key, and Acronim is the join alias used in both
        /// the JOIN and the MAX select.
        /// </summary>
        class ForeignKey
        {
            internal string Column, ForeignTable, ForeignTablePrimaryKey, Acronim;

            internal ForeignKey(string col, string table, string pk, string acronim)
            {
                this.Column = col;
                this.ForeignTable = table;
                this.ForeignTablePrimaryKey = pk;
                this.Acronim = acronim;
            }
        }

        /// <summary>
        /// Pairs a column name with a foreign key flag, which stays false unless the two-argument
        /// constructor sets it.
        /// </summary>
        class Column
        {
            internal string Name;
            internal bool IsForeignKey;

            internal Column(string name)
            {
                Name = name;
            }

            internal Column(string name, bool isForeignKey)
                : this(name)
            {
                IsForeignKey = isForeignKey;
            }
        }

        /// <summary>
        /// One step of the plan, holding tables whose generated scripts run together in one
        /// transaction.
        /// </summary>
        class MigrationLevel
        {
            internal List<Table> Tables = new List<Table>();
        }
    }
}
