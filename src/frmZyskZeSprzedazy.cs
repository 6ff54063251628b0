/*
 * Shows a per-item sales profit report for the current warehouse, filtered by item group,
 * customer, date range and toolbar toggles for items, services and returns. The constructor fills
 * the group and customer selectors, and Load then turns on refreshing, hides order columns when
 * the orders module is off and runs the first query. Date selection, group and customer changes,
 * the three toggles and the RefreshView event all route to OdswiezWyniki. OdswiezWyniki rebinds
 * the grid from the current control state and updates the window title and Tag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Resources;

using magazyn.Commons.Events;
using magazyn.GridToolbar.UI;
using magazyn.Forms.Base;
using magazyn.Commons.Utils;
using magazyn.Forms.Articles;
using magazyn.Logika.Modules;

namespace magazyn
{
    public partial class frmZyskZeSprzedazy : SelvaRioReportForm
    {
        /// <summary>
        /// Stays false until Load. While it is false, OdswiezWyniki returns without querying, so
        /// selector events raised while the form is being built do not bind the grid.
        /// </summary>
        private Boolean m_zdarzenia;

        public frmZyskZeSprzedazy() : base()
		{
			InitializeComponent();
			T.Translate(this);

            //Utworzenie listy rozwijanej na grupy towarów
			db.BindComboAll(cmbGrupa, "GrupyTowarow.Combo.sql", "IDGrupyTowarow", "Nazwa", " " + T.R("Wszystkie grupy"),
                new SqlParameter("@IDMagazynu",SqlDbType.Int){Value = Magazyny.AktualnyMagazyn.Id});
            // Until a customer is picked, SelectedID stays int.MinValue, which OdswiezWyniki reads
            // as no customer filter.
            cmbKlient.BindFromFile("Kontrahent.LORMENEXOdbiorcy.sql", "IDKontrahenta", "Nazwa");
        }
        private void frmZyskZeSprzedazy_Load(object sender, EventArgs e)
        {
            PreparePrintoutButtons(mnuResults);
            // This must be set before the OdswiezWyniki call below, or the first load would skip
            // the query and leave the grid empty.
            m_zdarzenia = true;
            // The order columns are hidden before the first bind, so the initial result never
            // shows them.
            if(ModuleManager.IsOrdersActive() == false)
            {
                grdResults.HideColumn("Zamówiono");
                grdResults.HideColumn("Zrealizowano");
            }
            OdswiezWyniki();
            WidocznoscKontrolek.UstawDlaObiektu(this);
        }
        private void OdswiezWyniki(object sender, EventArgs e)
        {
            OdswiezWyniki();
        }
        private void mnuResults_BtnHistoryClicked(object sender, GridToolbarEventArgs e)
        {
            var frmArticlesHistory = new frmArticlesHistory(e.SelectedRowID);
            Program.g_FormaGlowna.OtworzFormeElementowMagazynowych(frmArticlesHistory);
        }
        private void frmZyskZeSprzedazy_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The toolbar is disposed explicitly when the form closes, and the IsDisposed check
            // keeps a second call from disposing it twice.
            if (mnuResults != null && !mnuResults.IsDisposed)
            { mnuResults.Dispose(); }
        }
        private void grdResults_Resize(object sender, EventArgs e)
        {
            // The grid is reloaded only once it has been bound; a resize during layout before the
            // first query does nothing. The reload keeps the current page and selection.
            if(grdResults.IsBinded)
            {
                grdResults.ReloadData(magazyn.DynamicGrid.UI.Controls.ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }
        void OdswiezWyniki()
        {
            if (m_zdarzenia)
            {
                // Each call re-reads every filter control and rebinds the grid with the report SQL
                // file keyed by IDTowaru. The three toggle states are passed as bit parameters.
                var sql = "Raporty.ZyskZeSprzedazy.sql";
				mnuResults.ShowHintTextBox("Nazwa", 100);//Wyszukiwarka tekstowa w panelu narzędziowym
				//Zmiana nazwy reportu
				Text = T.R("Zysk ze sprzedaży w okresie od") + " " + treDaty.DataOd.ToShortDateString() + " "
                    + T.R("do") + " " + treDaty.DataDo.ToShortDateString();
                grdResults.AddSummedColumn("Ilość sprzedana", T.R("Ilość sprzedana razem:"));
                grdResults.AddSummedColumn("Zysk ze sprzedaży", T.R("Zysk ze sprzedaży razem:"));
                //Podstawienie wyników na siatkę
                grdResults.BindFromFile(sql, "IDTowaru"
                    , new SqlParameter("@IDMagazynu", SqlDbType.Int) { Value = Magazyny.AktualnyMagazyn.Id }
                    , new SqlParameter("@IDKontrahenta", SqlDbType.Int) { Value = SqlUtils.NullableLORMENEX(cmbKlient.SelectedID) }
                    , new SqlParameter("@IDGrupyTowarow", SqlDbType.Int) { Value = cmbGrupa.SelectedValue }
                    , new SqlParameter("@DataMin", SqlDbType.DateTime) { Value = treDaty.DataOd }
                    , new SqlParameter("@DataMax", SqlDbType.DateTime) { Value = treDaty.DataDo }
                    , new SqlParameter("@IncludeServices", SqlDbType.Bit) { Value = btnShowServices.Checked }
                    , new SqlParameter("@IncludeKWZ", SqlDbType.Bit) { Value = btnIncludeKWZ.Checked }
                    , new SqlParameter("@IncludeItems", SqlDbType.Bit) { Value = btnShowItems.Checked });

                //Ustawienie tagu formatki na nazwę aktualnego magazynu, kontrahenta i grupy
                Tag = T.R("Magazyn:") + " " + Magazyny.AktualnyMagazyn.Nazwa;
                // int.MinValue marks no customer chosen. For example, with customer Y picked the
                // Tag becomes "Magazyn: X   Kontrahent:Y".
                if(cmbKlient.SelectedID != int.MinValue)
                {
                    Tag = Tag.ToString() + "   " + T.R("Kontrahent:") + cmbKlient.Text;
                }
                // The group is appended only when the selected value is not "0".
                if (cmbGrupa.SelectedValue.ToString() != "0")
                {
                    Tag = Tag.ToString() + "   " + T.R("Grupa:") + cmbGrupa.Text;
                }
            }
        }
        private void grdResults_SelvaRioExceptionEventHandler(object sender, SelvaRioExceptionEventArgs e)
        {
            OnSelvaRioException(sender, e);
        }

        private void frmZyskZeSprzedazy_RefreshView(object sender, EventArgs e)
        {
            OdswiezWyniki();
        }

        /// <summary>
        /// Returns translated label/value pairs describing the current filters, using the same
        /// warehouse, group, dates and customer that the query uses.
        /// </summary>
        protected override Dictionary<string, string> GenerateFieldsMap()
        {
            return new Dictionary<string, string>
            {
                {T.R("Magazyn"), Magazyny.AktualnyMagazyn.Nazwa},
                {T.R("Grupa"), cmbGrupa.Text},
                {T.R("Data od"), treDaty.DataOd.ToShortDateString()},
                {T.R("Data do"), treDaty.DataDo.ToShortDateString()},
                {T.R("Kontrahent"), cmbKlient.Text}
            };
        }

        private void btnShowServices_Click(object sender, EventArgs e)
        {
            OdswiezWyniki();
        }

        private void cmbKlient_SelectedItemChanged(object sender, EventArgs e)
        {
            OdswiezWyniki();
        }

        private void btnShowItems_Click(object sender, EventArgs e)
        {
            OdswiezWyniki();
        }

        /// <summary>
        /// This handler is hooked to CheckedChanged rather than Click, so it runs on any change of
        /// the returns toggle's checked state.
        /// </summary>
        private void btnShowKWZ_CheckedChanged(object sender, EventArgs e)
        {
            OdswiezWyniki();
        }
    }
}
