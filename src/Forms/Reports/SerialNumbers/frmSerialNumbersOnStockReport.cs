/*
 * Lists serial numbers on stock in the active warehouse on a chosen day, filtered by item group
 * and item, with the delivery each came from and its purchase price. The constructor loads the
 * filter lists and defaults. Load sets up printing and control visibility and binds the grid for
 * the first time. From then on, filter changes, the refresh event and resizes re-query through
 * ReloadData. The history button opens the item history for the selected row's item.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.Commons.Events;
using magazyn.Commons.Utils;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Articles;
using magazyn.Forms.Base;
using magazyn.GridToolbar.UI;
using magazyn.Logika.Helpers;

namespace magazyn.Forms.Reports.SerialNumbers
{
    /// <summary>
    /// Numery seryjne na stanie aktywnego magazynu na wybrany dzień: numer, towar, dostawa,
    /// z której pochodzi, i jej cena zakupu.
    /// </summary>
    public partial class frmSerialNumbersOnStockReport : SelvaRioReportForm
    {
        public frmSerialNumbersOnStockReport()
        {
            InitializeComponent();
            T.Translate(this);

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

            // -1 selects the empty entry: no group filter.
            cmbGroup.SelectedValue = -1;
            // Both defaults raise ctrl_ValueChanged, but no query runs until the grid is first
            // bound in Load.
            dtpDate.Value = DateTime.Today;

            mnuResults.ShowHintTextBox("Numer seryjny", 150);
        }

        /// <summary>
        /// Printing and visibility are prepared before the first bind.
        /// </summary>
        private void frmSerialNumbersOnStockReport_Load(object sender, EventArgs e)
        {
            PreparePrintoutButtons(mnuResults);
            WidocznoscKontrolek.UstawDlaObiektu(this);
            ReloadData();
        }

        private void ReloadData()
        {
            // The item ID is kept in the row data for the item history, but is not shown.
            grdResults.HideColumn("IDTowaru");

            // The location column appears only when warehouse locations are enabled, and the
            // purchase price only when its visibility setting allows it.
            if (!Ustawienia.WarehouseLocations)
            {
                grdResults.HideColumn("Lokalizacja");
            }

            if (!Ustawienia.WidocznoscCenZakupuWMagazynie)
            {
                grdResults.HideColumn("Cena Zakupu");
            }

            grdResults.SortedColumn = "Towar";
            // Rows are keyed by ID and sorted by item. The date is the chosen day's last moment: 5
            // March becomes 5 March 23:59:59.997, so serial numbers dated that day are included.
            grdResults.BindFromFile(
                "Raporty.SerialNumbersOnStock.sql",
                "ID",
                new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id),
                new SqlParameter("@Data", dtpDate.Value.Date.AddDays(1).AddMilliseconds(-3)),
                new SqlParameter("@IDGrupyTowarow", SqlUtils.Nullable(ComboHelper.GetSelectedValueInt(cmbGroup))),
                new SqlParameter("@IDTowaru", SqlUtils.NullableLORMENEX(lormenexItem.SelectedID)));

            // The caption is rebuilt on each reload to match the warehouse and date just queried.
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

        private void mnuResults_BtnHistoryClicked(object sender, GridToolbarEventArgs e)
        {
            Dictionary<string, object> row = grdResults.GetFirstSelectedRow();
            // With no selected row, or no item ID in it, the history button does nothing.
            if (row == null || !row.ContainsKey("IDTowaru"))
                return;

            // The history form is built for the row's item and handed to the main form to show.
            var frm = new frmArticlesHistory(SafeConverter.ToInt(row["IDTowaru"]));
            Program.g_FormaGlowna.OtworzFormeElementowMagazynowych(frm);
        }

        private void grdResults_Resize(object sender, EventArgs e)
        {
            // A resize reloads the grid but stays on the current page with the same selection.
            if (grdResults.IsBinded)
                grdResults.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
        }

        private void grdResults_SelvaRioExceptionEventHandler(object sender, SelvaRioExceptionEventArgs e)
        {
            OnSelvaRioException(sender, e);
        }

        private void frmSerialNumbersOnStockReport_RefreshView(object sender, EventArgs e)
        {
            ReloadData();
        }

        private void frmSerialNumbersOnStockReport_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The check keeps an already disposed toolbar from being disposed again.
            if (mnuResults != null && !mnuResults.IsDisposed) mnuResults.Dispose();
        }

        protected override Dictionary<string, string> GenerateFieldsMap()
        {
            // An empty item is printed as all items; this report has no counterparty filter, so
            // none is printed.
            return new Dictionary<string, string>
            {
                { T.R("Na dzień"), dtpDate.Value.ToShortDateString() },
                { T.R("Towar"), string.IsNullOrEmpty(lormenexItem.Text) ? T.R("Wszystkie towary") : lormenexItem.Text },
                { T.R("Grupa towarów"), cmbGroup.Text },
                { T.R("Magazyn"), Magazyny.AktualnyMagazyn.Nazwa }
            };
        }
    }
}
