using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.Commons.Events;
using magazyn.Commons.Utils;
using magazyn.Forms.Base;
using magazyn.HintTextBoxNS.Model.DAO;
using magazyn.Logika;
using magazyn.Properties;

namespace magazyn.Forms.Reports.Items
{
    public partial class frmArticlesForTransport : SelvaRioReportForm
    {
        public frmArticlesForTransport()
        {
            InitializeComponent();
            T.Translate(this);

            // Wiązanie ComboBoxów i LORMENEX
            db.BindComboT(cmbType, "RodzajuRuchuMagazynowego.ComboWONull.sql", "IDRodzajuRuchuMagazynowego", "Nazwa");
            // The item hint list is filtered by the warehouse that is current when the form is
            // built. Picking another warehouse in cmbWarehouse does not rebind this list.
            lormenexItem.BindFromFile("Towar.LORMENEXArticlesNoArchive.sql", "IDTowaru", "Nazwa", new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));
            lormenexAccount.BindFromFile("Kontrahent.LORMENEXDocContractors.sql", "IDKontrahenta", "Nazwa");
            db.BindCombo(cmbTransportType, "RodzajTransportu.Combo.sql", "IDRodzajuTransportu", "Nazwa");
            db.BindComboAll(cmbWarehouse, "Magazyn.Combo.sql", "IDMagazynu", "Nazwa", " "+T.R("Wszystkie magazyny"), new SqlParameter("IDUzytkownika", Ustawienia.IdUzytkownika));

            // ReloadData reads cmbType.SelectedItem as a ComboItem, so the combo must hold a
            // selection before the first load. The grid is not bound yet, so this assignment
            // triggers no reload.
            cmbType.SelectedValue = 0;
            gridToolbar.ShowHintTextBox("Nazwa towaru", 100);
        }

        // Metoda wywoływana przy ładowaniu formatki
        private void frmArticlesForTransport_Load(object sender, EventArgs e)
        {
            // Przygotowanie przycisków do drukowania
            PreparePrintoutButtons(gridToolbar);
            // Ustawienie danych w DataGridView
            ReloadData();
        }

        // Metoda do ponownego załadowania danych w DataGridView
        private void ReloadData()
        {
            // This query is the grouped-by-contractor variant and matches the checkbox default of
            // checked.
            string queryPath = "Raporty.TransportForItems.sql";

            // Wybieranie odpowiedniego zapytania SQL w zależności od grupowania
            if (!chkGroupByAccount.Checked)
                queryPath = "Raporty.TransportForItemsWithoutAccount.sql";
            // The BELBEVIK setting replaces whichever query was picked above. The grouping checkbox
            // then picks between its two variants, giving four possible query files in all.
            if (Ustawienia.BELBEVIK)
            {
                queryPath = "Raporty.TransportForItemsBelbevik.sql";
                if (!chkGroupByAccount.Checked)
                    queryPath = "Raporty.TransportForItemsWithoutAccountBelbevik.sql";
            }

            // Wiązanie DataGridView z danymi z SQL
            dgElements.BindFromFile(queryPath, "IDTowaru",
                new SqlParameter("@ItemID", SqlUtils.NullableLORMENEX(lormenexItem.SelectedID)),       // ID towaru
                new SqlParameter("@DocTypeID", (cmbType.SelectedItem as ComboItem).Value),   // ID rodzaju dokumentu
                new SqlParameter("@DateFrom", treDates.DataOd),                               // Data od
                new SqlParameter("@DateTo", treDates.DataDo),                                 // Data do
                new SqlParameter("@TransportID", cmbTransportType.SelectedValue),            // ID rodzaju transportu
                new SqlParameter("@TransportNr", SqlUtils.Nullable(txtTransportNr.Text)),      // Numer transportu
                new SqlParameter("@AccountID", SqlUtils.NullableLORMENEX(lormenexAccount.SelectedID)), // ID kontrahenta
                new SqlParameter("@WarehouseID", cmbWarehouse.SelectedValue));                // ID magazynu
        }

        // Zdarzenie wywoływane przy każdej zmianie wartości kontrolek
        private void ctrl_ValueChanged(object sender, EventArgs e)
        {
            // The grid reports unbound until the first ReloadData in Load. Selection changes
            // raised while the combos are bound and defaulted in the constructor therefore run no
            // query before the form is shown. ResizeEnd is wired here too, so finishing a window
            // resize also reloads.
            if (dgElements.IsBinded)
            {
                ReloadData();
            }
        }

        // Zdarzenie wywoływane w przypadku wyjątku SelvaRio
        private void dgElements_SelvaRioExceptionEventHandler(object sender, SelvaRioExceptionEventArgs e)
        {
            OnSelvaRioException(sender, e);
            // When the exception event comes back with Serverd set, the report cannot go on, so
            // the window closes instead of showing a stale grid.
            if (e.Serverd)
            {
                Close();
            }
        }

        // Zdarzenie odświeżenia widoku
        private void frmArticlesForTransport_RefreshView(object sender, EventArgs e)
        {
            ReloadData();
        }

        // Zdarzenie kliknięcia przycisku Odśwież
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            ReloadData();
        }

        // Generowanie mapy pól do wykorzystania w raportach
        protected override Dictionary<string, string> GenerateFieldsMap()
        {
            // These are the header fields for print and export. An empty item or contractor box is
            // shown as "all" rather than as a blank value.
            return new Dictionary<string, string>
            {
                { T.R("Kontrahent"), string.IsNullOrEmpty(lormenexAccount.Text) ? T.R("Wszyscy kontrahenci") : lormenexAccount.Text },
                { T.R("Data od"), treDates.DataOd.ToShortDateString() },
                { T.R("Data do"), treDates.DataDo.ToShortDateString() },
                { T.R("Towar"), string.IsNullOrEmpty(lormenexItem.Text) ? T.R("Wszystkie towary") : lormenexItem.Text },
                { T.R("Magazyn"), cmbWarehouse.Text },
                { T.R("Rodzaj transportu"), cmbTransportType.Text },
                { T.R("Numer transportu"), txtTransportNr.Text},
                { T.R("Typ dokumentu"), cmbType.Text }
            };
        }
    }
}
