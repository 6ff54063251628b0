/*
 * Keeps the definitions of user-defined dedicated columns and changes the database schema to match
 * them. ReloadDedicatedColumns reads the DedykowanaKolumna rows and their visibility limitations
 * into one sorted in-memory list. Every GetDedicatedColumns overload filters that list by table,
 * visibility, document type, item group and search visibility. The save, add and delete methods
 * write the metadata through SQL scripts and stored procedures, then adjust the physical schema:
 * string length, default constraints, uniqueness triggers and expression helper functions. None of
 * the write methods touch the cached list, so reads show a change only after
 * ReloadDedicatedColumns runs again.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using magazyn.Commons.Enums;
using magazyn.Commons.Utils;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Model.DedicatedColumns;
using System.Linq;
using System.Data;
using System.Collections;
using magazyn.Logika.DbUtils;

namespace magazyn.Logika.DAO
{
    /// <summary>
    /// Exposes one shared instance through Instance. All database work goes through the db helper
    /// and dbReader, so errors surface as false or -1 results plus db.LastError, which the methods
    /// turn into exceptions or trace messages.
    /// </summary>
    public class DedicatedColumnsDAO : BaseDAO
    {
        /// <summary>
        /// The physical column name is appended to this prefix to form the helper function name.
        /// The same concatenation is used when the function is created and when it is dropped, so
        /// the two must stay in step.
        /// </summary>
        public const string ExpressionHelperUDFGetterPrefix = "dbo.ExprHlpUdf_Get";
        /// <summary>
        /// This prefix is combined with the column name in the same way as the getter prefix, but
        /// for the stock-calculation helper function.
        /// </summary>
        public const string ExpressionHelperUDFStockCalcPrefix = "dbo.ExprHlpUdf_StockCalc";
        /// <summary>
        /// Holds every dedicated column of every table, sorted by Compare. It stays null until the
        /// first successful reload, and in that state GetDedicatedColumnsInternal returns empty
        /// lists.
        /// </summary>
        private List<DedicatedColumn> m_dedicatedColumns;
        /// <summary>
        /// Created on first access and kept for the life of the process. The private constructor
        /// means the Instance getter is the only way to obtain an object.
        /// </summary>
        private static DedicatedColumnsDAO m_instance = null;
        public static DedicatedColumnsDAO Instance {
            get {
                if(m_instance == null) {
                    m_instance = new DedicatedColumnsDAO();
                }
                return m_instance;
            }
        }

        /*
        -- TYPY KOLUMN --
        String
        Decimal
        Link ( link do towaru )
        Combo
        ComboDef
        Bool
        Date
        */

        private Dictionary<string, string> m_mapTableToLabel = new Dictionary<string, string>();
                
        /// <summary>
        /// Gives each type string its rank, which is the secondary sort key in Compare. A column
        /// whose Type is missing here makes the sort throw, so the reload fails and the previous
        /// cache stays in place.
        /// </summary>
        private Dictionary<string, int> m_orderTable = new Dictionary<string, int>();

        //Jest prywatny aby nie móc skopiować singletona
        private DedicatedColumnsDAO()
        {
            // The ranks run from 1 to 12, so a lower number sorts first among columns with the
            // same Sequence.
            m_orderTable.Add("String", 1);
            m_orderTable.Add("Decimal", 2);
            m_orderTable.Add("Link", 3);
            m_orderTable.Add("Combo", 4);
            m_orderTable.Add("ComboDef", 5);
            m_orderTable.Add("Bool", 6);
            m_orderTable.Add("Date", 7);
            m_orderTable.Add("ItemLink", 8);
            m_orderTable.Add("AccountLink", 9);
            m_orderTable.Add("DocLink", 10);
            m_orderTable.Add("Expression", 11);
            m_orderTable.Add("Attachment", 12);
            // Keys are lowercase because GetLabelForTableName lowercases its argument before the
            // lookup. The labels are passed through T.R only when they are returned.
            m_mapTableToLabel.Add("towar", "Towar");
            m_mapTableToLabel.Add("ruchmagazynowy", "Dokument");
            m_mapTableToLabel.Add("orders", "Zamówienie");
            m_mapTableToLabel.Add("orderlines", "Elementy zamówienia");
            m_mapTableToLabel.Add("kontrahent", "Kontrahent");
            m_mapTableToLabel.Add("invoices", "Faktura");
            m_mapTableToLabel.Add("invoicelines", "Elementy faktury");
            m_mapTableToLabel.Add("serialnumbersdc", "Numer seryjny");
            m_mapTableToLabel.Add("uzytkownik", "Użytkownicy");
            m_mapTableToLabel.Add("magazyn", "Magazyn");
            m_mapTableToLabel.Add("biblioteka", "Biblioteka");
            m_mapTableToLabel.Add("elementbiblioteki", "Elementy biblioteki");
            m_mapTableToLabel.Add("elementruchumagazynowego", "Elementy ruchów magazynowych");
            m_mapTableToLabel.Add("rentaldocuments", "Wypożyczenia");
            m_mapTableToLabel.Add("rentaldocumentlines", "Elementy wypożyczeń");
            m_mapTableToLabel.Add("reservations", "Rezerwacje");
            m_mapTableToLabel.Add("reservationlines", "Elementy rezerwacji");
            m_mapTableToLabel.Add("assemblylines", "Produkty kompletacji");
            m_mapTableToLabel.Add("batchnumbersdc", "Numer serii");
        }

        /// <summary>
        /// Rebuilds the whole cache in a local list and assigns it only after sorting, so readers
        /// see either the old list or the complete new one. Optional columns are read only when the
        /// result set contains them, so the reader works on a table without them. Limitations for
        /// limited columns are fetched with extra queries while this reader is still open.
        /// </summary>
        public void ReloadDedicatedColumns()
        {
            var columns = new List<DedicatedColumn>();
            try {
                // The SQL orders by Sequence and ID. The later Sort then reorders columns with
                // equal Sequence by type rank. List.Sort is not stable, so ID order among columns
                // with the same Sequence and type is not guaranteed.
                using(dbReader r = new dbReader(dbReaderTypes.Query, "select * from [dbo].[DedykowanaKolumna] ORDER BY Sequence, ID")) {
                    while(r.Read()) {
                        var col = new DedicatedColumn();
                        col.Column = r.Column("Kolumna");
                        col.Name = r.Column("Nazwa");
                        col.Id = r.ColumnInt("ID");
                        col.Type = r.Column("Typ");
                        col.Visible = r.ColumnBool("Widocznosc");
                        col.Table = r.Column("Tabela");
                        col.Sequence = r.ColumnInt("Sequence");
                        col.Mandatory = r.ColumnBool("Mandatory");
                        col.IsUnique = r.ColumnBool("IsUnique");

                        if(r.ContainsColumn("Precision")) {
                            col.Precision = r.ColumnInt("Precision");
                        }
                        if(r.ContainsColumn("MaxLength")) {
                            col.MaxLength = r.ColumnInt("MaxLength");
                        }
                        // The packed integer is decoded by LoadFlags. SaveDedicatedColumn writes
                        // it back from GetFlags through a separate script.
                        if(r.ContainsColumn("Flags")) {
                            var flags = r.ColumnInt("Flags");

                            col.LoadFlags(flags);
                        }


                        if(r.ContainsColumn("IsLimited")) {
                            col.IsLimited = r.ColumnBool("IsLimited");
                        }

                        // Item columns are recognised by an exact, case-sensitive match on "Towar"
                        // and get item group limitations. Every other table gets document type
                        // limitations.
                        if(col.IsLimited) {
                            if(col.Table == "Towar") {
                                col.ItemGroupLimitations = GetItemGroupLimitations(col.Id);
                            }
                            else {
                                col.DocTypeLimitations = GetColumnLimitations(col);
                            }
                        }

                        if(r.ContainsColumn("DefaultValue")) {
                            col.DefaultValue = r.Column("DefaultValue");
                        }

                        if(r.ContainsColumn("MinValue")) {
                            col.MinValue = r.ColumnDecNull("MinValue");
                        }

                        if(r.ContainsColumn("MaxValue")) {
                            col.MaxValue = r.ColumnDecNull("MaxValue");
                        }

                        if(r.ContainsColumn("Gs1AppIdentifier")) {
                            col.Gs1AppIdentifier = r.ColumnInt("Gs1AppIdentifier");
                        }

                        columns.Add(col);
                    }
                }
                // Any exception here, including one from Compare, skips the assignment below and
                // falls through to the catch.
                columns.Sort(Compare);
                m_dedicatedColumns = columns;

            }
            catch(Exception e) {
                // After a failure the error is only traced and m_dedicatedColumns keeps its
                // previous value, which is null on the first load.
                Trace.TraceError("Nie udało się wczytać kolumn dedykowanych: " + (e?.ToString()));
            }
        }

        /// <summary>
        /// Sorts by Sequence, then by type rank. For example, two columns with Sequence 3 of types
        /// "Bool" (rank 6) and "String" (rank 1) give -1 for String against Bool, so String comes
        /// first. An equal Sequence and equal type give 0.
        /// </summary>
        private int Compare(DedicatedColumn col1, DedicatedColumn col2) {
            if(col1.Sequence < col2.Sequence) {
                return -1;
            }
            if(col1.Sequence > col2.Sequence) {
                return 1;
            }
            if(m_orderTable[col1.Type] < m_orderTable[col2.Type]) {
                return -1;
            }
            if(m_orderTable[col1.Type] > m_orderTable[col2.Type]) {
                return 1;
            }
            else {
                return 0;
            }
        }

        /// <summary>
        /// Filters the cache. A null table means every table, and table names are compared without
        /// regard to case. Trilean.Unset for visible accepts both visible and hidden columns. The
        /// result is a new list, but the column objects in it are the cached ones.
        /// </summary>
        public List<DedicatedColumn> GetDedicatedColumnsInternal(string table, Trilean visible) {
            var result = new List<DedicatedColumn>();
            if(m_dedicatedColumns == null) {
                return result;
            }
            foreach(var col in m_dedicatedColumns) {
                if(table == null || Str.EqualsNoCase(col.Table, table)) {
                    if(visible == Trilean.Unset || TypeUtils.Compare(visible, col.Visible)) {
                        result.Add(col);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Group names are lowercased before they are stored, so every later match against them
        /// sees lowercase text.
        /// </summary>
        private List<string> GetItemGroupLimitations(int dedicatedColumnID) {
            List<string> result = new List<string>();
            using(dbReader r = new dbReader(dbReaderTypes.Query, "SELECT * FROM [dbo].[DedicatedColumnLimitations] WHERE [IDDedicatedColumn] = @ID",
                new SqlParameter("@ID", dedicatedColumnID))) {
                while(r.Read()) {
                    result.Add(r.Column("ItemGroupName").ToLower());
                }
            }
            return result;
        }

        /// <summary>
        /// Starts from the list returned by InitLimitations(false) and sets IsVisible on the first
        /// entry whose document type and IsProduct both match a stored row. Rows that match no
        /// entry are ignored.
        /// </summary>
        private List<DedicatedColumnLimitation> GetColumnLimitations(DedicatedColumn col) {
            int srcColumnId = col.Id;
            // An assembly lines column takes its limitations from the same-named warehouse
            // movement lines column when one exists, and otherwise falls back to its own ID.
            if(col.Table == DedicatedColumnTables.AssemblyLines) {
                int elemRuchuColID = GetComplementaryColumn(col.Name, DedicatedColumnTables.ElementRuchuMagazynowego);
                if(elemRuchuColID != -1) {
                    srcColumnId = elemRuchuColID;
                }
            }

            List<DedicatedColumnLimitation> result = DedicatedColumn.InitLimitations(false);

            using(dbReader r = new dbReader("DedicatedColumnLimitations.Select.sql",
                new SqlParameter("@ID", srcColumnId))) {
                while(r.Read()) {
                    var docType = (RRM)r.ColumnInt("IDDocumentType");
                    // A missing or NULL IsProduct becomes Unset. That value must then equal the
                    // entry's IsProduct exactly for the row to count.
                    var isProduct = r.ColumnTrilean("IsProduct", Trilean.Unset);
                    foreach(var limit in result) {
                        if(limit.DocType.Equals(docType) && limit.IsProduct == isProduct) {
                            limit.IsVisible = true;
                            break;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Odpowiednikiem jest dedykowana kolumna w tabeli elementów, na podstawie nazwy i 
        /// podanego drugiego typu tabeli odszukiwany jest odpowiednik. 
        /// Kolumna "Nazwa" w tabeli "DedykowanaKolumna" posiada unikalny indeks więc powinien zostać 
        /// tylko jeden wynik
        /// </summary>
        /// <param name="name">nazwa poszukiwanej kolumny dedykowanej</param>
        /// <param name="table">typ tabeli dedykowanej</param>
        /// <returns>-1, jeżeli nie udało się znaleźć dopasowania dla podanej nazywy w podanej tabeli</returns>
        private int GetComplementaryColumn(string name, string table) {
            // Matches both name and table, so a column with the same name in another table is not
            // returned.
            return db.SqlIntQ("SELECT [ID] FROM [dbo].[DedykowanaKolumna] WHERE [Nazwa] = @Name AND [Tabela] = @Table",
                db.Par("@Name", name),
                db.Par("@Table", table));
        }

        /// <summary>
        /// Each shorter overload fills one default and delegates to the next: docType null,
        /// groupName null, isProduct Unset, searchVisibility Unset.
        /// </summary>
        public List<DedicatedColumn> GetDedicatedColumns(string table, bool visible) {
            return GetDedicatedColumns(table, visible, null);
        }

        public List<DedicatedColumn> GetDedicatedColumns(string table, bool visible, RRM docType) {
            return GetDedicatedColumns(table, visible, docType, null);
        }

        public List<DedicatedColumn> GetDedicatedColumns(string table, bool visible, RRM docType, string groupName) {
            return GetDedicatedColumns(table, visible, docType, groupName, Trilean.Unset);
        }

        public List<DedicatedColumn> GetDedicatedColumns(string table, bool visible, RRM docType, string groupName, Trilean isProduct) {
            return GetDedicatedColumns(table, visible, docType, groupName, isProduct, Trilean.Unset);
        }

        /// <summary>
        /// Main filter. The bool visible becomes an exact True or False, so unlike the one-argument
        /// overload it never returns both. The alias "SerialNumbers" is rewritten to
        /// "SerialNumbersDC" before the lookup.
        /// </summary>
        public List<DedicatedColumn> GetDedicatedColumns(string table, bool visible, RRM docType, string groupName, Trilean isProduct, Trilean searchVisibility) {
            if(table == "SerialNumbers") {
                table = "SerialNumbersDC";
            }
            var cols = GetDedicatedColumnsInternal(table, visible ? Trilean.True : Trilean.False);
            var result = new List<DedicatedColumn>();
            foreach(var col in cols) {
                if(searchVisibility != Trilean.Unset) {
                    // Compares the Trilean's numeric value with 1 when SearchVisibility is true
                    // and 0 when it is false. Columns that differ are skipped.
                    if(((int)searchVisibility) != (col.SearchVisibility ? 1 : 0)) {
                        continue;
                    }
                }
                
                if(col.IsLimited) {
                    // Uses the possibly rewritten table argument with an exact, case-sensitive
                    // comparison against "Towar".
                    if(table == "Towar") {
                        //Dla towarów flaga kolumny ukrytej przyjmuje bardzie ogólne znaczenie i nie jest ściśle związana z isProduct
                        if(!col.IsColumnVisibleForItemGroup(groupName)) {
                            continue;
                        }
                    }
                    else {
                        // A null docType bypasses document limitations entirely. Otherwise a
                        // column is dropped only when an entry matches both docType and isProduct
                        // and that entry is hidden. If no entry matches, the column is kept.
                        if(docType != null) {
                            DedicatedColumnLimitation limitation = null;
                            foreach(DedicatedColumnLimitation limit in col.DocTypeLimitations) {
                                if(limit.DocType.Equals(docType) && limit.IsProduct == isProduct) {
                                    limitation = limit;
                                    break;
                                }
                            }
                            if(limitation != null && !limitation.IsVisible) {
                                continue;
                            }
                        }
                    }
                }

                result.Add(col);
            }
            return result;
        }

        /// <summary>
        /// Returns both visible and hidden columns of the table, with none of the limitation
        /// filters applied.
        /// </summary>
        public List<DedicatedColumn> GetDedicatedColumns(string table) {
            return GetDedicatedColumnsInternal(table, Trilean.Unset);
        }

        /// <summary>
        /// Keeps only columns whose Type is one of the given strings, after the visibility filter
        /// has run. No type arguments give an empty list.
        /// </summary>
        public List<DedicatedColumn> GetDedicatedColumnsT(string table, bool visible, params string[] types) {
            return GetDedicatedColumns(table, visible, null).Where(x => types.Contains(x.Type)).ToList();
        }

        /// <summary>
        /// Saves one column's metadata, then brings the schema in line with it. The steps are: the
        /// save script, mirroring to assembly lines, flags, the ComboDef dictionary rename, string
        /// length, and the item uniqueness trigger. A failure in a later step leaves the earlier
        /// steps already written.
        /// </summary>
        public void SaveDedicatedColumn(DedicatedColumn col) {
            // Precision is stored only for Decimal columns. Every other type sends DBNull.
            object prec = col.Precision;
            if(col.Type != DedicatedColumnTypes.Decimal){
                prec = DBNull.Value;
            }
            // The old name is read before the save script can rename the column. For a new column
            // no row matches, and the rename checks below treat a null or empty old name as no
            // rename.
            string oldName = db.SqlStringQ("SELECT Nazwa FROM dbo.DedykowanaKolumna WHERE ID = @ID", new SqlParameter("@ID", col.Id));

            int colId = db.SqlInt("DedykowanaKolumna.Save.sql",
                 new SqlParameter("@Nazwa", col.Name),
                 new SqlParameter("@Widocznosc", col.Visible),
                 new SqlParameter("@Typ", col.Type),
                 new SqlParameter("@ID", col.Id),
                 new SqlParameter("@Mandatory", col.Mandatory),
                 new SqlParameter("@Sequence", col.Sequence),
                 new SqlParameter("@Prec", prec),
                 db.Par("@Gs1AppIdentifier", col.Gs1AppIdentifier.Nullable()),
                 new SqlParameter("@IsUnique", col.IsUnique),
                 new SqlParameter("@IsLimited", col.IsLimited),
                 db.Par("@DefaultValue", col.DefaultValue.Nullable()),
                 db.Par("@MinValue", col.MinValue.Nullable()),
                 db.Par("@MaxValue", col.MaxValue.Nullable()),
                 new SqlParameter("@MaxLength", col.MaxLength.Nullable())
                 );

            // The save script returns the column ID, or -1 on failure.
            if(colId == -1) {
                throw new Exception(db.LastError);
            }

            // Runs with the old name so that the assembly lines twin can still be found under its
            // previous name after a rename.
            SaveAssemblyLinesDedicatedColumn(col, oldName);

            // Writes the new ID back into a column that was just inserted, so later saves of the
            // same object update it.
            if(col.Id == -1) {
                col.Id = colId;
            }
            // Uses colId rather than col.Id, so it also works for a freshly inserted column.
            if(!db.SqlNonQuery("DedykowanaKolumna.UpdateFlags.sql",
                new SqlParameter("@ID", colId),
                new SqlParameter("@Flags", col.GetFlags()))) {
                ExceptionHelper.ThrowLMExceptionSoft("Error saving dedicated columns flags: " + db.LastError);
            }

            // Short-circuit evaluation means the dictionary update runs only for a ComboDef column
            // whose name really changed. A failed update is only traced and the save continues.
            if(col.Type == DedicatedColumnTypes.ComboDef
                && !String.IsNullOrEmpty(oldName)
                && String.Compare(oldName, col.Name) != 0
                && !db.SqlNonQueryQ("UPDATE dbo.DedicatedComboDict SET ColumnName = @NewValue WHERE ColumnName = @OldValue AND [Table] = @Tabela",
                    db.Par("@Tabela", col.Table),
                    db.Par("@NewValue", col.Name),
                    db.Par("@OldValue", oldName))) {
                System.Diagnostics.Trace.TraceWarning("Nie udało się zaktualizować nazwy w słowniku ComboDef: " + db.LastError);
            }

            // The physical length is altered only when both the current and the new length are
            // positive and they differ. For example, 50 to 100 is altered, while a MaxLength of 0
            // or -1 leaves the column as it is. Shrinking below existing data is reported as a
            // user message, and the metadata saved above stays.
            if(col.Type == DedicatedColumnTypes.String) {
                try {
                    int prevLength = SqlUtils.GetColumnMaxLength(col.Table, col.Column);
                    if(prevLength > 0 && col.MaxLength > 0 && prevLength != col.MaxLength) {
                        SqlUtils.AlterColumnMaxLength(col.Table, col.Column, col.MaxLength);
                    }
                }
                catch(LMDataTruncatedException) {
                    ExceptionHelper.ThrowLMExceptionSoft(Str.FormatMessage(T.R("Nie można zmniejszyć rozmiaru kolumny @1 gdyż występują w niej dane przekraczające zadany rozmiar."), col.Name));
                }
            }
            // The trigger is recreated on every save of a unique item column and dropped for a
            // non-unique one. Other tables never get this trigger.
            if(col.Table == "Towar") {
                if(col.IsUnique) {
                    CreateUniqueTrigger(col);
                }
                else {
                    DropUniqueTrigger(col);
                }
            }
        }

        /// <summary>
        /// Copies an edit of a warehouse movement lines column onto its same-named assembly lines
        /// twin. The clone is saved through SaveDedicatedColumn. In that nested call the table is
        /// AssemblyLines, so its own mirror step returns at once and the recursion stops after one
        /// level.
        /// </summary>
        private void SaveAssemblyLinesDedicatedColumn(DedicatedColumn srcCol, string oldName) {
            if(srcCol.Table != DedicatedColumnTables.ElementRuchuMagazynowego) {
                return;
            }

            var col = srcCol.Clone();
            col.Table = DedicatedColumnTables.AssemblyLines;
            col.Id = GetComplementaryColumn(oldName, DedicatedColumnTables.AssemblyLines);

            // No twin under the old name means there is nothing to mirror.
            if(col.Id == -1) {
                return;
            }

            // Failures in the twin are only traced, so the source column's save still succeeds.
            try {
                SaveDedicatedColumn(col);
            }
            catch(Exception e) {
                Trace.TraceWarning("Nie udało się skopiować zmian kolumny dedykowanej " + srcCol.Name +
                    " tabeli " + DedicatedColumnTables.ElementRuchuMagazynowego + " do " +
                    DedicatedColumnTables.AssemblyLines + ": " + e?.ToString());
            }
        }

        /// <summary>
        /// Saves the columns in order. An exception from one column stops the loop before the
        /// remaining columns are saved.
        /// </summary>
        public void SaveDedicatedColumns(IEnumerable<DedicatedColumn> cols) {
            foreach(var col in cols) {
                SaveDedicatedColumn(col);
            }
        }

        /// <summary>
        /// Metoda pobiera listę DISTINCT wartości z podanej kolumny w topmie.
        /// </summary>
        /// <param name="table">Nazwa tabeli w której ma być szukana kolumna dedykowana</param>
        /// <param name="column">Columna z bazy danych która zawiera albo
        /// wartość albo ID elementu do tej wartości</param>
        /// <returns></returns>
        public List<string> GetColumnValues(string table, DedicatedColumn column) {
            // A Combo column takes the distinct values stored in the data table itself. A ComboDef
            // column takes the values defined in the dictionary. Empty values are dropped, and the
            // result is sorted with the default string comparer.
            List<string> result = new List<string>();
            if(column.Type == DedicatedColumnTypes.Combo) {
                using(dbReader r = new dbReader("SELECT DISTINCT [" + column + "] FROM [" + table + "] ORDER BY [" + column + "]")) {
                    while(r.Read()) {
                        string val = r.Column(column.Column);
                        if(!String.IsNullOrEmpty(val)) {
                            result.Add(val);
                        }
                    }
                }
            }
            else if(column.Type == DedicatedColumnTypes.ComboDef) {
                // Assembly lines share the ComboDef dictionary entries of the warehouse movement
                // lines table.
                if(table == DedicatedColumnTables.AssemblyLines) {
                    table = DedicatedColumnTables.ElementRuchuMagazynowego;
                }
                using(dbReader r = new dbReader("DedicatedComboDict.Select.sql", 
                    new SqlParameter("@ColName", column.Name),
                    new SqlParameter("@Table", table))) {
                    while(r.Read()) {
                        string val = r.Column("Wartość");
                        if(!String.IsNullOrEmpty(val)) {
                            result.Add(val);
                        }
                    }
                }                
            }
            else {
                // Only Combo and ComboDef are accepted. Any other type throws.
                throw new Exception("Unsupported type of combo dedicated column: " + column.Type);
            }
            result.Sort();
            return result;
        }

        /// <summary>
        /// Resolves the table's ID column name, then reads one cell by row ID.
        /// </summary>
        public object GetColumnValue(string table, string column, int id) {
            string idColName = DedicatedColumnTables.GetIdColumnName(table);
            return GetColumnValue(table, idColName, column, id);
        }

        /// <summary>
        /// The table, column and ID column are spliced into the SQL text, so they must be valid
        /// identifiers. The value comes from the row whose ID equals id.
        /// </summary>
        public object GetColumnValue(string table, string idColumnName, string column, int id) {
            return db.SqlObjectQ("SELECT [" + column + "]  FROM [" + table + "] WHERE " + idColumnName + " = " + id);
        }
        
        /// <summary>
        /// Returns display names (Nazwa), not physical column names, of visible Decimal columns
        /// across all tables. It reads the database, not the cache.
        /// </summary>
        public List<string> GetVisibleDecimalColumns() {
            List<string> result = new List<string>();
            using(dbReader r = new dbReader("SELECT [Nazwa] FROM [DedykowanaKolumna] WHERE [Widocznosc] = 1 AND [Typ] = 'Decimal'")) {
                while(r.Read()) {
                    result.Add(r.Column("Nazwa"));
                }
            }
            return result;
        }

        /// <summary>
        /// Lists each table that has at least one dedicated column. It queries the database
        /// directly.
        /// </summary>
        internal List<string> GetTables() {
            List<string> result = new List<string>();
            using(dbReader r = new dbReader("SELECT DISTINCT [Tabela] FROM [DedykowanaKolumna]")) {
                while(r.Read()) {
                    result.Add(r.Column("Tabela"));
                }
            }
            return result;
        }

        /// <summary>
        /// Metoda dodaje nową dedykowaną kolumnę.
        /// </summary>
        /// <param name="table"></param>
        /// <param name="type"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public int AddDedicatedColumn(string table, string type, string name) {
            // Defaults to no expression, precision 2 and maxLength -1.
            return AddDedicatedColumn(table, type, name, null, 2, -1);
        }

        /// <summary>
        /// Creates the metadata row, and whatever else the AddDedicatedColumn procedure does, and
        /// returns the new ID through an output parameter. The cache is not updated.
        /// </summary>
        public int AddDedicatedColumn(string table, string type, string name, string expression, int precision, int maxLength) {
            if(String.IsNullOrEmpty(table)) {
                throw new ArgumentNullException("table");
            }

            int resId = -1;
            // Starts at -1. After the procedure runs it holds the new column ID.
            SqlParameter parResId = new SqlParameter("@IDDC", resId);
            parResId.Direction = ParameterDirection.Output;
            
            //Najpierw dodajemy wiersz do tabeli DediacatedColumn
            if(!db.SqlNonQueryQ("EXECUTE [dbo].[AddDedicatedColumn] @TableName ,@Type ,@Name, @Expression,@Precision,@MaxLength,@IDDC OUTPUT",
                new SqlParameter("@TableName", table),
                new SqlParameter("@Type", type),
                new SqlParameter("@Name", name),
                new SqlParameter("@Expression", expression.Nullable()),
                new SqlParameter("@Precision", precision),
                 parResId, 
          new SqlParameter("@MaxLength", maxLength.Nullable()))) {
              throw new Exception(db.LastError);
            }

            // A DBNull or any non-int output is treated as failure.
            if (!(parResId.Value is int)) {
                throw new Exception("Niepoprawna wartość zwrócona przez procedurę [AddDedicatedColumn]: " + parResId.Value?.ToString());
            }
            return (int)(parResId.Value);
        }

        /// <summary>
        /// Refuses the delete while any expression column's formula mentions this column.
        /// Expression columns are removed with a script that has their table and column spliced in.
        /// Other columns first lose their helper functions and then their metadata.
        /// </summary>
        public void DeleteDedicatedColumn(DedicatedColumn col) {
            if(col == null) {
                throw new ArgumentNullException(nameof(col));
            }
            DedicatedColumn dependant = FindFirstComputedColumnThatUsesThisColumn(col);
            if(dependant != null) {
                throw new Exception(string.Format(T.R("Kolumna wykorzystywana jest przez kolumnę obliczeniową: {0} ({1})"),
                    dependant.Name, dependant.Column));
            }

            if(col.Type == DedicatedColumnTypes.Expression) {
                if(!db.SqlNonQueryQ(db.R("DedykowanaKolumna.FullDelete.sql").Replace("@Column", col.Column).Replace("@Table", col.Table), 
                    new SqlParameter("@ID", col.Id))) {
                    throw new Exception(db.LastError);
                }
            }
            else {
                // The result of dropping the helper functions is ignored, so a function that was
                // never created does not block the delete.
                DeleteExpressionHelperUDF(col);
                if(!db.SqlNonQuery("DedykowanaKolumna.Delete.sql", new SqlParameter("@ID", col.Id))) {
                    throw new Exception(db.LastError);
                }
            }
        }

        /// <summary>
        /// Zwraca pierwszą kolumnę obliczeniową, która wykorzystuje daną kolumnę w wyrażeniu. 
        /// Jeśli nie ma takiej kolumny zwaraca <c>null</c>
        /// </summary>
        /// <param name="col"></param>
        /// <returns></returns>
        private DedicatedColumn FindFirstComputedColumnThatUsesThisColumn(DedicatedColumn col) {
            // Scans the cache across all tables, so an expression added since the last reload is
            // not seen. The match is a case-insensitive substring test on the expression text, so
            // a column named "Kol1" also matches an expression that uses "Kol10".
            foreach(var dependant in GetDedicatedColumnsInternal(null, Trilean.Unset)) {
                if(dependant.Type != DedicatedColumnTypes.Expression) {
                    continue;
                }
                if(GetComputedColumnExpression(dependant).IndexOf(col.Column, StringComparison.InvariantCultureIgnoreCase) >= 0) {
                    return dependant;
                }
            }
            return null;
        }

        public bool ExistForTable(string table) {
            // True when the count script returns more than zero. A -1 error result therefore reads
            // as false.
            return db.SqlInt("DedykowanaKolumna.Count.sql", 
                new SqlParameter("@Tabela", table)) > 0;
        }
        
        /// <summary>
        /// Appends one AND predicate per visible column of the table. The caller must bind
        /// @&lt;Column&gt;oper and @&lt;Column&gt; for each of these columns. An unlisted type such
        /// as DocLink throws.
        /// </summary>
        public string PrepareQueryWhereClause(string query, string table) {
            var allColumns = Instance.GetDedicatedColumns(table);
            string queryAppend = "";
            foreach(var col in allColumns) {
                if(!col.Visible) {
                    continue;
                }

                // For a physical column "K" in table "T" these become @Koper, @K and T.K.
                string preRes = "@" + col.Column + "oper";
                string res = "@" + col.Column;
                string colRef = table + "." + col.Column;
                string newQuery = "";
                if(col.Type == DedicatedColumnTypes.Decimal
                        || col.Type == DedicatedColumnTypes.Expression) {
                    // A NULL or '---' operator disables the filter. Otherwise one of <, <=, =, >
                    // or >= compares the column with the value parameter. For example, @Koper='>='
                    // with @K=5 keeps rows where T.K >= 5.
                    newQuery = "( (" + preRes + " IS NULL)"
                            + " OR ( " + preRes + " = '---' )"
                            + " OR (" + preRes + " = '<' AND " + colRef + " < " + res + ")"
                            + " OR (" + preRes + " = '<=' AND " + colRef + " <= " + res + ")"
                            + " OR (" + preRes + " = '=' AND " + colRef + " = " + res + ")"
                            + " OR (" + preRes + " = '>' AND " + colRef + " > " + res + ")"
                            + " OR(" + preRes + " = '>=' AND " + colRef + " >= " + res + ") )";
                }
                else if(col.Type == DedicatedColumnTypes.Date) {
                    newQuery = "( (" + preRes + " IS NULL)"
                            + " OR ( " + preRes + " = '---' )"
                            + " OR (" + preRes + " = '<' AND " + colRef + " < " + res + ")"
                            + " OR (" + preRes + " = '<=' AND " + colRef + " <= " + res + ")"
                            + " OR (" + preRes + " = '=' AND " + colRef + " = " + res + ")"
                            + " OR (" + preRes + " = '>' AND " + colRef + " > " + res + ")"
                            + " OR(" + preRes + " = '>=' AND " + colRef + " >= " + res + ") )";
                }
                else if(col.Type == DedicatedColumnTypes.Bool) {
                    // A NULL value parameter disables the filter. Otherwise the column must equal
                    // the value.
                    newQuery = " ( " + res + " IS NULL OR " + colRef + " = " + res + " ) ";
                }
                else if(col.Type == DedicatedColumnTypes.Combo
                            || col.Type == DedicatedColumnTypes.ComboDef
                            || col.Type == DedicatedColumnTypes.Link
                            || col.Type == DedicatedColumnTypes.String
                            || col.Type == DedicatedColumnTypes.ItemLink
                            || col.Type == DedicatedColumnTypes.AccountLink
                            || col.Type == DedicatedColumnTypes.Attachment) {
                    // LIKE is used, so the caller supplies any wildcards in the parameter. A NULL
                    // parameter disables the filter.
                    newQuery = " ( " + res + " IS NULL OR " + colRef + " LIKE " + res + " ) ";
                }
                else {
                    throw new Exception("unsupported type of dedicated column: " + col.Type);
                }

                queryAppend = queryAppend + " AND " + newQuery;
            }

            return query + queryAppend;
        }

        /// <summary>
        /// True when at least one dictionary entry with this value exists for the column. The entry
        /// with ignoreID is left out of the count, which lets an entry being edited keep its own
        /// value.
        /// </summary>
        internal bool ExistsComboValue(string val, DedicatedColumn dedicatedColumn, int ignoreID) {
            if(db.SqlInt("DedicatedComboDict.Exists.sql",
                new SqlParameter("@Table", dedicatedColumn.Table),
                new SqlParameter("@ColName", dedicatedColumn.Name),
                new SqlParameter("@Val", val),
                new SqlParameter("@IgnoreID", ignoreID)) >= 1) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Inserts a dictionary value. When it is the default, the table's DEFAULT constraint is
        /// replaced so that new rows receive this value.
        /// </summary>
        internal void AddComboValue(string val, DedicatedColumn dedicatedColumn, bool isDefault) {
            if(!db.SqlNonQuery("DedicatedComboDict.Insert.sql",
                new SqlParameter("@Table", dedicatedColumn.Table),
                new SqlParameter("@ColName", dedicatedColumn.Name),
                new SqlParameter("@Val", val),
                db.Par("@Def", isDefault))) {
                throw new Exception(db.LastError);
            }
            if(isDefault) {
                UpdateDefaultConstraint(dedicatedColumn.Table, dedicatedColumn.Column, val);
            }
        }
               
        /// <summary>
        /// IsDefault is read before the row is deleted, because afterwards it can no longer be
        /// read. A default entry has its column's DEFAULT constraint dropped first.
        /// </summary>
        internal void DeleteComboValue(int id, DedicatedColumn col) {
            if(db.SqlBoolQ("SELECT IsDefault FROM [dbo].[DedicatedComboDict] WHERE [IDDedicatedComboDict] = @ID", db.Par("@ID", id))) {
                DropDefaultConstraint(col.Table, col.Column);
            }
            if(!db.SqlNonQuery("DedicatedComboDict.Delete.sql", new SqlParameter("@ID", id))) {
                throw new Exception(db.LastError);
            }
        }

        /// <summary>
        /// Updates the value and default flag. When isDefault is true the DEFAULT constraint is
        /// rebuilt with the new value.
        /// </summary>
        internal void UpdateComboValue(int id, string newValue, bool isDefault, DedicatedColumn col) {
            if(!db.SqlNonQuery("DedicatedComboDict.Update.sql",
                db.Par("@ID", id), 
                db.Par("@Val", newValue),
                db.Par("@IsDefault", isDefault),
                new SqlParameter("@Table", col.Table),
                new SqlParameter("@ColName", col.Name))) {
                throw new Exception(db.LastError);
            }
            if(isDefault) {
                UpdateDefaultConstraint(col.Table, col.Column, newValue);
            }
        }

        /// <summary>
        /// The table name is spliced into the script text, while the column name goes in as a
        /// parameter.
        /// </summary>
        internal string GetComputedColumnExpression(DedicatedColumn col) {
            return db.SqlStringQ(db.R("DedykowanaKolumna.ComputedColumnExpression.sql").Replace("@Table", col.Table),
                new SqlParameter("@Column", col.Column));
        }

        /// <summary>
        /// The table, column and expression are spliced into the script text as they are, so the
        /// expression must be valid SQL. Failure throws with db.LastError.
        /// </summary>
        internal void UpdateComputedColumnExpression(DedicatedColumn col, string expression) {
            if(!db.SqlNonQueryQ(db.R("DedykowanaKolumna.UpdateComputedColumn.sql")
                .Replace("@Table", col.Table).Replace("@Column", col.Column).Replace("@Expression", expression))) {
                throw new Exception(db.LastError);
            }
        }

        /// <summary>
        /// Looks up the lowercased name and translates the label through T.R. An unknown table is
        /// returned unchanged. A null table throws NullReferenceException.
        /// </summary>
        public string GetLabelForTableName(string table) {
            string tableLow = table.ToLower();
            if(m_mapTableToLabel.ContainsKey(tableLow)) {
                return T.R(m_mapTableToLabel[tableLow]);
            }
            return table;
        }

        /// <summary>
        /// Tworzy pomocniczą funckję w bazie danych dla podanej kolumny dedykowanej, która umożliwi dostęp do kolumn dedykowanych poprzez wyrażenia
        /// </summary>
        /// <param name="dedicatedColumn"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        internal bool EnsureAddedExpressionHelperUDF(DedicatedColumn dedicatedColumn, ExpressionHelperUDFTypes type) {
            // Picks the prefix and creation script for the requested helper kind, names the
            // function prefix plus physical column, and returns whether the script ran. Any other
            // enum value throws.
            string script, pref;
            if(type == ExpressionHelperUDFTypes.Getter) {
                pref = ExpressionHelperUDFGetterPrefix;
                script = "DedykowanaKolumna.CreateExprHlpUdfGetter.sql";
            }
            else if(type == ExpressionHelperUDFTypes.StockCalc) {
                pref = ExpressionHelperUDFStockCalcPrefix;
                script = "DedykowanaKolumna.CreateExprHlpUdfStockCalc.sql";
            }
            else {
                throw new Exception("Unsupported type of ExpressionHelperUDFTypes: " + type);
            }
            string funcName = pref + dedicatedColumn.Column;
            return db.SqlNonQueryQ(db.R(script)
                .Replace("@FunctionName", funcName)
                .Replace("@Column", dedicatedColumn.Column)
                .Replace("@Table", dedicatedColumn.Table)
                .Replace("@IDColumnName", DbHelper.GetIDColumnNameForTable(dedicatedColumn.Table)));
        }

        /// <summary>
        /// Tries to drop both helper kinds whether or not they exist. The result is false if either
        /// drop failed, but both drops are always attempted.
        /// </summary>
        internal bool DeleteExpressionHelperUDF(DedicatedColumn dedicatedColumn) {
            var result = true;
            foreach(string prefix in new string[] { ExpressionHelperUDFGetterPrefix, ExpressionHelperUDFStockCalcPrefix }) {
                string funcName = prefix + dedicatedColumn.Column;
                if(!db.SqlNonQueryQ("DROP FUNCTION " + funcName)) {
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Searches only visible columns of the table and compares the physical name without regard
        /// to case. Returns null when there is no match.
        /// </summary>
        internal DedicatedColumn GetDedicatedColumn(string table, string column) {
            foreach(var col in GetDedicatedColumns(table, true)) {
                if(String.Compare(col.Column, column, true) == 0) {
                    return col;
                }
            }
            return null;
        }

        /// <summary>
        /// Same search as above, but it matches the display name.
        /// </summary>
        internal DedicatedColumn GetDedicatedColumnByName(string table, string name) {
            foreach(var col in GetDedicatedColumns(table, true)) {
                if(String.Compare(col.Name, name, true) == 0) {
                    return col;
                }
            }
            return null;
        }

        /// <summary>
        /// A -1 count is passed to ThrowLMExceptionSoft with db.LastError. Otherwise the result is
        /// true only for a count of exactly 1, so 0 or 2 and more give false.
        /// </summary>
        internal bool ExistLimitForGroupName(string groupName) {
            var num = db.SqlInt("DedicatedColumnLimitations.ExistLimitForGroupName.sql",
                new SqlParameter("@Nazwa", groupName));
            if(num == -1) {
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            }
            return num == 1;
        }

        /// <summary>
        /// Counts rows whose LEN of the column exceeds length, with the table and column spliced
        /// into the text. Used to tell in advance whether shrinking a string column would cut off
        /// data.
        /// </summary>
        internal bool ExistsDataExceedingLength(DedicatedColumn column, int length) {
            return db.SqlIntQ("select count(*) from @Table where len(@Col) > @Len"
                .Replace("@Table", column.Table)
                .Replace("@Col", column.Column),
                new SqlParameter("@Len", length)) > 0;
        }

        /// <summary>
        /// Delegates to the CopyDedicatedFields procedure with the source and destination tables,
        /// their ID column names and row IDs. Failure goes to ThrowLMExceptionSoft.
        /// </summary>
        public void CopyDedicatedFields(string srcTable, string srcColID, int srcID, string dstTable, string dstColID, int dstID) {
            if(!db.SqlNonQueryQ("EXECUTE [dbo].[CopyDedicatedFields] @SrcTable,@SrcTableIDColumn,@SrcDocID,@DstTable,@DstTableIDColumn,@DstDocID",
                new SqlParameter("@SrcTable", srcTable),
                new SqlParameter("@SrcTableIDColumn", srcColID),
                new SqlParameter("@SrcDocID", srcID),
                new SqlParameter("@DstTable", dstTable),
                new SqlParameter("@DstTableIDColumn", dstColID),
                new SqlParameter("@DstDocID", dstID))) {
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            }
        }

        /// <summary>
        /// Renames an item group inside the limitation rows. Returns the script's success flag, and
        /// the cached lowercase group lists stay as they were until a reload.
        /// </summary>
        internal bool UpdateItemGroupName(string oldValue, string newValue) {
            return db.SqlNonQuery("DedicatedColumnLimitations.UpdateItemGroupName.sql", db.Par("@NewValue", newValue), db.Par("@OldValue", oldValue));
        }

        /// <summary>
        /// Selects which helper function EnsureAddedExpressionHelperUDF creates, and so which
        /// prefix and script it uses.
        /// </summary>
        public enum ExpressionHelperUDFTypes {
            Getter,
            StockCalc
        }

        /// <summary>
        /// Tries the tables in the given order and returns the first visible column with this
        /// display name, or null.
        /// </summary>
        internal DedicatedColumn FindByName(string name, params string[] tables) {
            foreach(var tab in tables) {
                var col = GetDedicatedColumnByName(tab, name);
                if(col != null) {
                    return col;
                }
            }
            return null;
        }

        /// <summary>
        /// Drop then add. If the add fails, the column is left with no default at all.
        /// </summary>
        internal void UpdateDefaultConstraint(string table, string column, object val) {
            DropDefaultConstraint(table, column);
            AddDefaultConstraint(table, column, val);
        }

        /// <summary>
        /// Chooses the SQL literal conversion by runtime type: bool, string, DateTime or decimal.
        /// Any other type, int included, goes to ThrowLMExceptionSoft. A null val matches no branch
        /// and throws NullReferenceException at GetType.
        /// </summary>
        private bool AddDefaultConstraint(string table, string column, object val) {
            if(val is bool) {
                return AddDefaultConstraintInternal(table, column, SqlUtils.ToSQLString((bool)val));
            }
            else if(val is string) {
                return AddDefaultConstraintInternal(table, column, SqlUtils.ToSQLString((string)val));
            }
            else if(val is DateTime) {
                return AddDefaultConstraintInternal(table, column, SqlUtils.ToSQLString((DateTime)val));
            }
            else if(val is decimal) {
                return AddDefaultConstraintInternal(table, column, SqlUtils.ToSQLString((decimal)val));
            }
            ExceptionHelper.ThrowLMExceptionSoft("Unsupported type of default value: " + val.GetType()?.ToString());
            return false;
        }

        /// <summary>
        /// The table, column and already-formatted literal are spliced into the script text. A
        /// failure is traced and returned as false.
        /// </summary>
        private bool AddDefaultConstraintInternal(string table, string column, string val) {
            //MSSQL nieobsługuje w pełnym zakresie parametryzowanych zapytań
            bool res = db.SqlNonQueryQ(db.R("DedykowanaKolumna.AddDefaultConstraint.sql")
                .Replace("@Table", table)
                .Replace("@Column", column)
                .Replace("@DefaultValue", val));
            if(!res) {
                Trace.TraceWarning("Nie udało się utworzyć DEFAULT CONSTRAINT kolumny dedykowanej " + column + ": " + db.LastError);
            }
            return res;
        }

        /// <summary>
        /// Same splicing as the add. A failure, such as no constraint being present, is traced and
        /// returned as false.
        /// </summary>
        internal bool DropDefaultConstraint(string table, string column) {
            bool res = db.SqlNonQueryQ(db.R("DedykowanaKolumna.DropDefaultConstraint.sql")
                .Replace("@Table", table)
                .Replace("@Column", column));
            if(!res) {
                Trace.TraceWarning("Nie udało się usunąć DEFAULT CONSTRAINT kolumny dedykowanej " + column + ": " + db.LastError);
            }
            return res;
        }

        /// <summary>
        /// A ComboDef column takes its default from the dictionary entry marked as default. Every
        /// other type reads DefaultValue from the column's metadata row.
        /// </summary>
        internal string GetDefaultValue(DedicatedColumn col) {
            if(col.Type == DedicatedColumnTypes.ComboDef) {
                return db.SqlString("DedicatedComboDict.SelectDefault.sql",
                    db.Par("@Table", col.Table),
                    db.Par("@ColName", col.Name));
            }
            return SelectString("DedykowanaKolumna", "DefaultValue", "ID", col.Id);
        }

        /// <summary>
        /// Fills the trigger template with the table, physical column, ID column and the fixed
        /// warehouse column IDMagazynu. Single quotes in the display name are doubled so it stays a
        /// valid SQL string literal. Any existing trigger is dropped first, and failure to create
        /// the new one throws through ThrowIf.
        /// </summary>
        private void CreateUniqueTrigger(DedicatedColumn col) {
            string query = db.R("DedykowanaKolumna.CreateUniqueTrigger.sql").Replace("@Table", col.Table)
                .Replace("@Column", col.Column)
                .Replace("@WhColumn", "IDMagazynu")
                .Replace("@IDColumn", DedicatedColumnTables.GetIdColumnName(col.Table))
                .Replace("@Name", col.Name.Replace("'", "''"));
            DropUniqueTrigger(col);
            db.ThrowIf(db.SqlNonQueryQ(query));
        }

        /// <summary>
        /// The result is ignored, so dropping a trigger that does not exist does not fail the save.
        /// </summary>
        private void DropUniqueTrigger(DedicatedColumn col) {
            db.SqlNonQueryQ(db.R("DedykowanaKolumna.DropUniqueTrigger.sql").Replace("@Table", col.Table).Replace("@Column", col.Column));
        }        
    }
}
