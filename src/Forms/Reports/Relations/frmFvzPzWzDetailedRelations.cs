/*
 * Fills a report grid from an SQL file, keyed by invoice line and filtered by a date range, an
 * item, an item group and the current warehouse. The constructor binds the item lookup and the
 * group combo to the current warehouse. Load sets up the print buttons and runs the first query.
 * Changes to the date tree, item or group, and the base form's refresh event, all rerun
 * ReloadData. GenerateFieldsMap supplies the labelled filter values printed with the report.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.Commons.Events;
using magazyn.Forms.Base;
using magazyn.Logika.Binding;
using magazyn.Commons.Utils;
using magazyn.Logika.Helpers;

namespace magazyn.Forms.Reports.Relations
{
    public partial class frmFvzPzWzDetailedRelations : SelvaRioReportForm
    {
        public frmFvzPzWzDetailedRelations()
        {
            InitializeComponent();

            T.Translate(this);

            lormenexItem.BindFromFile("Towar.LORMENEXArticlesNoArchive.sql",
                             "IDTowaru", "Nazwa",
                             new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));

            db.BindCombo(cmbGroup, "GrupyTowarow.ComboEmpty.sql", "IDGrupyTowarow", "Nazwa", new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));

            gridToolbar.ShowHintTextBox("Faktura zakupu", 150);
        }

        private void frmFvzPzWzDetailedRelations_Load(object sender, EventArgs e)
        {
            PreparePrintoutButtons(gridToolbar);
            ReloadData();
        }

        private void ReloadData()
        {
            // Set on every reload, replacing the designer's value of 10.
            dgElements.HiddenColumnsThreshold = 16;
            // The item ID goes through SqlUtils.NullableLORMENEX; the lookup's SelectedID starts
            // at int.MinValue in the designer when nothing is chosen.
            dgElements.BindFromFile("Raporty.FVZPZWZRelations.sql", "IDInvoiceLine",
                                    new SqlParameter("@DateFrom", treDates.DataOd),
                                    new SqlParameter("@DateTo", treDates.DataDo),
                                    new SqlParameter("@ItemID", SqlUtils.NullableLORMENEX(lormenexItem.SelectedID)),
                                    db.Par("@GroupID",ComboHelper.GetSelectedValueInt(cmbGroup)),
                                    new SqlParameter("@WarehouseID", Magazyny.AktualnyMagazyn.Id));
        }

        private void ctrl_ValueChanged(object sender, EventArgs e)
        {
            // Skips the query until the grid has been bound once, so date or item events raised
            // before Load do not start a reload.
            if (dgElements.IsBinded)
            {
                ReloadData();
            }
        }

        private void dgElements_SelvaRioExceptionEventHandler(object sender, SelvaRioExceptionEventArgs e)
        {
            // The base form handles the exception first; the form then closes only when the args'
            // Serverd flag is set.
            OnSelvaRioException(sender, e);

            if (e.Serverd)
                Close();
        }

        private void frmFvzPzWzDetailedRelations_RefreshView(object sender, EventArgs e)
        {
            ReloadData();
        }

        protected override Dictionary<String, String> GenerateFieldsMap()
        {
            // An empty item text is printed as the all-items label instead of a blank.
            return new Dictionary<String, String>
                {
                    {T.R("Magazyn"), Magazyny.AktualnyMagazyn.Nazwa},
                    {T.R("Data od"), treDates.DataOd.ToShortDateString()},
                    {T.R("Data do"), treDates.DataDo.ToShortDateString()},
                    {T.R("Towar"), String.IsNullOrEmpty(lormenexItem.Text) ? T.R("Wszystkie towary") : lormenexItem.Text}
                };
        }

        private void gridToolbar_BtnOpenClicked(object sender, GridToolbar.UI.GridToolbarEventArgs e)
        {
        }

        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReloadData();
        }
    }
}
