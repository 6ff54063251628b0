/*
 * Lists rental line items of the active warehouse still out at counterparties on a chosen day,
 * filtered by item group, item and counterparty. The constructor fills the filter lists and their
 * defaults. Load runs the first query. After that, filter changes, the refresh event and resizes
 * re-query the grid. ReloadData alone builds the query parameters and the Tag caption, and
 * GenerateFieldsMap turns the same filters into printout fields. Open or a double-click opens the
 * rental behind the selected row.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.Commons.Events;
using magazyn.Commons.Utils;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Base;
using magazyn.GridToolbar.UI;
using magazyn.Logika.Helpers;

namespace magazyn.Forms.Reports.RentalReports
{
    /// <summary>
    /// Towary wypożyczone i jeszcze niezwrócone na wybrany dzień: pozycje wypożyczeń aktywnego
    /// magazynu z ilością wypożyczoną, zwróconą i pozostającą u kontrahenta.
    /// </summary>
    public partial class frmRentedItemsReport : SelvaRioReportForm
    {
        public frmRentedItemsReport()
        {
            InitializeComponent();
            T.Translate(this);

            // The group and item lists are limited to the active warehouse; the counterparty list
            // is not, and is loaded in the UI language.
            db.BindCombo(
                cmbGroup,
                "GrupyTowarow.ComboEmpty.sql",
                "IDGrupyTowarow",
                "Nazwa",
                new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));

            lormenexItem.BindFromFile(
                "Towar.LORMENEXArticlesNoArchive.sql",
                "IDTowaru",
                "Nazwa",
                new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));

            lormenexAccount.BindFromFile(
                "Kontrahent.Select.sql",
                "IDKontrahenta",
                "Nazwa",
                new SqlParameter("@Lang", T.Language));

            // -1 selects the empty entry: no group filter.
            cmbGroup.SelectedValue = -1;
            // Setting this and the group default raises ctrl_ValueChanged, which does nothing yet
            // because the grid is first bound in Load.
            dtpDate.Value = DateTime.Today;

            mnuResults.ShowHintTextBox("Towar", 100);
        }

        /// <summary>
        /// Printout buttons and control visibility are set before the first ReloadData; that first
        /// bind is what later lets filter changes reload.
        /// </summary>
        private void frmRentedItemsReport_Load(object sender, EventArgs e)
        {
            PreparePrintoutButtons(mnuResults);
            WidocznoscKontrolek.UstawDlaObiektu(this);
            ReloadData();
        }

        private void ReloadData()
        {
            // The rental document ID is kept in the row data for opening the rental, but is not shown.
            grdResults.HideColumn("IDRuchuMagazynowego");
            // The footer shows the total of the remaining-to-return column.
            grdResults.AddSummedColumn("Pozostało do zwrotu", T.R("Pozostało do zwrotu razem:"));

            if (!Ustawienia._WidocznoscCen())
            {
                grdResults.HideColumn("Cena");
                grdResults.HideColumn("Wartość");
            }

            grdResults.SortedColumn = "Data";
            // Rows are keyed by the rental line ID. The date becomes the last moment of the chosen
            // day, so anything dated that day counts: 5 March turns into 6 March 00:00 minus 3 ms,
            // which is 5 March 23:59:59.997.
            grdResults.BindFromFile(
                "Raporty.RentedItemsReport.sql",
                "IDElementuRuchuMagazynowego",
                new SqlParameter("@WarehouseID", Magazyny.AktualnyMagazyn.Id),
                new SqlParameter("@Date", dtpDate.Value.Date.AddDays(1).AddMilliseconds(-3)),
                new SqlParameter("@GroupID", SqlUtils.Nullable(ComboHelper.GetSelectedValueInt(cmbGroup))),
                new SqlParameter("@ItemID", SqlUtils.NullableLORMENEX(lormenexItem.SelectedID)),
                new SqlParameter("@AccountID", SqlUtils.NullableLORMENEX(lormenexAccount.SelectedID)));

            // The caption is rebuilt on each reload, so it always names the warehouse and date of
            // the query just run.
            Tag = T.R("Magazyn:") + Magazyny.AktualnyMagazyn.Nazwa + "   " + T.R("Na dzień:") + dtpDate.Value.ToShortDateString();
        }

        private void ctrl_ValueChanged(object sender, EventArgs e)
        {
            // Filter events fire while the form is built; reloading waits for the first bind.
            if (grdResults.IsBinded)
            {
                ReloadData();
            }
        }

        private void OpenRental()
        {
            Dictionary<string, object> row = grdResults.GetFirstSelectedRow();

            // Only the first selected row is used; with no selection, or no rental ID in the row,
            // nothing opens.
            if (row != null && row.ContainsKey("IDRuchuMagazynowego"))
            {
                Program.g_FormaGlowna.OtworzDokument(SafeConverter.ToInt(row["IDRuchuMagazynowego"]), RRM.Wypozyczenie);
            }
        }

        private void mnuResults_BtnOpenClicked(object sender, GridToolbarEventArgs e)
        {
            OpenRental();
        }

        private void grdResults_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            OpenRental();
        }

        private void grdResults_Resize(object sender, EventArgs e)
        {
            // A resize reloads the grid but keeps the current page and selection, without
            // rebuilding the query as ReloadData does.
            if (grdResults.IsBinded)
                grdResults.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
        }

        private void grdResults_SelvaRioExceptionEventHandler(object sender, SelvaRioExceptionEventArgs e)
        {
            OnSelvaRioException(sender, e);
        }

        private void frmRentedItemsReport_RefreshView(object sender, EventArgs e)
        {
            ReloadData();
        }

        private void frmRentedItemsReport_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The check keeps an already disposed toolbar from being disposed again.
            if (mnuResults != null && !mnuResults.IsDisposed) mnuResults.Dispose();
        }

        protected override Dictionary<string, string> GenerateFieldsMap()
        {
            // An empty counterparty or item is printed as all counterparties or all items; the
            // group is printed as the combo shows it.
            return new Dictionary<string, string>
            {
                { T.R("Na dzień"), dtpDate.Value.ToShortDateString() },
                { T.R("Kontrahent"), string.IsNullOrEmpty(lormenexAccount.Text) ? T.R("Wszyscy kontrahenci") : lormenexAccount.Text },
                { T.R("Towar"), string.IsNullOrEmpty(lormenexItem.Text) ? T.R("Wszystkie towary") : lormenexItem.Text },
                { T.R("Grupa towarów"), cmbGroup.Text },
                { T.R("Magazyn"), Magazyny.AktualnyMagazyn.Nazwa }
            };
        }
    }
}
