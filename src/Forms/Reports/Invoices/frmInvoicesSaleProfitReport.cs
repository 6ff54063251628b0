/*
 * Shows sales profit per invoice for the current warehouse, filtered by the date tree, an optional
 * customer and the services toggle. Load, the date selection, customer changes, the services
 * button and RefreshView all lead to the parameterless OdswiezWyniki. It rebinds the grid from an
 * SQL file and rebuilds the window title and the Tag header. m_zdarzenia gates that method, so it
 * does nothing until Load has prepared the printout buttons.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.Forms.Base;
using magazyn.Properties;
using magazyn.Logika;
using magazyn.Commons;
using magazyn.HintTextBoxNS;
using magazyn.HintTextBoxNS.Model;
using magazyn.HintTextBoxNS.Model.DAO;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Commons.Events;
using magazyn.GridToolbar.UI;

namespace magazyn.Forms.Reports.Invoices
{
    public partial class frmInvoicesSaleProfitReport : SelvaRioReportForm
    {
        /// <summary>
        /// False until Load; while false, OdswiezWyniki does nothing, so handlers raised earlier
        /// (such as by binding the customer box in the constructor) run no query.
        /// </summary>
        private bool m_zdarzenia;

        #region Konstruktor i usuwanie

        public frmInvoicesSaleProfitReport()
        {
            InitializeComponent();

            T.Translate(this);

            // Fills the customer box from an SQL file, using IDKontrahenta as the id and Nazwa as
            // the shown text.
            cmbKlient.BindFromFile("Kontrahent.LORMENEXOdbiorcy.sql", "IDKontrahenta", "Nazwa");
        }

        #endregion // Konstruktor i usuwanie

        private void frmInvoicesSaleProfitReport_Load(object sender, EventArgs e)
        {
            PreparePrintoutButtons(mnuResults);

            // Must be set before the call below, or the first load would show an empty grid.
            m_zdarzenia = true;

            OdswiezWyniki();

            WidocznoscKontrolek.UstawDlaObiektu(this);
        }

        private void OdswiezWyniki(object sender, EventArgs e)
        {
            OdswiezWyniki();
        }

        private void frmInvoicesSaleProfitReport_FormClosed(object sender, FormClosedEventArgs e)
        {
            // dispose dynamic controls
            if (mnuResults != null && !mnuResults.IsDisposed)
                mnuResults.Dispose();
        }

        /// <summary>
        /// Only reloads once the grid has been bound, keeping the current page and selection.
        /// </summary>
        private void grdResults_Resize(object sender, EventArgs e)
        {
            // rebind data on grid resize
            if (grdResults.IsBinded)
                grdResults.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
        }

        #region Dodatkowe funkcje

        private void OdswiezWyniki()
        {
            if (m_zdarzenia)
            {
                this.Text = T.R("Zysk ze sprzedaży dla faktur w okresie od") + " " + treDaty.DataOd.ToShortDateString() + " " + T.R("do") + " " + treDaty.DataDo.ToShortDateString();

                // Passed to the query so profit is computed on net or gross prices to match the
                // warehouse mode.
                bool isWarehouseNetto = Ustawienia.PricesMode == PricesModes.Netto;

                mnuResults.ShowHintTextBox("Faktura", 100);

                grdResults.AddSummedColumn("Ilość sprzedana", T.R("Ilość sprzedana razem:"));
                grdResults.AddSummedColumn("Zysk ze sprzedaży", T.R("Zysk ze sprzedaży razem:"));

                // Rows are keyed by IDInvoice; every parameter reads the current control state, so
                // each refresh reflects all filters at once.
                grdResults.BindFromFile("Raporty.ZyskZeSprzedazyDlaFaktur.sql", "IDInvoice", new[]{
                    new SqlParameter("@IDMagazynu",          Magazyny.AktualnyMagazyn.Id),
                    new SqlParameter("@IDKontrahenta",       SqlUtils.NullableLORMENEX(cmbKlient.SelectedID)),
                    new SqlParameter("@DataMin",             treDaty.DataOd),
                    new SqlParameter("@DataMax",             treDaty.DataDo),
                    new SqlParameter("@IsWarehouseNetto",    isWarehouseNetto),
                    new SqlParameter("@IncludeServices",     btnIncludeServices.Checked),
                });

                // Header text for printouts: the warehouse name, plus the customer only when one
                // is chosen (SelectedID differs from int.MinValue, the empty value set in the
                // designer).
                this.Tag = T.R("Magazyn:") + " " + Magazyny.AktualnyMagazyn.Nazwa;

                if (cmbKlient.SelectedID != int.MinValue)
                {
                    this.Tag += "   " + T.R("Kontrahent:") + cmbKlient.Text;
                }
            }
        }

        private void grdResults_SelvaRioExceptionEventHandler(object sender, SelvaRioExceptionEventArgs e)
        {
            OnSelvaRioException(sender, e);
        }


        private void frmInvoicesSaleProfitReport_RefreshView(object sender, EventArgs e)
        {
            OdswiezWyniki();
        }

        /// <summary>
        /// Label-to-value pairs for the printout; labels are translated and the customer value is
        /// empty when none is chosen.
        /// </summary>
        protected override Dictionary<string, string> GenerateFieldsMap()
        {
            var map = new Dictionary<string, string>
            {
                {T.R("Magazyn"), Magazyny.AktualnyMagazyn.Nazwa},
                {T.R("Data od"), treDaty.DataOd.ToShortDateString()},
                {T.R("Data do"), treDaty.DataDo.ToShortDateString()},
                {T.R("Kontrahent"), cmbKlient.Text},
            };
            return map;
        }

        private void btnShowServices_Click(object sender, EventArgs e)
        {
            OdswiezWyniki();
        }

        #endregion

        private void cmbKlient_SelectedItemChanged(object sender, EventArgs e)
        {
            OdswiezWyniki();
        }

        private void btnIncludeServices_Click(object sender, EventArgs e)
        {
            OdswiezWyniki();
        }

        private void mnuResults_BtnOpenClicked(object sender, GridToolbarEventArgs e)
        {
            // Opens the invoice only for a positive row id; zero or negative ids are ignored.
            if (e.SelectedRowID > 0)
                Program.g_FormaGlowna.OtworzFakture(e.SelectedRowID);
        }
    }
}
