/*
 * Runs a filterable report of warehouse movement lines in a grid. The constructor fills the filter
 * combos and hint boxes from SQL files while `m_zdarzenia` is still false, so no grid load happens
 * yet. Load enables it and does the first bind. From then on, every filter control, the date tree,
 * the refresh button and the base `RefreshView` event lead to `OdswiezWyniki`, which re-binds the
 * grid from the current filter values and rebuilds `Tag` as a text summary of the active filters.
 * Changing the warehouse first reloads the group list for that warehouse.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.Commons;
using magazyn.Commons.Utils;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Base;
using magazyn.GridToolbar;
using magazyn.Logika;
using magazyn.Logika.Modules;
namespace magazyn
{
    public partial class frmSzczegolowyRaportPrzesuniec : SelvaRioReportForm
    {
        #region Prywatne Pola
        /// <summary>
        /// False until Load. `OdswiezWyniki` returns at once while it is false, and
        /// `RebindCmbGroup` is skipped, so filling the combos in the constructor does not query the
        /// grid.
        /// </summary>
        private bool m_zdarzenia;
        #endregion

        #region Konstruktor
        public frmSzczegolowyRaportPrzesuniec()
        {
            InitializeComponent();
            T.Translate(this);

            //wypełnienie listy dokumentów
            db.BindComboT(cmbDocumentTypes, "RodzajuRuchuMagazynowego.ComboRMNull.sql", "IDRodzajuRuchuMagazynowego", "Nazwa");
            ModuleManager.SetUpDocumentsComboBox(cmbDocumentTypes);
            // This also gives `SelectedItem` a value, which `OdswiezWyniki` casts to `ComboItem`
            // and reads without a null check. On an empty list, setting index 0 throws.
            cmbDocumentTypes.SelectedIndex = 0;
            //wypełnienie listy magazynów
            db.BindComboAll(cmbWarehouses, "Magazyn.Combo.sql", "IDMagazynu", "Nazwa", " " + T.R("Wszystkie magazyny"),
                            new SqlParameter("IDUzytkownika", Ustawienia.IdUzytkownika));
            //wypełnienie listy grup kosztów:
            db.BindComboAll(cmbGrupyKosztow, "GrupyKosztow.Combo.sql", "IDGrupyKosztow", "Nazwa", " " + T.R("Wszystkie koszty"),
                new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));
            //wypełnienie listy grup towarów
            db.BindComboAll(cmbGrupa, "GrupyTowarow.ComboNazwaMag.sql", "NazwaGrupy", "NazwaGrupy", " " + T.R("Wszystkie grupy"), db.Par("@MagID", 0));
            // Group name is both the value and the display text. The "all" entry is picked by its
            // space-prefixed translated text, and `OdswiezWyniki` compares against that same text.
            cmbGrupa.SelectedValue = " " + T.R("Wszystkie grupy");

            // `SelectedID` starts as `int.MinValue`, which `OdswiezWyniki` treats as "nothing
            // selected".
            lormenexItem.BindFromFile("Towar.LORMENEXComboNazwa.sql", "IDTowaru", "Nazwa");
            lormenexAccount.BindFromFile("Kontrahent.LORMENEXDocContractors.sql", "IDKontrahenta", "Nazwa");
        }
        #endregion

        #region Metody Obsługi Zdarzeń

        private void frmSzczegolowyRaportPrzesuniec_Load(object sender, EventArgs e)
        {
            PreparePrintoutButtons(mnuResults);
            // Set before the first refresh, otherwise `OdswiezWyniki` would return without
            // binding.
            m_zdarzenia = true;
            OdswiezWyniki();
        }

        private void frmSzczegolowyRaportPrzesuniec_KeyUp(object sender, KeyEventArgs e)
        {
            // `KeyPreview` is on, so Escape reaches the form even when a child control has focus.
            if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                Close();
            }
        }

        /// <summary>
        /// Shared by the date tree, the refresh button and the document type, group and cost group
        /// combos.
        /// </summary>
        private void SelectedIndexChanged(object sender, EventArgs e)
        {
            OdswiezWyniki();
        }

        private void cmbWarehouses_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Checked here too because the constructor's combo binding can raise this event before
            // Load.
            if (m_zdarzenia)
                RebindCmbGroup();
            OdswiezWyniki();
        }

        /// <summary>
        /// Reloads the groups for the selected warehouse and keeps the previous group if it still
        /// exists there. Otherwise `SelectedValue` comes back null and the "all groups" entry is
        /// chosen. The handler is detached meanwhile so the rebinding does not reload the grid; the
        /// caller refreshes once afterwards.
        /// </summary>
        private void RebindCmbGroup()
        {
            var oldValue = cmbGrupa.SelectedValue;

            cmbGrupa.SelectedIndexChanged -= SelectedIndexChanged;

            db.BindComboAll(cmbGrupa, "GrupyTowarow.ComboNazwaMag.sql", "NazwaGrupy", "NazwaGrupy", " " + T.R("Wszystkie grupy"), db.Par("@MagID", cmbWarehouses.SelectedValue));

            if (oldValue != null)
                cmbGrupa.SelectedValue = oldValue;
            if (cmbGrupa.SelectedValue == null)
                cmbGrupa.SelectedValue = " " + T.R("Wszystkie grupy");

            cmbGrupa.SelectedIndexChanged += SelectedIndexChanged;
        }

        private void frmSzczegolowyRaportPrzesuniec_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (mnuResults != null && !mnuResults.IsDisposed)
                mnuResults.Dispose();
        }

        private void grdResults_Resize(object sender, EventArgs e)
        {
            // Reloads only once bound, keeping the current page and selection.
            if (grdResults.IsBinded)
                grdResults.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
        }
        private void grdResults_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Row "ID" is a movement element id. Its parent document id is looked up, and the
            // document opens only when that lookup gives a non-negative number.
            var row = grdResults.GetFirstSelectedRow();

            if (row.ContainsKey("ID"))
            {
                var rowID = (int)row["ID"];
                var docID = db.SqlIntQ("SELECT IDRuchuMagazynowego FROM dbo.ElementRuchuMagazynowego WHERE IDElementuRuchuMagazynowego = @IDElementu",
                                       new SqlParameter("@IDElementu", rowID));
                if (docID >= 0)
                {
                    Program.g_FormaGlowna.OtworzDokument(docID);
                }
            }
        }


        private void OdswiezWyniki()
        {
            if (!m_zdarzenia)
                return;
            // Runs on every refresh, as do the column setup calls below.
            mnuResults.ShowHintTextBox("Nr dokumentu", 100);
            //wypełnienie wyników
            grdResults.AddSummedColumn("Ilość", T.R("Ilość razem:"));
            // teraz wypełnianie kolumn w zależności od uprawnień
            if (Ustawienia._WidocznoscCen())
                grdResults.AddSummedColumn("Wartość", T.R("Wartość razem:"));
            else
            {
                grdResults.HideColumn("Wartość");
                grdResults.HideColumn("Cena jednostkowa");
                grdResults.HideColumn("Cena zakupu");
            }
            // Foreign currency columns show only when currencies are enabled and prices are
            // visible.
            if (!Ustawienia.UseCurrenciesOnWT || !Ustawienia._WidocznoscCen())
            {
                grdResults.HideColumn("Cena w walucie obcej");
                grdResults.HideColumn("Wartość w walucie obcej");
                grdResults.HideColumn("Waluta obca");
            }
            // Purchase price is hidden separately, even when other prices are visible.
            if (!Ustawienia.WidocznoscCenZakupuWMagazynie)
                grdResults.HideColumn("Cena zakupu");

            grdResults.AddSummedColumn("Wydano", T.R("Wydano razem:"));

            // The item filter passes the hint box text, while the account filter passes its
            // `SelectedID`. The barcode is wrapped in percent signs, so an empty box sends "%%".
            grdResults.BindFromFile("Raporty.SzczegolowyRaportPrzesuniec.sql",
                                    "ID",
                                    new SqlParameter("@DataOd", treDaty.DataOd),
                                    new SqlParameter("@DataDo", treDaty.DataDo),
                                    new SqlParameter("@IDMagazynu", cmbWarehouses.SelectedValue),
                                    new SqlParameter("@IDRodzajuRuchuMagazynowego", (cmbDocumentTypes.SelectedItem as ComboItem).Value),
                                    new SqlParameter("@IDKontrahenta", SqlUtils.NullableLORMENEX(lormenexAccount.SelectedID)),
                                    new SqlParameter("@NazwaGrupy", cmbGrupa.SelectedValue),
                                    new SqlParameter("@Nazwa", SqlUtils.Nullable(lormenexItem.Text)),
                                    new SqlParameter("@KodKreskowy", "%" + txtIndex.Text + "%"),
                                    new SqlParameter("@IDGrupyKosztow", cmbGrupyKosztow.SelectedValue),
                                    new SqlParameter("@NegativeIssues", chkIssuesAsNegative.Checked)
                );

            // Each active filter appends three spaces, a label and its text. For example, account
            // X and barcode 12 give "   Kontrahent:X   Kod Kreskowy:12".
            Tag = "";
            if (cmbWarehouses.SelectedValue.ToString() != "0")
            {
                Tag += "   " + T.R("Magazyn:") + cmbWarehouses.Text;
            }
            if ((cmbDocumentTypes.SelectedItem as ComboItem).Value.ToString() != "0")
            {
                Tag += "   " + T.R("Typ dokumentu:") + cmbDocumentTypes.Text;
            }
            if (lormenexAccount.SelectedID != int.MinValue)
            {
                Tag += "   " + T.R("Kontrahent:") + lormenexAccount.Text;
            }
            // `SelectedValue` is dereferenced with `ToString`, so a group must be selected, as
            // `RebindCmbGroup` ensures.
            if (cmbGrupa.SelectedValue.ToString() != " " + T.R("Wszystkie grupy"))
            {
                Tag += "   " + T.R("Grupa:") + cmbGrupa.Text;
            }
            if (lormenexItem.SelectedID != int.MinValue)
            {
                Tag += "   " + T.R("Towar:") + lormenexItem.Text;
            }
            if (txtIndex.Text != "")
            {
                Tag += "   " + T.R("Kod Kreskowy:") + txtIndex.Text;
            }
            // Series number and expiry date columns show only when series are enabled.
            if (!Ustawienia.Serie)
                grdResults.HideColumn("Numer serii");
            if (!Ustawienia.Serie)
                grdResults.HideColumn("Data ważności");
        }

        private void grdResults_SelvaRioExceptionEventHandler(object sender, magazyn.Commons.Events.SelvaRioExceptionEventArgs e)
        {
            // Passes grid errors on to the base form's exception handling.
            OnSelvaRioException(sender, e);
        }

        private void frmSzczegolowyRaportPrzesuniec_RefreshView(object sender, EventArgs e)
        {
            OdswiezWyniki();
        }
        #endregion

        /// <summary>
        /// Metoda generuje słownik z wartościami pól.
        /// Klucz (string) warość (string) opisujące używane filtry dla raportu.
        /// </summary>
        protected override Dictionary<string, string> GenerateFieldsMap()
        {
            // Empty item or account text becomes the translated "all" label. Barcode, group,
            // document type and warehouse are taken as shown, so the barcode entry may be empty.
            var result = new Dictionary<string, string>
                    {
                         {T.R("Kod Kreskowy"), txtIndex.Text},
                         {T.R("Towar"), string.IsNullOrEmpty(lormenexItem.Text) ?  T.R("Wszystkie towary") : lormenexItem.Text},
                         {T.R("Grupa"), cmbGrupa.Text},
                         {T.R("Kontrahent"), string.IsNullOrEmpty(lormenexAccount.Text) ? T.R("Wszyscy kontrahenci") : lormenexAccount.Text},
                         {T.R("Typ dokumentu"), cmbDocumentTypes.Text},
                         {T.R("Magazyn"), cmbWarehouses.Text}
                    };

            return result;
        }


        private void lormenexItem_SelectedItemChanged(object sender, EventArgs e)
        {
            // A change of item or account refreshes the report at once.
            OdswiezWyniki();
        }

        private void lormenexAccount_SelectedItemChanged(object sender, EventArgs e)
        {
            OdswiezWyniki();
        }

        private void chkIssuesAsNegative_CheckedChanged(object sender, EventArgs e)
        {
            // The checkbox state is sent as `@NegativeIssues`, so toggling it needs a re-bind.
            OdswiezWyniki();
        }

    }
}
