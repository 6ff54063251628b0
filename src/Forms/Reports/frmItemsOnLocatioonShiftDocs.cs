/*
 * Lists the items on location-shift documents for the current warehouse, filtered by a date range,
 * a source location, a destination location and an item. The constructor binds the three lookup
 * boxes to SQL files scoped to the current warehouse. Load then prepares printing and fills the
 * grid. After that, every filter change, the end of a resize and RefreshView all rerun the same
 * query through ReloadData.
 */
using magazyn.Commons.Events;
using magazyn.Commons.Utils;
using magazyn.Forms.Base;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace magazyn.Forms.Reports
{
    public partial class frmItemsOnLocatioonShiftDocs : SelvaRioReportForm
    {
        public frmItemsOnLocatioonShiftDocs()
        {
            InitializeComponent();

            T.Translate(this);

            lormenexItem.BindFromFile(
                "Towar.LORMENEXArticlesNoArchive.sql",
                "IDTowaru", "Nazwa",
                new System.Data.SqlClient.SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));
            // Source and destination lookups share one query and offer only non-archived locations
            // of the current warehouse.
            lormenexSrcLocation.BindFromFile(
                "WarehouseLocations.Select.sql",
                "IDWarehouseLocation", "Kod lokalizacji",
                new System.Data.SqlClient.SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id),
                new System.Data.SqlClient.SqlParameter("@IsArchive", false));
            lormenexDstLocation.BindFromFile(
                "WarehouseLocations.Select.sql",
                "IDWarehouseLocation", "Kod lokalizacji",
                new System.Data.SqlClient.SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id),
                new System.Data.SqlClient.SqlParameter("@IsArchive", false));

            gridToolbar.ShowHintTextBox("Towar", 100);
        }

        void frmItemsOnLocatioonShiftDocs_Load(object sender, EventArgs e)
        {
            PreparePrintoutButtons(gridToolbar);
            // This runs after the constructor has bound the lookups, so the first query sees their
            // starting selections.
            ReloadData();
        }

        void ReloadData()
        {
            // Rows are keyed by IDZaleznosciPZWZ. Each lookup's SelectedID passes through
            // SqlUtils.NullableLORMENEX before becoming a parameter.
            dgElements.BindFromFile(
                "Raporty.ItemsOnLocatioonShiftDocs.sql",
                "IDZaleznosciPZWZ",
                db.Par("@WarehouseID", Magazyny.AktualnyMagazyn.Id),
                db.Par("@DateFrom", treDates.DataOd),
                db.Par("@DateTo", treDates.DataDo),
                db.Par("@SrcLocID", SqlUtils.NullableLORMENEX(lormenexSrcLocation.SelectedID)),
                db.Par("@DstLocID", SqlUtils.NullableLORMENEX(lormenexDstLocation.SelectedID)),
                db.Par("@ItemID", SqlUtils.NullableLORMENEX(lormenexItem.SelectedID)));
        }

        private void ctrl_ValueChanged(object sender, EventArgs e)
        {
            // Filter and resize events do nothing until the grid reports itself bound, so the
            // first query comes from Load.
            if (dgElements.IsBinded)
                ReloadData();
        }

        private void dgElements_SelvaRioExceptionEventHandler(object sender, SelvaRioExceptionEventArgs e)
        {
            OnSelvaRioException(sender, e);

            // The base handler reports the error first; the form closes only when e.Serverd is
            // set.
            if (e.Serverd)
                Close();
        }

        void frmItemsOnLocatioonShiftDocs_RefreshView(object sender, EventArgs e)
        {
            ReloadData();
        }

        void btnRefresh_Click(object sender, EventArgs e)
        {
            ReloadData();
        }

        protected override Dictionary<string, string> GenerateFieldsMap()
        {
            Dictionary<string, string> res = new Dictionary<string, string>();
            res.Add(T.R("Data od"), treDates.DataOd.ToShortDateString());
            res.Add(T.R("Data do"), treDates.DataDo.ToShortDateString());
            // When the item box is empty, the printout header shows the translated all-items label
            // instead.
            res.Add(T.R("Towar"), string.IsNullOrEmpty(lormenexItem.Text) ? T.R("Wszystkie towary") : lormenexItem.Text);
            return res;
        }
    }
}
