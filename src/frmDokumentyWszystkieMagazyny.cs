/*
 * Lists documents of one movement type from all warehouses, filtered by contractor and date range,
 * in a grid bound to an SQL file; the logged-in user's ID is passed to the query. The constructor
 * fills the movement-type and contractor combos, but every refresh goes through OdswiezWyniki,
 * which does nothing until Load has prepared the printout buttons, set the grid's session key mode
 * and set m_zdarzenia. Changing the movement type saves grid settings under the old session key,
 * switches to the key for orders, invoices or other movements, loads settings from it, rebinds
 * contractors and refreshes. Opening a row splits its unique ID into a document ID and a document
 * type.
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
    /// Formatka wyświetlająca dokumenty ze wszystkich magazynów, do których użytkownik ma dostęp
    /// (bliźniak frmDokumentyAktywnyMagazyn z kolumną magazynu zamiast filtra aktywnego magazynu).
    /// </summary>
    public partial class frmDokumentyWszystkieMagazyny : SelvaRioReportForm
    {
        #region Wartosci prywatne

        /// <summary>
        /// Do Load odświeżenia nic nie robią; pierwsze zapytanie idzie, gdy pasek i tryb sesji są gotowe.
        /// </summary>
        private bool m_zdarzenia;

        //identyfikatory dla poszczególnych kolekcji filtrów (inne niż w raporcie aktywnego magazynu,
        //bo siatka ma tu dodatkową kolumnę magazynu).
        string m_sessionKeyBase = "grpWyniki_grdResults_ALL";
        /// <summary>
        /// The suffixed keys keep separate saved grid settings for invoice, order and other
        /// movement types; m_sessionKeyBase is used only while nothing is selected in the type
        /// combo.
        /// </summary>
        string m_sessionKeyInv = "grpWyniki_grdResults_ALL_INV";
        string m_sessionKeyOrd = "grpWyniki_grdResults_ALL_ORD";
        string m_sessionKeyMag = "grpWyniki_grdResults_ALL_MAG";

        #endregion Wartosci prywatne

        #region Konstruktor

        public frmDokumentyWszystkieMagazyny()
        {
            InitializeComponent();
            T.Translate(this);

            // Combo item values are movement type IDs, later cast to RRM and passed as
            // @IDRodzajuRuchuMagazynowego.
            db.BindComboT(
                cmbRodzajRuchu,
                "RodzajuRuchuMagazynowego.ComboAll.sql", "IDRodzajuRuchuMagazynowego", "Nazwa");

            ModuleManager.SetUpDocumentsComboBox(cmbRodzajRuchu);

            cmbRodzajRuchu.SelectedIndex = 0;

            // Called explicitly so the contractor list matches the initial type; its closing
            // refresh is skipped because m_zdarzenia is still false here.
            ZmienionoRodzajruchu();
        }
        #endregion Konstruktor

        #region Obsługa zdarzeń

        private void frmDokumentyWszystkieMagazyny_Load(object sender, EventArgs e)
        {
            PreparePrintoutButtons(mnuResults);

            // Set before the first bind in OdswiezWyniki, which Load triggers just below.
            grdResults.Session.KeyMode = DalnoZa.Utils.SessionKeyModes.Predefined;

            // Must come before OdswiezWyniki, otherwise the first query would not be issued.
            m_zdarzenia = true;
            OdswiezWyniki();
        }

        private void cmbRodzajRuchu_SelectedIndexChanged(object sender, EventArgs e)
        {
            string sKey = m_sessionKeyBase;

            if (cmbRodzajRuchu.SelectedItem != null)
            {
                RRM rrm = (RRM)((ComboItem)cmbRodzajRuchu.SelectedItem).Value;
                if (DocHlpr.IsOrderType(rrm))
                {
                    sKey = m_sessionKeyOrd;
                }
                else if (DocHlpr.IsInvoiceType(rrm))
                {
                    sKey = m_sessionKeyInv;
                }
                else
                {
                    sKey = m_sessionKeyMag;
                }
            }

            // Ustawienia zapisujemy pod starym kluczem, a odczytujemy pod nowym.
            if (grdResults.IsBinded)
            {
                // Skipped until the grid has been bound at least once.
                grdResults.SaveSettings();
            }

            grdResults.Session.Key = sKey;

            if (grdResults.IsBinded)
            {
                grdResults.LoadSettings();
            }

            // Rebinds contractors for the new type, clears the contractor filter and refreshes the
            // results.
            ZmienionoRodzajruchu();
        }

        /// <summary>
        /// Wiąże listę kontrahentów z wybranym rodzajem ruchu i czyści filtr kontrahenta.
        /// </summary>
        private void ZmienionoRodzajruchu()
        {
            if (cmbRodzajRuchu.SelectedItem != null)
            {
                SqlParameter[] sqlParams = new SqlParameter[] { new SqlParameter("@IDRodzajuRuchuMagazynowego", ((ComboItem)cmbRodzajRuchu.SelectedItem).Value) };

                cmbKlient.BindFromFile(
                    "Kontrahent.LORMENEXTypRuchu.sql", "IDKontrahenta",
                    "Nazwa",
                    sqlParams);
                // int.MinValue means no contractor chosen; OdswiezWyniki tests for it when
                // building Tag.
                cmbKlient.SelectedID = int.MinValue;
            }
            OdswiezWyniki();
        }

        private void treDaty_WybranoDaty(object sender, EventArgs e)
        {
            OdswiezWyniki();
        }

        private void cmbKlient_SelectedItemChanged(object sender, EventArgs e)
        {
            OdswiezWyniki();
        }

        private void mnuresults_BtnOpenClicked(object sender, GridToolbar.UI.GridToolbarEventArgs e)
        {
            long id = e.SelectedRowIDLong;

            // int.MinValue is treated as no selected row; otherwise the unique ID is decoded by
            // DocHlpr into document ID and type.
            if (id != int.MinValue)
            {
                Program.g_FormaGlowna.OtworzDokument(DocHlpr.GetDocumentIDFromUniqueID(id),
                            DocHlpr.GetDocumentTypeFromUniqueID(id));
            }
        }

        private void frmDokumentyWszystkieMagazyny_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (mnuResults != null && !mnuResults.IsDisposed)
            {
                // The results toolbar is disposed explicitly when the form closes, unless it is
                // already disposed.
                mnuResults.Dispose();
            }
        }

        private void grdResults_Resize(object sender, EventArgs e)
        {
            if (grdResults.IsBinded)
            {
                // Reloads only after the first bind, keeping the current page and the selection.
                grdResults.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }

        private void grdResults_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            System.Collections.Generic.Dictionary<string, object> row = grdResults.GetFirstSelectedRow();

            // Opens a document only when the selected row has an ID column, decoded the same way
            // as the toolbar's open button.
            if (row.ContainsKey("ID"))
            {
                long id = Commons.Utils.SafeConverter.ToLong(row["ID"]);

                Program.g_FormaGlowna.OtworzDokument(
                    DocHlpr.GetDocumentIDFromUniqueID(id),
                    DocHlpr.GetDocumentTypeFromUniqueID(id));
            }
        }

        private void grdResults_SelvaRioExceptionEventHandler(object sender, Commons.Events.SelvaRioExceptionEventArgs e)
        {
            // Grid exceptions go to the base form's handler.
            OnSelvaRioException(sender, e);
        }

        private void frmDokumentyWszystkieMagazyny_RefreshView(object sender, EventArgs e)
        {
            OdswiezWyniki();
        }

        #endregion Obsługa zdarzeń

        #region Prywatne

        /// <summary>
        /// Odświeża zakres wyników: dokumenty wybranego rodzaju ze wszystkich magazynów dostępnych
        /// dla zalogowanego użytkownika.
        /// </summary>
        private void OdswiezWyniki()
        {
            if (m_zdarzenia)
            {
                // The query file follows the type: invoice types use the F file, order types the O
                // file, any other type the W file.
                RRM rrm = (RRM)((ComboItem)cmbRodzajRuchu.SelectedItem).Value;
                string query = "Raporty.DokumentyWszystkieMagazynyW.sql";
                if (DocHlpr.IsInvoiceType(rrm))
                {
                    query = "Raporty.DokumentyWszystkieMagazynyF.sql";
                }
                else if (DocHlpr.IsOrderType(rrm))
                {
                    query = "Raporty.DokumentyWszystkieMagazynyO.sql";
                }

                mnuResults.ShowHintTextBox("Nr Dokumentu", 100);

                // With prices visible the document value is summed under a translated label;
                // otherwise both the document value and gross value columns are hidden.
                if (Ustawienia._WidocznoscCen())
                {
                    grdResults.AddSummedColumn("Wartość dokumentu", T.R("Wartość razem:"));
                }
                else
                {
                    grdResults.HideColumn("Wartość Dokumentu");
                    grdResults.HideColumn("Wartość Brutto");
                }

                // Purchase value is shown and summed only for sales and internal issues with
                // prices visible; every other case removes its sum and hides it, so switching away
                // from such a type undoes the earlier setup.
                if ((rrm == RRM.Sprzedaz || rrm == RRM.RozchodWewnetrzny) && Ustawienia._WidocznoscCen())
                {
                    grdResults.AddSummedColumn("Wartość Zakupu", T.R("Wartość zakupu razem:"));
                    grdResults.ShowColumn("Wartość Zakupu");
                }
                else
                {
                    grdResults.RemoveSummedColumn("Wartość Zakupu");
                    grdResults.HideColumn("Wartość Zakupu");
                }

                // Gross value is hidden without VAT, even when prices are visible.
                if (!Ustawienia.UseVat)
                {
                    grdResults.HideColumn("Wartość Brutto");
                }

                if (!Ustawienia.GrupyKosztow)
                {
                    grdResults.HideColumn("Grupa kosztów");
                }

                // Sort column is set before binding so the new data comes sorted by date.
                grdResults.SortedColumn = "Data";
                // ID is the key column; its values are the unique IDs the open handlers decode.
                // Dates come from the date tree's range.
                grdResults.BindFromFile(query, "ID",
                    new SqlParameter("@IDUzytkownika", Ustawienia.IdUzytkownika),
                    new SqlParameter("@IDKontrahenta", Commons.Utils.SqlUtils.NullableLORMENEX(cmbKlient.SelectedID)),
                    new SqlParameter("@IDRodzajuRuchuMagazynowego", ((ComboItem)cmbRodzajRuchu.SelectedItem).Value),
                    new SqlParameter("@dataMin", treDaty.DataOd),
                    new SqlParameter("@dataMax", treDaty.DataDo));

                // Tag holds a text summary of the active filters; the contractor part is appended
                // only when one is chosen.
                Tag = T.R("Magazyn:") + T.R("Wszystkie magazyny") + "   " + T.R("Rodzaj dokumentów:") + cmbRodzajRuchu.Text;

                if (cmbKlient.SelectedID != int.MinValue)
                {
                    Tag = Tag + "   " + T.R("Kontrahent:") + cmbKlient.Text;
                }
            }
        }
        #endregion Prywatne

        /// <summary>
        /// Label and value pairs for printouts; unlike Tag, the contractor entry is always present,
        /// holding the combo text even when none is chosen.
        /// </summary>
        protected override System.Collections.Generic.Dictionary<string, string> GenerateFieldsMap()
        {
            return new System.Collections.Generic.Dictionary<string, string>()
            {
                {T.R("Rodzaj dokumentów"), cmbRodzajRuchu.Text},
                {T.R("Data od"), treDaty.DataOd.ToShortDateString()},
                {T.R("Data do"), treDaty.DataDo.ToShortDateString()},
                {T.R("Kontrahent"), cmbKlient.Text},
                {T.R("Magazyn"), T.R("Wszystkie magazyny")}
            };
        }
    }
}
