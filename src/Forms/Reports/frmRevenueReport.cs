/*
 * Shows per-account revenue in a paged grid for the date range from the date tree, the current
 * warehouse and the document type chosen in the combo box. Load fills the combo with five document
 * types and sets up the toolbar and grid. A change to the dates or the combo, a view refresh, or
 * Load itself calls ReloadData. ReloadData picks one of three SQL files by the kind of document
 * type and binds the grid with the matching parameters.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using magazyn.Commons.Events;
using magazyn.Commons.Utils;
using magazyn.Forms.Base;
using magazyn.Logika.Helpers;
using magazyn.Logika.Managers;

namespace magazyn.Forms.Reports
{
    public partial class frmRevenueReport : SelvaRioReportForm
    {
        public frmRevenueReport()
        {
            InitializeComponent();

            T.Translate(this);
        }

        private void frmRevenueReport_Load(object sender, EventArgs e)
        {
            PreparePrintoutButtons(this.gridToolbar);

            // Each item pairs the translated document type name with the enum value as an int,
            // which ReloadData casts back to RRM.
            cmbRevenueCalcMode.Items.Add(new ComboItem(T.R(DocumentTypeManager.Instance[RRM.ZamowienieDoDostawcy].Name), (int)RRM.ZamowienieDoDostawcy));
            cmbRevenueCalcMode.Items.Add(new ComboItem(T.R(DocumentTypeManager.Instance[RRM.ZamowienieOdOdbiorcy].Name), (int)RRM.ZamowienieOdOdbiorcy));
            cmbRevenueCalcMode.Items.Add(new ComboItem(T.R(DocumentTypeManager.Instance[RRM.Dostawa].Name), (int)RRM.Dostawa));
            cmbRevenueCalcMode.Items.Add(new ComboItem(T.R(DocumentTypeManager.Instance[RRM.Sprzedaz].Name), (int)RRM.Sprzedaz));
            cmbRevenueCalcMode.Items.Add(new ComboItem(T.R(DocumentTypeManager.Instance[RRM.Faktura].Name), (int)RRM.Faktura));

            // Going from no selection to index 0 raises SelectedIndexChanged, which is wired to
            // ctrl_ValueChanged, so the grid binds here as well as at the end of Load.
            cmbRevenueCalcMode.SelectedIndex = 0;

            gridToolbar.ShowHintTextBox("Kontrahent", 150);

            dgElements.AddSummedColumn("Obroty", T.R("Obroty łącznie:"));
            dgElements.HiddenColumnsThreshold = 6;

            this.ReloadData();
        }

        private void ReloadData()
        {
            // Returns without binding while nothing is selected, as when the date tree fires
            // before Load has filled the combo.
            if (cmbRevenueCalcMode.SelectedItem == null)
                return;

            var revenueType = (RRM)(cmbRevenueCalcMode.SelectedItem as ComboItem).Value;

            string sqlQuery = "";
            // Stays -1 when the type has no complement, e.g. orders, or a warehouse transfer other
            // than Dostawa or Sprzedaz.
            int complementDocType = -1;

            if (DocHlpr.IsInvoiceType(revenueType))
            {
                sqlQuery = @"Raporty.RevenueReportI.sql";
                // Invoices are paired with invoice corrections, deliveries with returns to
                // supplier, and sales with returns from customer.
                complementDocType = (int)RRM.KorektaFaktury;
            }
            else if (DocHlpr.IsOrderType(revenueType))
            {
                sqlQuery = @"Raporty.RevenueReportO.sql";   
            }
            else if (DocHlpr.IsWarehouseTransferType(revenueType))
            {
                sqlQuery = @"Raporty.RevenueReportW.sql";
                if (revenueType == RRM.Dostawa)
                    complementDocType = (int)RRM.ZwrotDoDostawcy;
                else if (revenueType == RRM.Sprzedaz)
                    complementDocType = (int)RRM.ZwrotOdOdbiorcy;
            }

            dgElements.BindFromFile(sqlQuery, "IDKontrahenta",
                new SqlParameter("@DateFrom", treDates.DataOd),
                new SqlParameter("@DateTo", treDates.DataDo),
                new SqlParameter("@WarehouseID", Magazyny.AktualnyMagazyn.Id),
                new SqlParameter("@PositiveDocType", revenueType),
                new SqlParameter("@NegativeDocType", complementDocType));
        }

        private void ctrl_ValueChanged(object sender, EventArgs e)
        {
            this.ReloadData();
        }

        private void dgElements_SelvaRioExceptionEventHandler(object sender, SelvaRioExceptionEventArgs e)
        {
            OnSelvaRioException(sender, e);
            // The exception is forwarded to the base form first; the form then closes only when
            // the Serverd flag is set.
            if (e.Serverd)
                this.Close();
        }

        private void frmRevenueReport_RefreshView(object sender, EventArgs e)
        {
            this.ReloadData();
        }

        /// <summary>
        /// Supplies the warehouse name and the date range as short dates, keyed by translated
        /// labels.
        /// </summary>
        protected override Dictionary<string, string> GenerateFieldsMap()
        {
            return new Dictionary<string, string>
            {
                { T.R("Magazyn"), Magazyny.AktualnyMagazyn.Nazwa },
                { T.R("Data od"), treDates.DataOd.ToShortDateString() },
                { T.R("Data do"), treDates.DataDo.ToShortDateString() }
            };
        }
    }
}
