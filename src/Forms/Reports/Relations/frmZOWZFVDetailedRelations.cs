/*
 * Shows a report grid that is filled from the SQL file "Raporty.ZOWZFVDetailedRelations.sql",
 * filtered by the date tree, the item selector, the language and the current warehouse. The first
 * load happens on Load. Changes to the dates or the item reload the grid only once it reports
 * IsBinded, and RefreshView always reloads it. The Open button maps the selected order line to its
 * order and opens that document. GenerateFieldsMap describes the active filters as label–value
 * pairs.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using magazyn.Forms.Base;
using magazyn.Forms.Reports;
using magazyn.DalnoZa.Utils;
using System.Windows.Forms;
using magazyn.GridToolbar.UI;
using magazyn.Commons.Utils;

namespace magazyn.Forms.Reports.Relations
{
    public partial class frmZOWZFVDetailedRelations : SelvaRioReportForm
    {
        public frmZOWZFVDetailedRelations()
        {
            // Must run first, because the calls below use the controls it creates.
            this.InitializeComponent();

            T.Translate(this);

            //Hints
            lormenexItem.BindFromFile("Towar.LORMENEXArticlesNoArchive.sql", "IDTowaru", "Nazwa",
                new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));

            gridToolbar.ShowHintTextBox("Zamówienie", 150);
        }

        private void frmZOWZFVDetailedRelations_Load(object sender, EventArgs e)
        {
            this.PreparePrintoutButtons(this.gridToolbar);
            // ctrl_ValueChanged ignores filter changes until the grid reports IsBinded, so the
            // grid gets its first data here.
            ReloadData();
        }

        private void ReloadData()
        {
            // Replaces the designer's value of 10 on every reload.
            dgElements.HiddenColumnsThreshold = 12;

            // IDOrderLine is the key column; the Open handler treats the selected row ID as an
            // order line ID.
            dgElements.BindFromFile("Raporty.ZOWZFVDetailedRelations.sql", "IDOrderLine",
                new SqlParameter("@Lang", T.Language),
                new SqlParameter("@DateFrom", treDates.DataOd),
                new SqlParameter("@DateTo", treDates.DataDo),
                new SqlParameter("@ItemID", SqlUtils.NullableLORMENEX(lormenexItem.SelectedID)),
                new SqlParameter("@WarehouseID", Magazyny.AktualnyMagazyn.Id));
        }

        private void ctrl_ValueChanged(object sender, EventArgs e)
        {
            // Both the date tree's WybranoDaty event and the item selector's SelectedItemChanged
            // event arrive here.
            if (dgElements.IsBinded)
                ReloadData();
        }

        private void dgElements_SelvaRioExceptionEventHandler(object sender, Commons.Events.SelvaRioExceptionEventArgs e)
        {
            base.OnSelvaRioException(sender, e);

            // Closes the form after the base handling when the exception args report Serverd.
            if (e.Serverd)
                this.Close();
        }

        private void frmZOWZFVDetailedRelations_RefreshView(object sender, EventArgs e)
        {
            this.ReloadData();
        }

        protected override Dictionary<string, string> GenerateFieldsMap()
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();

            fields[T.R("Magazyn")] = Magazyny.AktualnyMagazyn.Nazwa;
            fields[T.R("Data od")] = treDates.DataOd.ToShortDateString();
            fields[T.R("Data do")] = treDates.DataDo.ToShortDateString();
            // An empty item box is shown as the translated all-items label.
            fields[T.R("Towar")] = String.IsNullOrEmpty(lormenexItem.Text) ? T.R("Wszystkie towary") : lormenexItem.Text;

            return fields;
        }

        /// <summary>
        /// Otwórz - otwiera ze wskazanym ZO
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridToolbar_BtnOpenClicked(object sender, GridToolbarEventArgs e)
        {
            int id = dgElements.GetSelectedRowID();
            // -1 means no row is selected.
            if (id == -1)
                return;

            //Zbierz ID zamówienia
            int orderID = db.SqlIntQ("SELECT IDOrder FROM OrderLines WHERE IDOrderLine = @ID",
                new SqlParameter("@ID", id));

            // A result of -1 is treated as no matching order, and nothing is opened.
            if (orderID != -1)
                Program.g_FormaGlowna.OtworzDokument(orderID, RRM.ZamowienieOdOdbiorcy);
        }
    }
}
