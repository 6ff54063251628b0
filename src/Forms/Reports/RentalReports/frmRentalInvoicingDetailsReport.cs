/*
 * Lists invoice lines for the current warehouse within a date range, optionally narrowed to one
 * article and one account. The constructor binds both lookup boxes and defaults the range to the
 * current month, and Load makes the first bind. Later filter changes, resizes and RefreshView all
 * rerun ReloadData once the grid is bound. The toolbar open button and a double-click both go
 * through OpenInvoice, which reads the hidden IDFaktury column of the selected row.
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

namespace magazyn.Forms.Reports.RentalReports
{
    /// <summary>
    /// Szczegóły faktur wystawionych z wypożyczeń (kreator faktur z wypożyczeń): dla każdej
    /// pozycji faktury wypożyczenie, z którego pochodzi, okres rozliczenia, liczba jednostek
    /// rozliczeniowych, cena i wartość.
    /// </summary>
    public partial class frmRentalInvoicingDetailsReport : SelvaRioReportForm
    {
        public frmRentalInvoicingDetailsReport()
        {
            InitializeComponent();
            T.Translate(this);

            // Articles are limited to the current warehouse, while accounts receive the UI
            // language as a query parameter.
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

            // The report opens on the current month.
            dtpDateFrom.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            dtpDateTo.Value = DateTime.Today;

            mnuResults.ShowHintTextBox("Numer faktury", 100);
        }

        /// <summary>
        /// Printout buttons and control visibility are set up before the first ReloadData, and that
        /// first bind is what lets ctrl_ValueChanged start reloading.
        /// </summary>
        private void frmRentalInvoicingDetailsReport_Load(object sender, EventArgs e)
        {
            PreparePrintoutButtons(mnuResults);
            WidocznoscKontrolek.UstawDlaObiektu(this);
            ReloadData();
        }

        private void ReloadData()
        {
            // The invoice ID is kept in the row data for opening the invoice, but is not shown.
            grdResults.HideColumn("IDFaktury");

            // Without price visibility, the unit price and both value columns are hidden outright
            // rather than only left without totals.
            if (Ustawienia._WidocznoscCen())
            {
                grdResults.AddSummedColumn("Wartość netto", T.R("Wartość netto razem:"));
                grdResults.AddSummedColumn("Wartość brutto", T.R("Wartość brutto razem:"));
            }
            else
            {
                grdResults.HideColumn("Cena netto");
                grdResults.HideColumn("Wartość netto");
                grdResults.HideColumn("Wartość brutto");
            }

            grdResults.SortedColumn = "Data faktury";
            // Both dates are passed without their time part. The end bound becomes the chosen day
            // plus one day minus 3 ms, which is 23:59:59.997, the last moment a SQL Server
            // datetime stores before midnight. This includes the whole end day, whereas a 1 ms
            // step would round up to the next midnight. ID is the row key column.
            grdResults.BindFromFile(
                "Raporty.RentalInvoicingDetailsReport.sql",
                "ID",
                new SqlParameter("@WarehouseID", Magazyny.AktualnyMagazyn.Id),
                new SqlParameter("@DateFrom", dtpDateFrom.Value.Date),
                new SqlParameter("@DateTo", dtpDateTo.Value.Date.AddDays(1).AddMilliseconds(-3)),
                new SqlParameter("@ItemID", SqlUtils.NullableLORMENEX(lormenexItem.SelectedID)),
                new SqlParameter("@AccountID", SqlUtils.NullableLORMENEX(lormenexAccount.SelectedID)));

            // Tag is rebuilt on every reload from the same warehouse and period that were passed
            // to the query.
            Tag = T.R("Magazyn:") + Magazyny.AktualnyMagazyn.Nazwa + "   " + T.R("Okres:") +
                dtpDateFrom.Value.ToShortDateString() + " - " + dtpDateTo.Value.ToShortDateString();
        }

        private void ctrl_ValueChanged(object sender, EventArgs e)
        {
            // Filter events fire while the form is built; reloading waits for the first bind.
            if (grdResults.IsBinded)
            {
                ReloadData();
            }
        }

        /// <summary>
        /// Takes the first selected row, of which the grid allows only one. With no selection, or
        /// no IDFaktury value, nothing opens; otherwise the ID is converted to an int and opened as
        /// an invoice document.
        /// </summary>
        private void OpenInvoice()
        {
            Dictionary<string, object> row = grdResults.GetFirstSelectedRow();

            if (row != null && row.ContainsKey("IDFaktury"))
            {
                Program.g_FormaGlowna.OtworzDokument(SafeConverter.ToInt(row["IDFaktury"]), RRM.Faktura);
            }
        }

        private void mnuResults_BtnOpenClicked(object sender, GridToolbarEventArgs e)
        {
            OpenInvoice();
        }

        private void grdResults_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            OpenInvoice();
        }

        /// <summary>
        /// Reloading after a resize keeps the current page and selection, and is skipped until the
        /// first bind.
        /// </summary>
        private void grdResults_Resize(object sender, EventArgs e)
        {
            if (grdResults.IsBinded)
                grdResults.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
        }

        private void grdResults_SelvaRioExceptionEventHandler(object sender, SelvaRioExceptionEventArgs e)
        {
            OnSelvaRioException(sender, e);
        }

        private void frmRentalInvoicingDetailsReport_RefreshView(object sender, EventArgs e)
        {
            ReloadData();
        }

        private void frmRentalInvoicingDetailsReport_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (mnuResults != null && !mnuResults.IsDisposed) mnuResults.Dispose();
        }

        /// <summary>
        /// An empty lookup text is printed as the translated label for all accounts or all
        /// articles.
        /// </summary>
        protected override Dictionary<string, string> GenerateFieldsMap()
        {
            return new Dictionary<string, string>
            {
                { T.R("Data od"), dtpDateFrom.Value.ToShortDateString() },
                { T.R("Data do"), dtpDateTo.Value.ToShortDateString() },
                { T.R("Kontrahent"), string.IsNullOrEmpty(lormenexAccount.Text) ? T.R("Wszyscy kontrahenci") : lormenexAccount.Text },
                { T.R("Towar"), string.IsNullOrEmpty(lormenexItem.Text) ? T.R("Wszystkie towary") : lormenexItem.Text },
                { T.R("Magazyn"), Magazyny.AktualnyMagazyn.Nazwa }
            };
        }
    }
}
