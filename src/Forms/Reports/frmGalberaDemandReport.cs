using System;
using System.Data.SqlClient;
using magazyn.Commons.Events;
using magazyn.Commons.Utils;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Base;
using magazyn.GridToolbar.UI;
using magazyn.Logika.Helpers;

namespace magazyn.Forms.Reports
{
    public partial class frmGalberaDemandReport : SelvaRioReportForm
    {
        public frmGalberaDemandReport()
        {
            InitializeComponent();

            T.Translate(this);

            // Add a combo items - manually
            cmbType.Items.Add(new ComboItem(T.R("Zamówienie do dostawcy"), (int)RRM.ZamowienieDoDostawcy));
            cmbType.Items.Add(new ComboItem(T.R("Zamówienie od odbiorcy"), (int)RRM.ZamowienieOdOdbiorcy));
            cmbType.Items.Add(new ComboItem(T.R("Oferta"), (int)RRM.Oferta));

            db.BindCombo(cmbStatus, "OrderStatus.ComboStatusNull.sql", "IDOrderStatus", "Name");

            // Runs before cmbType has a selection, so the pickers are first bound with the offer
            // type and rebound on later type and date changes.
            ReloadItemsAndAccounts();

            // Index 1 is the customer-order entry, matching the order in which the three items
            // were added above. Selecting it rebinds the pickers with that type.
            cmbType.SelectedIndex = 1;
            cmbStatus.SelectedValue = 0;

            gridToolbar.ShowHintTextBox("Nazwa towaru", 100);
        }

        private void ReloadItemsAndAccounts()
        {
            // Falls back to the offer type when nothing is selected; GetSqlParams uses the same
            // fallback so the pickers and the grid filter by the same type.
            int type = (int)RRM.Oferta;

            if (cmbType.SelectedItem != null)
                type = ((ComboItem)cmbType.SelectedItem).Value;

            lormenexItem.BindFromFile("Towar.LORMENEXItemsFromOrders.sql", "IDTowaru", "Nazwa",
                new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id),
                new SqlParameter("@Type", type),
                new SqlParameter("@DateFrom", treDates.DataOd),
                new SqlParameter("@DateTo", treDates.DataDo));

            lormenexAccount.BindFromFile("Kontrahent.LORMENEXAccountsFromOrders.sql", "IDKontrahenta", "Nazwa",
                new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id),
                new SqlParameter("@Type", type),
                new SqlParameter("@DateFrom", treDates.DataOd),
                new SqlParameter("@DateTo", treDates.DataDo));
        }

        private void frmGalberaDemandReport_Load(object sender, EventArgs e)
        {
            PreparePrintoutButtons(gridToolbar);

            ReloadData();
        }

        /// <summary>
        /// Runs on every filter change once the grid is bound, so the missing-library warning can
        /// reappear each time a filter changes.
        /// </summary>
        private void ReloadData()
        {
            dgElements.Session.KeyMode = DalnoZa.Utils.SessionKeyModes.Strong;

            // The warning is shown before the grid is rebound; its result is ignored, so products
            // without libraries never stop the report from loading.
            VerifyItemToLibraryRelation();

            dgElements.BindFromFile("Raporty.GalberaDemandReport.sql", "IDTowaru", GetSqlParams());
        }

        private bool VerifyItemToLibraryRelation()
        {
            var items = new System.Collections.Generic.List<string>();

            using (var reader = new dbReader("Raporty.GalberaDemandReportCheck.sql", GetSqlParams()))
                while (reader.Read())
                    items.Add(reader.Column("Nazwa towaru"));

            if (items.Count > 0)
            {
                MsgBox.ShowWarning("Uwaga: następujące towary z podanego zakresu nie posiadają odpowiadających bibliotek: @1", ListHelper.ToString(items));
                return false;
            }

            return true;
        }

        private SqlParameter[] GetSqlParams()
        {
            int type = (int)RRM.Oferta;
            if (cmbType.SelectedItem != null)
                type = ((ComboItem)cmbType.SelectedItem).Value;

            // The picker keeps int.MinValue when nothing is chosen; NullableLORMENEX passes it to the
            // query, so the product filter only applies when a product is picked.
            int itemId = lormenexItem.SelectedID;

            return new[]
            {
                new SqlParameter("@Status", cmbStatus.SelectedValue),
                new SqlParameter("@IDItem", SqlUtils.NullableLORMENEX(itemId)),
                new SqlParameter("@Type", type),
                new SqlParameter("@DateFrom", treDates.DataOd),
                new SqlParameter("@DateTo", treDates.DataDo),
                new SqlParameter("@IDAccount", SqlUtils.NullableLORMENEX(lormenexAccount.SelectedID)),
                new SqlParameter("@WarehouseID", Magazyny.AktualnyMagazyn.Id),
                new SqlParameter("@UseStock", chkUseStock.Checked)
            };
        }

        /// <summary>
        /// Filter controls raise change events while the constructor fills them, before the grid is
        /// bound; the IsBinded check keeps those early events from querying until Load binds the
        /// grid. A new document type changes which products and partners appear on the documents,
        /// so the pickers are rebound first.
        /// </summary>
        private void ctrl_ValueChanged(object sender, EventArgs e)
        {
            if (sender == cmbType)
                ReloadItemsAndAccounts();
            if (dgElements.IsBinded)
                ReloadData();
        }

        private void dgElements_SelvaRioExceptionEventHandler(object sender, SelvaRioExceptionEventArgs e)
        {
            OnSelvaRioException(sender, e);

            // After the error is reported, the form closes only when the error is marked as
            // serious.
            if (e.Serverd)
                Close();
        }

        private void frmGalberaDemandReport_RefreshView(object sender, EventArgs e)
        {
            ReloadData();
        }

        private void gridToolbar_BtnOpenClicked(object sender, GridToolbarEventArgs e)
        {
        }

        /// <summary>
        /// Header values for printouts; an empty picker text is shown as all partners or all
        /// products.
        /// </summary>
        protected override System.Collections.Generic.Dictionary<string, string> GenerateFieldsMap()
        {
            return new System.Collections.Generic.Dictionary<string, string>()
            {
                {T.R("Kontrahent"), string.IsNullOrEmpty(lormenexAccount.Text) ? T.R("Wszyscy kontrahenci") : lormenexAccount.Text},
                {T.R("Data od"), treDates.DataOd.ToShortDateString()},
                {T.R("Data do"), treDates.DataDo.ToShortDateString()},
                {T.R("Towar"), string.IsNullOrEmpty(lormenexItem.Text) ? T.R("Wszystkie towary") : lormenexItem.Text},
                {T.R("Magazyn"), Magazyny.AktualnyMagazyn.Nazwa},
                {T.R("Status"), cmbStatus.Text},
                {T.R("Typ dokumentu"), cmbType.Text}
            };
        }
        /// <summary>
        /// A new date range changes which products and partners appear on orders, so both pickers
        /// are rebound before the grid is reloaded.
        /// </summary>
        private void treDates_WybranoDaty(object sender, EventArgs e)
        {
            ReloadItemsAndAccounts();
            if (dgElements.IsBinded)
                ReloadData();
        }
    }
}
