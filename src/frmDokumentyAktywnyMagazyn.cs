/*
 * Shows the documents of the current warehouse in a paged grid, filtered by movement type,
 * contractor and date range. The constructor binds the movement-type combo and selects its first
 * entry, but nothing reaches the grid until Load sets m_zdarzenia. Changing the movement type does
 * three things: it swaps the grid's settings key between the order, invoice and warehouse
 * categories, it rebinds the contractor list for that type, and it refreshes the grid.
 * OdswiezWyniki is the single refresh path. It picks the SQL file by category, adjusts the summed
 * and hidden columns from the settings, binds the grid and builds the Tag caption. Opening a row
 * splits its unique ID into a document ID and a document type.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Base;
using magazyn.Logika.Binding;
using magazyn.Logika.Helpers;
using magazyn.Logika.Modules;


namespace magazyn
{
    /// <summary>
    /// Formatka wyświetlająca dokumenty w aktywnym magazynie
    /// </summary>
    public partial class frmDokumentyAktywnyMagazyn : SelvaRioReportForm
    {
        #region Wartosci prywatne

        /// <summary>
        /// Gate for OdswiezWyniki. It stays false during construction, so the constructor's calls
        /// rebind contractors without querying the grid; Load sets it just before the first
        /// refresh.
        /// </summary>
        private bool m_zdarzenia;

        //identyfikatory dla poszczególnych kolekcji filtrów.

        /// <summary>
        /// Podstawowy identyfikator filtrów zakładających na bazie nazwy formy
        /// </summary>
        string m_sessionKeyBase = "grpWyniki_grdResults";
        /// <summary>
        /// Identyfikator filtrów faktur zakładających na bazie nazwy formy
        /// </summary>
        string m_sessionKeyInv = "grpWyniki_grdResults_INV";
        /// <summary>
        /// Identyfikator filtrów zamówień zakładających na bazie nazwy formy
        /// </summary>
        string m_sessionKeyOrd = "grpWyniki_grdResults_ORD";
        /// <summary>
        /// Identyfikator filtrów magazynowych zakładających na bazie nazwy formy
        /// </summary>
        string m_sessionKeyMag = "grpWyniki_grdResults_MAG";

        #endregion Wartosci prywatne

        #region Konstruktor

        /// <summary>
        /// Konstruktor
        /// </summary>
        public frmDokumentyAktywnyMagazyn()
        {
            InitializeComponent();
            // Runs after InitializeComponent so that every control exists to be translated.
            T.Translate(this);

            db.BindComboT(
                cmbRodzajRuchu,
                "RodzajuRuchuMagazynowego.ComboAll.sql", "IDRodzajuRuchuMagazynowego", "Nazwa");

            // Runs before SelectedIndex is set, so index 0 refers to whatever entry this call
            // leaves first.
            ModuleManager.SetUpDocumentsComboBox(cmbRodzajRuchu);

            // The SelectedIndexChanged handler is already wired by InitializeComponent, so this
            // can pick the session key. The grid is not bound yet, so no settings are saved or
            // loaded.
            cmbRodzajRuchu.SelectedIndex = 0;

            // Binds the contractor list even if the index change above raised no event.
            ZmienionoRodzajruchu();
        }
        #endregion Konstruktor

        #region Obsługa zdarzeń

        #region Zdarzenia standardowe
        private void frmDokumentyAktywnyMagazyn_Load(object sender, EventArgs e)
        {
            PreparePrintoutButtons(mnuResults);

            // The designer sets KeyMode to Strong; it switches to Predefined only here, at load.
            grdResults.Session.KeyMode = DalnoZa.Utils.SessionKeyModes.Predefined;

            m_zdarzenia = true;
            OdswiezWyniki();
        }
        #endregion Zdarzenia standardowe

        #region Zdarzenia kontrolek
        #region Kontrolki odpowiadające za filtry danych

        //ustawienie sessionkey kontrolki
        private void cmbRodzajRuchu_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Used when nothing is selected.
            string sKey = m_sessionKeyBase;

            if (cmbRodzajRuchu.SelectedItem != null)
            {
                //ustawienie właściwego identyfikatora

                if (DocHlpr.IsOrderType((RRM)((ComboItem)cmbRodzajRuchu.SelectedItem).Value))
                {
                    // Orders are tested before invoices, so a type matching both gets the ORD key.
                    sKey = m_sessionKeyOrd;
                }
                else
                {
                    if (DocHlpr.IsInvoiceType((RRM)((ComboItem)cmbRodzajRuchu.SelectedItem).Value))
                    {
                        sKey = m_sessionKeyInv;
                    }
                    else
                    {
                        sKey = m_sessionKeyMag;
                    }
                }
            }

            //zapiszemy ustawienia
            if (grdResults.IsBinded)
            {
                // Saves under the old key before the key changes. Doing it after would write one
                // category's layout over another's.
                grdResults.SaveSettings();
            }

            //ustawimy klucz sesji na kontrolce
            grdResults.Session.Key = sKey;

            //odczytamy ponownie jeżeli było jakiekolwiek powiązanie
            if (grdResults.IsBinded)
            {
                // Reloads the layout stored under the new category key.
                grdResults.LoadSettings();
            }

            ZmienionoRodzajruchu();
        }

        #endregion Kontrolki odpowiadające za filtry danych
        private void ZmienionoRodzajruchu()
        {
            if (cmbRodzajRuchu.SelectedItem != null)
            {
                // Restricts the contractor list to those relevant for the selected movement type.
                SqlParameter[] sqlParams = new SqlParameter[] { new SqlParameter("@IDRodzajuRuchuMagazynowego", ((ComboItem)cmbRodzajRuchu.SelectedItem).Value) };

                cmbKlient.BindFromFile(
                    "Kontrahent.LORMENEXTypRuchu.sql", "IDKontrahenta",
                    "Nazwa",
                    sqlParams);
                // Resets the contractor filter to the int.MinValue "none chosen" value, since a
                // previous pick may not fit the new type.
                cmbKlient.SelectedID = int.MinValue;

                OdswiezWyniki();
            }
            else
            {
                OdswiezWyniki();
            }
        }
        private void treDaty_WybranoDaty(object sender, EventArgs e)
        {
            OdswiezWyniki();
        }

        private void cmbKlient_SelectedIndexChanged(object sender, EventArgs e)
        {
            OdswiezWyniki();
        }

        private void mnuresults_BtnOpenClicked(object sender, GridToolbar.UI.GridToolbarEventArgs e)
        {
            //sprawdzimy czy wybran był jakiś wiersz do otwarcia.            
            long id = e.SelectedRowIDLong;

            // int.MinValue marks that no row was selected.
            if (id != int.MinValue)
            {
                //zdejmiemy z niego typ dokumentu.
                Program.g_FormaGlowna.OtworzDokument(DocHlpr.GetDocumentIDFromUniqueID(id),
                            DocHlpr.GetDocumentTypeFromUniqueID(id));
            }
        }

        private void frmDokumentyAktywnyMagazyn_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Disposes the toolbar only if it still exists and is not already disposed.
            if (mnuResults != null && !mnuResults.IsDisposed)
            {
                mnuResults.Dispose();
            }
        }
        private void grdResults_Resize(object sender, EventArgs e)
        {
            if (grdResults.IsBinded)
            {
                // Reloads while keeping the current page and selection.
                grdResults.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }
        private void grdResults_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            //pobieramy zaznaczony dokument z grida, otworzymy go w nowej karcie
            System.Collections.Generic.Dictionary<string, object> row = grdResults.GetFirstSelectedRow();

            // Opens a document only when the selected row carries an ID column. That value is the
            // unique ID bound as the grid key in OdswiezWyniki.
            if (row.ContainsKey("ID"))
            {
                long id = Commons.Utils.SafeConverter.ToLong(row["ID"]);

                //otworzymy dokument
                Program.g_FormaGlowna.OtworzDokument(
                    DocHlpr.GetDocumentIDFromUniqueID(id),
                    DocHlpr.GetDocumentTypeFromUniqueID(id));
            }
        }

        #endregion Zdarzenia kontrolek
        #endregion Obsługa zdarzeń

        #region Prywatne

        /// <summary>
        /// Opdświeża zakres wyników
        /// </summary>
        private void OdswiezWyniki()
        {            
            // All column and binding work is skipped until Load has run.
            if (m_zdarzenia)
            {
                // Relies on cmbRodzajRuchu having a selected ComboItem.
                RRM rrm = (RRM)((ComboItem)cmbRodzajRuchu.SelectedItem).Value;
                // The warehouse query (W) is the default. Invoice types switch it to F and order
                // types to O, and invoices are tested first.
                string query = "Raporty.DokumentyAktualnyMagazynW.sql";
                if (DocHlpr.IsInvoiceType(rrm))
                {
                    query = "Raporty.DokumentyAktualnyMagazynF.sql";
                }
                else
                {
                    if (DocHlpr.IsOrderType(rrm))
                    {
                        query = "Raporty.DokumentyAktualnyMagazynO.sql";
                    }
                }

                // Adds the document-number search box, with a width of 100, to the toolbar.
                mnuResults.ShowHintTextBox("Nr Dokumentu", 100);

                //dodanie logiki sumowania pól
                if (Ustawienia._WidocznoscCen())
                {
                    // Prices are visible, so the document value column gets a translated total.
                    grdResults.AddSummedColumn("Wartość dokumentu", T.R("Wartość razem:"));
                }
                else
                {
                    // Prices are hidden, so both value columns are hidden.
                    grdResults.HideColumn("Wartość Dokumentu");
                    grdResults.HideColumn("Wartość Brutto");
                }

                // Purchase value is shown and summed only for sales and internal issues, and only
                // when prices are visible.
                if ((rrm == RRM.Sprzedaz || rrm == RRM.RozchodWewnetrzny) && Ustawienia._WidocznoscCen())
                {
                    grdResults.AddSummedColumn("Wartość Zakupu", T.R("Wartość zakupu razem:"));
                    grdResults.ShowColumn("Wartość Zakupu");
                }
                else
                {
                    // Refreshes repeat, so a purchase total added for an earlier movement type has
                    // to be removed here.
                    grdResults.RemoveSummedColumn("Wartość Zakupu");
                    grdResults.HideColumn("Wartość Zakupu");
                }

                if (!Ustawienia.UseVat)
                {
                    // Without VAT the gross column is hidden even when prices are visible.
                    grdResults.HideColumn("Wartość Brutto");
                }

                if (!Ustawienia.GrupyKosztow)
                {
                    // The cost-group column appears only when cost groups are enabled.
                    grdResults.HideColumn("Grupa kosztów");
                }

                //bindowanie do grida
                grdResults.SortedColumn = "Data";                
                    // Sorting by Data is set before binding. "ID" is the key column that the open
                    // handlers later decode.
                    grdResults.BindFromFile(query, "ID",                  
                      new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id),
                      new SqlParameter("@IDKontrahenta", Commons.Utils.SqlUtils.NullableLORMENEX(cmbKlient.SelectedID)),
                      new SqlParameter("@IDRodzajuRuchuMagazynowego", ((ComboItem)cmbRodzajRuchu.SelectedItem).Value),
                      new SqlParameter("@dataMin", treDaty.DataOd),
                      new SqlParameter("@dataMax", treDaty.DataDo));

                // Builds a caption such as "Magazyn:X   Rodzaj dokumentów:Y", with three spaces
                // between parts and translated labels.
                Tag = T.R("Magazyn:") + Magazyny.AktualnyMagazyn.Nazwa + "   " + T.R("Rodzaj dokumentów:") + cmbRodzajRuchu.Text;

                if (cmbKlient.SelectedID != int.MinValue)
                {
                    // The contractor part is appended only when a contractor is chosen.
                    Tag = Tag + "   " + T.R("Kontrahent:") + cmbKlient.Text;
                }
            }
        }
        #endregion Prywatne
        
        private void grdResults_SelvaRioExceptionEventHandler(object sender, Commons.Events.SelvaRioExceptionEventArgs e)
        {
            // Forwards grid exceptions to the base form's handler.
            OnSelvaRioException(sender, e);
        }        

        private void frmDokumentyAktywnyMagazyn_RefreshView(object sender, EventArgs e)
        {
            // A refresh requested through the base form's RefreshView event reruns the same
            // refresh path.
            OdswiezWyniki();
        }

        /// <summary>
        /// Returns translated label/value pairs describing the current filters: movement type,
        /// short-format dates, contractor and warehouse name.
        /// </summary>
        protected override System.Collections.Generic.Dictionary<string, string> GenerateFieldsMap()
        {
            return new System.Collections.Generic.Dictionary<string, string>()
            {
                {T.R("Rodzaj dokumentów"), cmbRodzajRuchu.Text},
                {T.R("Data od"), treDaty.DataOd.ToShortDateString()},
                {T.R("Data do"), treDaty.DataDo.ToShortDateString()},
                {T.R("Kontrahent"), cmbKlient.Text},
                {T.R("Magazyn"), Magazyny.AktualnyMagazyn.Nazwa}
            };
        }

        private void cmbKlient_SelectedItemChanged(object sender, EventArgs e)
        {
            // Refreshes the results whenever the contractor selection changes.
            OdswiezWyniki();
        }
    }
}
