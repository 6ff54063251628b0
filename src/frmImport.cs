/*
 * Lets the user load a spreadsheet into a grid, map each spreadsheet column to a target column
 * described by MetaDane, and write the rows into the table named by m_metaDane.NazwaTabeli.
 * btnOpen_Click picks a file, OdczytExcela reads it into a DataTable, and WczytajDoGrid fills
 * grdItems. Row 0 of the grid is a mapping row of combo boxes holding MetaDaneKolumn objects, and
 * every later row is data. btnImport_Click sends ElementBiblioteki to ImportLib and every other
 * table to ImportDanych; both validate the mapping with SprawdzWymaganeKolumny, then read the grid
 * cell by cell. Options set in btnOptions_Click live in m_mapOptions and are read only when an
 * import runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.DataImport;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Model.Items;
using magazyn.Logika.Model.Libraries;
using Logika=magazyn.Logika.DAO;
using Commons = magazyn.Commons.Utils;
using magazyn.Forms.Utils;

namespace magazyn
{
    /// <summary>
    /// Formularz importu danych z Exela
    /// </summary>
    public class frmImport : Form
    {
        MetaDane m_metaDane;                /// Okreśa czego dotyczy import ( odwołanie do tego co wyświetlane jest w GRDie i jakie dane są wczytywane do bazy
        List<MetaDaneKolumn> m_kolumny;     /// Lista tablic importu. Bierzemy je z metaDanych przy okazji
        /// <summary>
        /// Holds the last answer to the overwrite question for Kontrahent rows. It lives as long as
        /// the form, so once RememberChoice is set the question is not asked again, even in a later
        /// import.
        /// </summary>
        ComplexDialogResult m_cdrReplace = ComplexDialogResult.Empty;
        /// <summary>
        /// Set only after a file was read and shown in the grid. It is used only in the start and
        /// end log messages, so it is null if importing happens before any file is loaded.
        /// </summary>
        string m_fileName;

        public frmImport( MetaDane metaDane )
        {
            #region Inicjalizacja

            m_metaDane = metaDane;
            m_kolumny = metaDane.Kolumny;

            InitializeComponent();
            T.Translate(this);

            Text = T.R("Import") + " " + T.R(m_metaDane.Dopelniacz) + " " + T.R("z Microsoft Excel");
            btnOpen.Text = T.R("1. Wczytaj listę") + " " + T.R(m_metaDane.Dopelniacz) + " " + T.R("z pliku Microsoft Excel");
            btnImport.Text = T.R("3. Import") + " " + T.R(m_metaDane.Dopelniacz) + " - " + T.R("dodaje nowe lub aktualizuje gdy jest już w bazie");

            lblMessage.Text = T.R(m_metaDane.ExtraMessage);

            // btnOptions_Click repeats this table check, so the options cannot change for other
            // tables even if the button were shown.
            btnOptions.Visible = m_metaDane.NazwaTabeli == "Towar"; // na razie wystarcza ten warunek

            // Must run before any import: the dictionary indexer in IsOptionSet and GetOptionValue
            // throws KeyNotFoundException for a key that was never stored.
            InitOptions();
            #endregion

        }

        #region opcje

        /// <summary>
        /// These constants are both keys into m_mapOptions and the ids passed to
        /// frmOptions.AddOption. Only the two bool options can be changed by the user; the start
        /// row index always keeps its default.
        /// </summary>
        const int OptBoolImportToAllWarehouses = 0;
        const int OptBoolAktualizujTowarPoSamejNazwie = 1;
        const int OptIntStartRowIndex = 2;
        Dictionary<int, object> m_mapOptions = new Dictionary<int, object>();

        private void InitOptions()
        {
            m_mapOptions[OptBoolImportToAllWarehouses] = false;
            m_mapOptions[OptBoolAktualizujTowarPoSamejNazwie] = false;
            // Start at 1 so ImportLib skips grid row 0, the column-mapping row.
            m_mapOptions[OptIntStartRowIndex] = 1;
        }
        /// <summary>
        /// True only when the stored object is a boxed bool equal to true; an int option such as
        /// the start row index always reads as false here.
        /// </summary>
        private bool IsOptionSet(int opt)
        {
            object o = m_mapOptions[opt];
            return (o is bool && (bool) o);
        }
        private int GetOptionValue(int opt)
        {
            object o = m_mapOptions[opt];
            // Only a boxed int counts. Any other stored type goes to ThrowLMExceptionSoft, and if
            // that call returns, the caller gets -1.
            if (o is int)
                return (int) o;

            ExceptionHelper.ThrowLMExceptionSoft("No proper value for option index " + opt);
            return -1;
        }
        #endregion

        #region proste akcje formularza

        private void btnOpen_Click( object sender, EventArgs e )
        {
            OpenFileDialog dialog1 = new OpenFileDialog();
            dialog1.Filter = XLSToDataTableImporter.FileExtenstionsFilter;
            dialog1.Title = T.R("Wybierz plik");

            if ( dialog1.ShowDialog() == DialogResult.OK)
            {
                // FilterIndex is the 1-based position of the chosen filter, cast straight to
                // XLSImportTypes. The enum values must therefore follow the order of the entries
                // in FileExtenstionsFilter.
                XLSImportTypes type = (XLSImportTypes) dialog1.FilterIndex;
                OdczytExcela( dialog1.FileName, type );
            }
        }
        /// <summary>
        /// Po naciśnięciu przycisku 'importuj', formularz uruchamiajrozpoczęcie importu
        /// </summary>
        private void btnImport_Click( object sender, EventArgs e)
        {
            if (m_metaDane.NazwaTabeli == "ElementBiblioteki")
            {
                ImportLib();
                return;
            }
            ImportDanych();
        }
        /// <summary>
        /// Odczyt danych z pliku Excela
        /// </summary>
        /// <param name="fileName">Ścieżka do pliku</param>
        /// <param name="type">Typ pliku</param>
        private void OdczytExcela( string fileName, XLSImportTypes type)
        {
            // Any exception from reading or from filling the grid is shown to the user.
            // WczytajDoGrid clears the grid first, so a failure inside it can leave a partly built
            // grid while m_fileName keeps the previous file.
            try
            {
                XLSToDataTableImporter importer = new XLSToDataTableImporter(fileName, type);
                DataTable dane = importer.DoImport();

                // A null table leaves the grid and m_fileName as they were.
                if ( dane == null )
                    return;

                WczytajDoGrid( dane );

                this.m_fileName = fileName;

                // Switches off the designer's AllCells auto-sizing once the data is in.
                grdItems.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            }
            catch (Exception ex)
            {
                MsgBox.ShowError( ex, "Wystąpił błąd podczas odczytu danych: @1", ex.Message);
            }
        }
        /// <summary>
        /// Wczytuje dane z ExcelDataReadera (który generuje system) lub z naszej klasy do Grida
        /// </summary>
        /// <param name="dane"></param>
        private void WczytajDoGrid( DataTable dane )
        {
            // EditOnEnter opens a combo cell for editing as soon as it is entered, so one click on
            // the mapping row is enough to change a column's target.
            grdItems.EditMode = DataGridViewEditMode.EditOnEnter;
            grdItems.Columns.Clear();
            grdItems.Rows.Clear();

            // Special layout: the column titles are taken from row index 8, and rows 0 to 8 (nine
            // rows) are removed so that only data rows remain. For example, a 20-row table keeps
            // 11 rows. At most 8 rows falls back to the DataTable's own column names.
            if (Ustawienia.IsOBREREN && m_metaDane.NazwaTabeli == "ElementBiblioteki" && dane.Rows.Count > 8) // ten hack i tak nie zadziała z jednombiblioteka
            {
                int wierszNaglowka = 8;
                for (int i = 0; i < dane.Columns.Count; i++)
                {
                    // A null cell gives "" through the null operators, and DBNull also prints as
                    // "". Empty titles become "Kolumna" plus a 1-based position, so the third
                    // column becomes "Kolumna 3".
                    string nazwaKol = dane.Rows[wierszNaglowka][i]?.ToString() ?? "";
                    if (Commons.Utils.Str.IsEmpty(nazwaKol))
                        nazwaKol = T.R("Kolumna") + " " + (i + 1).ToString();
                    grdItems.Columns.Add(nazwaKol, T.R(nazwaKol));
                }
                for (int i = 0; i <= wierszNaglowka; i++)
                    dane.Rows.RemoveAt(0);
            }
            else
            {
                foreach (DataColumn kolumna in dane.Columns)
                    grdItems.Columns.Add(kolumna.ColumnName, T.R(kolumna.ColumnName));
            }
            
            // One shared row receives a combo cell per grid column and is added as grid row 0.
            // Every later step reads the mapping from there.
            DataGridViewRow row = new DataGridViewRow();

            foreach ( DataGridViewColumn column in grdItems.Columns )
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                DataGridViewComboBoxCell comboCell = new DataGridViewComboBoxCell();
                comboCell.ValueMember = "Value";
                comboCell.DisplayMember = "Text";
                comboCell.MaxDropDownItems = 20;
                // Stays 0 when nothing matches, so an unmatched column defaults to the first entry
                // of m_kolumny.
                int index = 0;

                //Bodaj 'o clever line' - Ustawiamy domywślną wartośc dla każdej komórki w wierszu ustawień
                foreach( MetaDaneKolumn metadaneNowe in m_kolumny )
                {
                    int newIndex = comboCell.Items.Add(metadaneNowe);
                    // Case-insensitive match against either the display Nazwa or the database
                    // Kolumna. Every match overwrites index, so if two entries match the same
                    // title, the later one in m_kolumny wins.
                    if (metadaneNowe.Nazwa.ToLower() == column.Name.ToLower() || metadaneNowe.Kolumna.ToLower() == column.Name.ToLower())
                    {
                        index = newIndex;
                    }
                }

                // The cell value is the MetaDaneKolumn object itself. SprawdzWymaganeKolumny,
                // ImportDanych and ImportLib read it back with "as MetaDaneKolumn".
                comboCell.Value = comboCell.Items[index];
                row.Cells.Add(comboCell);
            }

            grdItems.Rows.Add( row );
            row.Selected = true;

            // ItemArray follows DataTable column order, which matches the grid columns added above
            // in both branches.
            foreach ( DataRow wiersz in dane.Rows )
                grdItems.Rows.Add( wiersz.ItemArray );
        }


        #endregion

        /// <summary>
        /// Sprawdza czy wszystkie wymagane kolumny zostały podane
        /// </summary>
        /// <returns></returns>
        private bool SprawdzWymaganeKolumny()
        {
            // A RowCount below 2 means the grid holds only the mapping row, or nothing at all.
            if (grdItems.ColumnCount == 0 || grdItems.RowCount < 2)
            {
                MsgBox.ShowWarning("Brak danych do importu.");
                return false;
            }

            // Counts how many grid columns point at each metadata entry. Entries whose Kolumna is
            // empty are never counted, so any number of grid columns may share such an entry.
            foreach ( MetaDaneKolumn kolumna in m_kolumny )
            {
                int zliczonych = 0;

                for ( int col = 0; col < grdItems.Columns.Count; col++ )
                {
                    MetaDaneKolumn daneKolumny = grdItems[col, 0].Value as MetaDaneKolumn;

                    if (daneKolumny.Kolumna == kolumna.Kolumna && daneKolumny.Kolumna != "")
                        zliczonych++;
                }

                // A required entry with no grid column fails the check, and any entry chosen twice
                // or more fails too. For example, two grid columns both mapped to one field give
                // zliczonych 2 and a warning.
                if (zliczonych == 0 && kolumna.Wymagane)
                {
                    MsgBox.ShowWarning(@"Aby zaimportować dane wymagana jest @1. Wybierz kolumnę która zawiera dane dla @2", kolumna.ToString(), kolumna.ToString());
                    return false;
                }
                else if (zliczonych > 1)
                {
                    MsgBox.ShowWarning("Pole '@1' zostało wybrane @2 razy.\r\n Każda kolumna może być przypisana tylko do 1 pola.", kolumna.ToString(), zliczonych.ToString());
                    return false;
                }

            }

            return true;
        }

        private void ImportDanych()
        {
            // Runs before the required-column check so the Wymagane flags relaxed by PreImport
            // already apply to it. Those flags are changed on the shared MetaDaneKolumn objects
            // and are not restored afterwards.
            PreImport();
            // Starts true for every table except Towar. For Towar it turns true once a
            // StanPoczatkowy column has been met, and it stays true for the rest of the rows and
            // warehouses.
            bool wykryto_poczatkowa_kolumne = m_metaDane.NazwaTabeli != "Towar";
            if (!SprawdzWymaganeKolumny())
                return;

            // Chooses between the current warehouse only and every warehouse. The grid pass below
            // repeats once for each row the reader returns.
            string sqlSprawdz = db.R("Magazyn.Select1.sql").Replace("@IDMagazynu", Magazyny.AktualnyMagazyn.Id.ToString());
            if (IsOptionSet(OptBoolImportToAllWarehouses))
                sqlSprawdz = db.R("Magazyn.Select.sql");

            using (dbReader czytelnik = new dbReader(sqlSprawdz))
            {
                while (czytelnik.Read())
                {
                    // The counters are reset for each warehouse, so the summary message appears
                    // once per warehouse.
                    int ileDodano = 0;
                    int ileZaktualizowano = 0;

                    try
                    {
                        progressImportu.Maximum = grdItems.RowCount;
                        progressImportu.Value = progressImportu.Minimum;

                        // Row 0 is the mapping row, so data starts at 1.
                        for (int w = 1; w < grdItems.RowCount; w++)
                        {
                            // Four SQL texts grow in parallel for each row: the INSERT column
                            // list, its VALUES list, the UPDATE SET list, and a SELECT that looks
                            // for an existing record.
                            string sqlInsert = String.Format("INSERT INTO [{0}] (", m_metaDane.NazwaTabeli);
                            string sqlValues = "VALUES (";
                            string sqlUpdate = String.Format("UPDATE {0} SET ", m_metaDane.NazwaTabeli);
                            string sqlSelect = String.Format("SELECT {0} FROM {1}", m_metaDane.IDTabeli, m_metaDane.NazwaTabeli);

                            if (m_metaDane.CzyWstawicIDMagazynu)
                                sqlSelect += " WHERE IDmagazynu = " + czytelnik.Column("IDMagazynu");
                            else
                                sqlSelect += " WHERE 1=1";

                            decimal stanPoczatkowy = 0;

                            for (int k = 0; k < grdItems.Columns.Count; k++)
                            {
                                MetaDaneKolumn daneKolumny = grdItems[k, 0].Value as MetaDaneKolumn;

                                string IDKolumny = daneKolumny.Kolumna;
                                Type Typ = daneKolumny.Typ;
                                string subQuery = daneKolumny.SubQuery;

                                // Grid columns mapped to an entry with an empty Kolumna are left
                                // out of all four statements.
                                if (IDKolumny != "")
                                {
                                    sqlInsert += "[" + IDKolumny + "],";
//                                 dodawanie do query, wyszukiwania
                                    string value = grdItems[k, w].Value.ToString();

                                    string val = "";
                                    if (subQuery == "")
                                    {
                                        if (Typ == typeof (string))
                                            val = "'" + SqlUtils.SecureString(value) + "'";

                                        if (Typ == typeof (DateTime))
                                        {
                                            DateTime data;

                                            // A parsable date keeps the original cell text, not a
                                            // reformatted one. An unparsable date becomes the
                                            // literal ''.
                                            if (DateTime.TryParse(value, out data))
                                                val = "'" + SqlUtils.SecureString(value) + "'";
                                            else
                                                val = "''";
                                        }

                                        if (Typ == typeof (bool))
                                        {
                                            // The listed words (case-insensitive), "0" and an
                                            // empty cell give 0; anything else gives 1. For
                                            // example, "Tak" gives 1 and "FALSE" gives 0.
                                            val = (( value.ToLower() == "nie" ) ||
                                                   ( value.ToLower() == "fałsz" ) ||
                                                   ( value.ToLower() == "false" ) ||
                                                   ( value.ToLower() == "no" ) ||
                                                   ( value == "0" ) ||
                                                   ( string.IsNullOrEmpty(value) )) ? "0" : "1";
                                        }

                                        if (Typ == typeof (decimal))
                                        {
                                            decimal nowaCena = 0;
                                            // An empty cell counts as 0. TryParse uses the current
                                            // culture, and Fmt.ToSQLString writes the number into
                                            // the SQL text. Answering No returns from the whole
                                            // method: later warehouses, the summary, the grid
                                            // clearing and the end log are skipped, while rows
                                            // already written stay in the table.
                                            if (value == "")
                                                value = "0";

                                            if (Decimal.TryParse(value, out nowaCena))
                                                val = Fmt.ToSQLString(nowaCena);
                                            else
                                            {
                                                if (MsgBox.ShowQuestion("Niepoprawna wartość '@1' w kolumnie '@2'\r\n Czy kontynuować i wstawic wartosc 0?", value, IDKolumny)
                                                    == DialogResult.Yes)
                                                    val = "0";
                                                else
                                                    return;
                                            }
                                        }

                                        // The cell holds an image file path. The image is loaded,
                                        // re-encoded by LoadImage and written as a hex literal,
                                        // for example bytes 0A FF give 0x0AFF once BitConverter's
                                        // dashes are removed. An empty cell gives NULL.
                                        if (Typ == typeof (Image))
                                        {
                                            if (string.IsNullOrEmpty(value) )
                                                 val = "NULL";
                                            else
                                            {
                                                byte[] bImage = LoadImage(value);
                                                if (bImage == null )
                                                {
                                                    if ( MsgBox.ShowQuestion( "Nie można załadować pliku graficznego '@1'.\r\nCzy kontynuować mimo to?", value) != DialogResult.Yes )
                                                        return;
                                                    val = "NULL";
                                                }
                                                else
                                                {
                                                    val = "0x" + BitConverter.ToString( bImage ).Replace( "-", "" );
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {// mamy subQuery do wykonania - importujem zalezność.
                                        // The dependency query receives the cell text as @Value
                                        // and the warehouse id. A result of -1 is written as NULL;
                                        // any other result is written as the id.
                                        int subID = db.SqlInt( subQuery, 
                                            new SqlParameter( "@Value", value ),
                                            new SqlParameter( "@IDMagazynu", czytelnik.Column( "IDMagazynu" ) ) );
                                        if ( subID == -1 )
                                            val = "NULL";
                                        else
                                            val = subID.ToString();
                                    }

                                    sqlValues += val + ",";

                                    // Required columns form the match key: they go into the lookup
                                    // WHERE and never into UPDATE. Non-required columns are
                                    // updated. Both kinds go into the INSERT.
                                    if (!daneKolumny.Wymagane)
                                    {
                                        sqlUpdate += "[" + IDKolumny + "] = " + val + ",";
                                    }

                                    if (daneKolumny.Wymagane)
                                    {
                                        sqlSelect += " AND [" + IDKolumny + "] = " + val;
                                    }

                                    if (IDKolumny == "StanPoczatkowy")
                                    {
                                        wykryto_poczatkowa_kolumne = true;
                                        // A failed parse leaves stanPoczatkowy at 0, because
                                        // TryParse sets its out value to zero.
                                        decimal.TryParse(value, out stanPoczatkowy);
                                    }
                                }
                            }

                            // A result of -1 means no existing record matched the key columns.
                            int ID = db.SqlIntQ( sqlSelect );

                            // For an existing Towar record with a positive initial amount, the
                            // emissions summed for that item's element are compared with the new
                            // starting quantity. If they exceed it, Yes skips this row entirely
                            // (no progress update and no AfterQuery) and No aborts the whole
                            // import, as with the decimal prompt.
                            if (m_metaDane.NazwaTabeli == "Towar" && ID != -1 && wykryto_poczatkowa_kolumne)
                            {
                                Article towar = ArticlesDAO.Instance.GetArticle(ID);
                                if (towar !=null && towar.InitialAmount > 0)
                                {
                                    var idSkonr = db.SqlInt("ElementuRuchuMagazynowego.ElementBO.sql",
                                        new SqlParameter("@IDMagazynu", towar.WarehouseID),
                                        new SqlParameter("@ItemID", towar.ID));

                                    if (idSkonr != -1)
                                    {
                                        string message = "";
                                        var suma = new EmissionDAO().SumOfEmissionsForElement(idSkonr, new DateTime(1900,1,1), out message);
                                        if (suma > stanPoczatkowy)
                                        {
                                            if (MsgBox.ShowQuestion("Nie można zmniejszyć początkowej ilości dla towaru @1 ze względu na wydania na dokumentach: @2.\n\nCzy kontynuować importowanie pozostałych towarów?", towar.Name, message) == DialogResult.Yes )
                                                continue;
                                            else
                                                return;
                                        }
                                    }
                                }
                            }

                            bool podmienTowar = ( ID != -1);


                            // Only Kontrahent rows ask before overwriting. A No answer, whether
                            // just given or remembered, sends the matched row to INSERT, so a
                            // second record is created instead of the update.
                            if (podmienTowar && (m_metaDane.NazwaTabeli == "Kontrahent") && !m_cdrReplace.RememberChoice )
                            {
                                m_cdrReplace = MsgBox.ShowQuestionRC("Kontrahent @1 już istnieje. Czy chcesz go nadpisać?", ContractorDAO.Instance.GetAccountName( ID));
                            }
                            if ( podmienTowar && (m_cdrReplace.DialogResult == DialogResult.No) )
                            {
                                podmienTowar = false;
                            }
                            if ( podmienTowar )
                            {
                                // The SET list always ends with a comma, which is trimmed before
                                // the WHERE on the key column is added.
                                sqlUpdate = sqlUpdate.TrimEnd(new Char[] {','});
                                sqlUpdate += " WHERE " + m_metaDane.IDTabeli + " = " + ID.ToString(); ;

                                db.SqlObjectQ( sqlUpdate );
                                ileZaktualizowano++;
                            }
                            else
                            {
                                // The column list already ends with a comma here, so IDMagazynu
                                // closes it. Without a warehouse column, the trailing commas of
                                // both lists are trimmed instead.
                                if (m_metaDane.CzyWstawicIDMagazynu)
                                {
                                    sqlInsert += String.Format("[IDMagazynu])");
                                    sqlValues += czytelnik.Column("IDMagazynu") + ")";
                                }
                                else
                                {
                                    sqlInsert = sqlInsert.TrimEnd(new Char[] {','}) + ")";
                                    sqlValues = sqlValues.TrimEnd(new Char[] {','}) + ")";
                                }

                                // The appended SCOPE_IDENTITY select returns the new row's
                                // identity. A result of -1 counts as a failure and db.LastError is
                                // shown.
                                ID = db.SqlIntQ(sqlInsert + sqlValues + " SELECT CAST(SCOPE_IDENTITY() as int)");

                                if (ID == -1)
                                {
                                    if (MsgBox.ShowQuestion("Błąd podczas importu danych z wiersza nr @1: @2.\n\n Czy kontynuować import pozostałych wierszy?", w, db.LastError) != DialogResult.Yes)
                                        break;

                                    continue;
                                }
                                
                                ileDodano++;
                                
                                //Wykonanie akcji dodatkowych. uzupełnienia tablic.
                            }
                            string sqlAfter = m_metaDane.AfterQuery;
                            // Runs after both an update and an insert, but only when the row has a
                            // positive ID and the flag above is true. It receives the record id
                            // and the current user id.
                            if (sqlAfter != "" && ID > 0 && wykryto_poczatkowa_kolumne)
                            {
                                db.SqlNonQuery(sqlAfter, new SqlParameter("@ID", ID), new SqlParameter("@IDUzytkownika",Ustawienia.IdUzytkownika));
                            }

                            // w + 1 reaches Maximum (RowCount) on the last row.
                            progressImportu.Value = w + 1;

                            // Every 100 rows the message queue is pumped so the window can repaint
                            // and the progress bar can move.
                            if ( (w % 100) == 0 )
                                Application.DoEvents();
                        }
                        MsgBox.ShowInfo( 
                            "Import został pomyślnie zakończony \r\n Liczba nowych @1 dodanych do bazy: @2 \r\n Liczba zaktualizowanych @3: @4", 
                          T.R(m_metaDane.Dopelniacz), ileDodano.ToString(), T.R(m_metaDane.Dopelniacz), ileZaktualizowano.ToString());
                        progressImportu.Value = progressImportu.Minimum;
                    }
                    catch (Exception ex)
                    {
                        // An exception ends only the current warehouse's pass. The next warehouse
                        // row starts over from grid row 1.
                        MsgBox.ShowError(ex, "Wystąpił błąd podczas importu. Szczegóły błędu: @1", ex.Message);
                    }
                }
            }

            // Reached after every warehouse, even after errors. The early returns in the row loop
            // skip both this clearing and the end log.
            grdItems.Columns.Clear();
            grdItems.Rows.Clear();

            LogsDAO.Instance.AddCustomLog(Commons.Utils.Str.FormatMessage(T.R("Zakończenie importowania @1 z pliku @2."), m_metaDane.Dopelniacz, m_fileName));
        }

        private void PreImport()
        {
            // With update-by-name-only set, KodKreskowy and IDJednostkiMiary stop being required.
            // They leave the match key and the required check, and any mapped value goes into
            // UPDATE instead.
            if (IsOptionSet(OptBoolAktualizujTowarPoSamejNazwie)) 
            {
                foreach (var daneKolumny in m_kolumny)
                {
                    if (daneKolumny.Kolumna == "KodKreskowy") 
                    {
                        daneKolumny.Wymagane = false;
                    }
                    if (daneKolumny.Kolumna == "IDJednostkiMiary")
                    {
                        daneKolumny.Wymagane = false;
                    }
                }
            }
            LogsDAO.Instance.AddCustomLog(Commons.Utils.Str.FormatMessage(T.R("Rozpoczęcie importowania @1 z pliku @2."), m_metaDane.Dopelniacz, m_fileName));
        }

        /// <summary>
        /// Re-encodes any file Image.FromFile can read as JPEG bytes. Any failure is traced and
        /// gives null, and the caller then asks whether to go on.
        /// </summary>
        private Byte[] LoadImage( string path )
        {
            try
            {
                using ( MemoryStream ms = new MemoryStream() )
                using ( Image img = Image.FromFile( path ) )
                {
                    img.Save( ms, ImageFormat.Jpeg );
                    return ms.ToArray();
                }
            }
            catch (Exception ex)
            {
                Trace.TraceWarning( "Nie udało się załadować pliku " + path + " : " + ex.Message );
                return null;
            }
        }

        /// <summary>
        /// Adds items to the library given by m_metaDane.IDTabeliPowiazanej. Each row is matched to
        /// an existing item by name and/or barcode in the current warehouse only.
        /// </summary>
        private void ImportLib()
        {
            if (!SprawdzWymaganeKolumny())
                return;

            int ileDodano = 0;
            int ileZaktualizowano = 0;
            try
            {
                progressImportu.Maximum = grdItems.RowCount;
                progressImportu.Value = progressImportu.Minimum;

                int kolNazwa = -1, kolKod = -1, kolIlosc = -1;
                for ( int col = 0; col < grdItems.Columns.Count; col++ )
                {
                    MetaDaneKolumn daneKolumny = grdItems[col, 0].Value as MetaDaneKolumn;
                    if (daneKolumny.Kolumna== "NazwaTowaru")
                        kolNazwa = col;
                    if (daneKolumny.Kolumna == "KodKreskowy")
                        kolKod = col;
                    if (daneKolumny.Kolumna == "Ilosc")
                        kolIlosc = col;
                }
                // At least one identifying column must be mapped. The exception is caught below
                // and shown as an import error.
                if ( kolNazwa == -1 && kolKod == -1 )
                    throw new Exception( T.R("Brak kolumn identyfikujących towar. Proszę wybrać kolumnę 'Nazwa' lub/i 'Kod Kreskowy'.") );

                // Starts at the stored start row, which is always 1, so the mapping row is
                // skipped.
                for (int w = GetOptionValue( OptIntStartRowIndex ); w < grdItems.RowCount; w++)
                {
                    string nazwa = "";
                    string kod = "";
                    decimal ilosc;

                    LibraryElement libElement = new LibraryElement();
                    libElement.LibraryID = m_metaDane.IDTabeliPowiazanej;

                    if (kolNazwa != -1)
                        nazwa = grdItems[kolNazwa, w].Value.ToString();
                    if (kolKod != -1)
                        kod = grdItems[kolKod, w].Value.ToString();
                    if (kolIlosc != -1)
                    {
                        // A failed parse gives Amount 0. Without a mapped quantity column, Amount
                        // keeps whatever LibraryElement starts with.
                        Decimal.TryParse(grdItems[kolIlosc, w].Value.ToString(), out ilosc);
                        libElement.Amount = ilosc;
                    }

                    // An unmapped name or barcode is passed as an empty string. Here 0 means not
                    // found, unlike the -1 checked in ImportDanych.
                    libElement.ArticleID = db.SqlInt("Towar.ZnajdzPoKodzieINazwie.sql", new SqlParameter("@Kod", kod), new SqlParameter("@Nazwa", nazwa), new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));
                    
                    if (libElement.ArticleID == 0)
                    {
                        var res = System.Windows.Forms.MessageBox.Show(T.R("Brak towaru o nazwie") + " '" + nazwa + "' " +
                            T.R("i kodzie kreskowym:") + " '" + kod + "'\r\n" +
                            T.R("Naciśnij 'TAK' aby dodać do programu brakujący towar") + "'\r\n" +
                            T.R("Naciśnij 'NIE' aby pominąć import dla tego towaru") + "'\r\n" +
                            T.R("Naciśnij 'Anuluj' aby przerwać import z Excela"), T.R("Brak towaru"),
                            System.Windows.Forms.MessageBoxButtons.YesNoCancel);
                        // Cancel stops the loop, but the summary with the counts so far is still
                        // shown. Yes opens the item editor prefilled with the name and barcode and
                        // takes its m_IDTowaru; if that is still 0, the row is skipped like No.
                        if (res == System.Windows.Forms.DialogResult.Cancel)
                            break;
                        if (res == System.Windows.Forms.DialogResult.Yes)
                        {
                            frmEdycjaTowaru form = new frmEdycjaTowaru(nazwa, kod);
                            form.ShowDialog(this);
                            libElement.ArticleID = form.m_IDTowaru;
                        }
                    }

                    if (libElement.ArticleID != 0)
                    {
                        LibraryDAO.Instance.SaveLibraryElement(libElement);
                        ileDodano++;

                        // Progress moves only for saved rows, so skipped rows leave the bar
                        // behind.
                        progressImportu.Value = w + 1;

                        if ((w % 100) == 0)
                            System.Windows.Forms.Application.DoEvents();
                    }
                }
                MsgBox.ShowInfo(
                    "Import został pomyślnie zakończony \r\n Liczba nowych @1 dodanych do bazy: @2 \r\n Liczba zaktualizowanych @3: @4",
                  T.R(m_metaDane.Dopelniacz), ileDodano.ToString(), T.R(m_metaDane.Dopelniacz), ileZaktualizowano.ToString());
                progressImportu.Value = progressImportu.Minimum;

                // The grid is cleared only when the loop finishes without an exception; after an
                // error the mapping and data stay in place for another attempt.
                grdItems.Columns.Clear();
                grdItems.Rows.Clear();
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Wystąpił błąd podczas importu. Szczegóły błędu: @1", ex.Message);
            }
        }

        /// <summary>
        /// A fresh dialog is built on each click, and its two bool choices are copied back only
        /// when the dialog closes with OK.
        /// </summary>
        private void btnOptions_Click(object sender, EventArgs e)
        {
            if (m_metaDane.NazwaTabeli != "Towar") 
                return;

            frmOptions opt = new frmOptions(T.R("Opcje importu"));
            opt.AddOption(OptBoolAktualizujTowarPoSamejNazwie, T.R("Aktualizuj towar tylko po nazwie"));
            opt.AddOption(OptBoolImportToAllWarehouses, T.R("Importuj do wszystkich magazynów"));
            if ( opt.ShowDialog(this) == DialogResult.OK )
            {
                m_mapOptions[OptBoolAktualizujTowarPoSamejNazwie] = opt.IsOptionChecked(OptBoolAktualizujTowarPoSamejNazwie);
                m_mapOptions[OptBoolImportToAllWarehouses] = opt.IsOptionChecked(OptBoolImportToAllWarehouses);
            }
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Builds a four-row table layout: a fixed 60-pixel top panel with the open and options
        /// buttons, the grid taking the remaining height, a 36-pixel bottom panel with the import
        /// button and message label, and a 20-pixel progress bar. The constructor replaces the
        /// designer texts of the form and both main buttons.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImport));
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.grdItems = new System.Windows.Forms.DataGridView();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.tablePanel = new System.Windows.Forms.TableLayoutPanel();
            this.progressImportu = new System.Windows.Forms.ProgressBar();
            this.topPanel = new System.Windows.Forms.Panel();
            this.lblDesc2 = new System.Windows.Forms.Label();
            this.btnOpen = new System.Windows.Forms.Button();
            this.pnlDown = new System.Windows.Forms.Panel();
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnOptions = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.grdItems)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.tablePanel.SuspendLayout();
            this.topPanel.SuspendLayout();
            this.pnlDown.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // grdItems
            // 
            this.grdItems.AllowUserToAddRows = false;
            this.grdItems.AllowUserToDeleteRows = false;
            this.grdItems.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.grdItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdItems.Location = new System.Drawing.Point(3, 63);
            this.grdItems.Name = "grdItems";
            this.grdItems.RowHeadersVisible = false;
            this.grdItems.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdItems.Size = new System.Drawing.Size(736, 451);
            this.grdItems.TabIndex = 1;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.tablePanel);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(742, 573);
            this.pnlTop.TabIndex = 4;
            // 
            // tablePanel
            // 
            this.tablePanel.ColumnCount = 1;
            this.tablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tablePanel.Controls.Add(this.progressImportu, 0, 3);
            this.tablePanel.Controls.Add(this.topPanel, 0, 0);
            this.tablePanel.Controls.Add(this.grdItems, 0, 1);
            this.tablePanel.Controls.Add(this.pnlDown, 0, 2);
            this.tablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel.Location = new System.Drawing.Point(0, 0);
            this.tablePanel.Name = "tablePanel";
            this.tablePanel.RowCount = 4;
            this.tablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tablePanel.Size = new System.Drawing.Size(742, 573);
            this.tablePanel.TabIndex = 5;
            // 
            // progressImportu
            // 
            this.progressImportu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressImportu.Location = new System.Drawing.Point(3, 556);
            this.progressImportu.Name = "progressImportu";
            this.progressImportu.Size = new System.Drawing.Size(736, 14);
            this.progressImportu.TabIndex = 8;
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.btnOptions);
            this.topPanel.Controls.Add(this.lblDesc2);
            this.topPanel.Controls.Add(this.btnOpen);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topPanel.Location = new System.Drawing.Point(3, 3);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(736, 54);
            this.topPanel.TabIndex = 6;
            // 
            // lblDesc2
            // 
            this.lblDesc2.Location = new System.Drawing.Point(13, 40);
            this.lblDesc2.Name = "lblDesc2";
            this.lblDesc2.Size = new System.Drawing.Size(717, 26);
            this.lblDesc2.TabIndex = 15;
            this.lblDesc2.Text = "2. Dopasuj kolumny z Excela do pól programu SelvaRio. Dla każdej kolumny, którą chcesz zaimportować wybierz z listy poniżej pole:";
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(9, 9);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(289, 23);
            this.btnOpen.TabIndex = 14;
            this.btnOpen.Text = "1. Wczytaj listę Towarów z pliku Microsoft Excel";
            this.btnOpen.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // pnlDown
            // 
            this.pnlDown.Controls.Add(this.lblMessage);
            this.pnlDown.Controls.Add(this.btnImport);
            this.pnlDown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDown.Location = new System.Drawing.Point(3, 520);
            this.pnlDown.Name = "pnlDown";
            this.pnlDown.Size = new System.Drawing.Size(736, 30);
            this.pnlDown.TabIndex = 9;
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(355, 0);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(372, 36);
            this.lblMessage.TabIndex = 18;
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(9, 4);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(340, 23);
            this.btnImport.TabIndex = 17;
            this.btnImport.Text = "3. Import Towarów - dodaje nowe lub aktualizuje gdy jest już w bazie";
            this.btnImport.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnOptions
            // 
            this.btnOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOptions.Location = new System.Drawing.Point(619, 9);
            this.btnOptions.Name = "btnOptions";
            this.btnOptions.Size = new System.Drawing.Size(108, 23);
            this.btnOptions.TabIndex = 16;
            this.btnOptions.Text = "Opcje importu";
            this.btnOptions.UseVisualStyleBackColor = true;
            this.btnOptions.Click += new System.EventHandler(this.btnOptions_Click);
            // 
            // frmImport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(742, 573);
            this.Controls.Add(this.pnlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmImport";
            this.Text = "Import towarów z Microsoft Excel";
            ((System.ComponentModel.ISupportInitialize)(this.grdItems)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.tablePanel.ResumeLayout(false);
            this.topPanel.ResumeLayout(false);
            this.pnlDown.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.DataGridView grdItems;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.TableLayoutPanel tablePanel;
        private System.Windows.Forms.Panel topPanel;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.ProgressBar progressImportu;
        private System.Windows.Forms.Label lblDesc2;
        private System.Windows.Forms.Panel pnlDown;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Button btnOptions;

        #endregion
    }
}
