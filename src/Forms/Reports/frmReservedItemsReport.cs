/*
 * Lists reservation lines filtered by reservation status, item, contractor and a date range, and
 * opens the reservation behind a selected row. The constructor fills the status combo and binds
 * both lookup boxes, then Load prepares printing and runs the first query. Every filter control,
 * including both date radio buttons, routes to ctrl_ValueChanged, which requeries only once the
 * grid reports IsBinded. Double-click and the toolbar's Open button share one handler.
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
using magazyn.Logika;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Helpers;

namespace magazyn.Forms.Reports
{
    /// <summary>
    /// Raport zarezerwowanych towarów – pokazuje wszystkie rezerwacje z datami i pozwala otworzyć rezerwację.
    /// </summary>
    public partial class frmReservedItemsReport : SelvaRioReportForm
    {
        public frmReservedItemsReport()
        {
            InitializeComponent();
            T.Translate(this);

            // Status value -1 means no status filter; ReloadData turns it into DBNull for
            // @IsActive.
            cmbStatus.Items.Add(new ComboItem(T.R("Wszystkie"), -1));
            cmbStatus.Items.Add(new ComboItem(T.R("Aktywne"), 1));
            cmbStatus.Items.Add(new ComboItem(T.R("Nieaktywne"), 0));
            ComboHelper.SelectItemWithValue(cmbStatus, -1);

            // The item lookup is limited to the current warehouse through @IDMagazynu.
            lormenexItem.BindFromFile(
                "Towar.LORMENEXArticlesNoArchive.sql",
                "IDTowaru", "Nazwa",
                new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));

            lormenexAccount.BindFromFile(
                "Kontrahent.LORMENEXDocContractors.sql",
                "IDKontrahenta", "Nazwa");

            gridToolbar.ShowHintTextBox("Nazwa", 100);
        }

        private void frmReservedItemsReport_Load(object sender, EventArgs e)
        {
            PreparePrintoutButtons(gridToolbar);
            ReloadData();
        }

        private void ReloadData()
        {
            // Example: picking "Aktywne" sends 1 as @IsActive, while "Wszystkie" yields -1 and
            // sends DBNull.
            var status = ComboHelper.GetSelectedValueInt(cmbStatus);
            object activeParam = DBNull.Value;
            if (status != -1)
            {
                activeParam = status;
            }

            // IDReservation is hidden from view but stays in the row data that the Open handler
            // reads.
            dgElements.HideColumn("IDReservation");
            // Rows are keyed by IDReservationLine, and @FilterStartDate passes whether the
            // start-date radio button is checked.
            dgElements.BindFromFile("Raporty.ReservedItemsReport.sql",
                "IDReservationLine",
                new SqlParameter("@IsActive", activeParam),
                new SqlParameter("@ItemID", SqlUtils.NullableLORMENEX(lormenexItem.SelectedID)),
                new SqlParameter("@StartDate", treDates.DataOd),
                new SqlParameter("@EndDate", treDates.DataDo),
                new SqlParameter("@AccountID", SqlUtils.NullableLORMENEX(lormenexAccount.SelectedID)),
                new SqlParameter("@Lang", T.Language),
                new SqlParameter("@FilterStartDate", rbStartDate.Checked));
        }

        private void ctrl_ValueChanged(object sender, EventArgs e)
        {
            // Skips filter events raised before the first bind, such as those during constructor
            // setup.
            if (dgElements.IsBinded)
            {
                ReloadData();
            }
        }

        private void dgElements_SelvaRioExceptionEventHandler(object sender, SelvaRioExceptionEventArgs e)
        {
            OnSelvaRioException(sender, e);
            // The base handler reports the error first, and the form closes only when e.Serverd is
            // set.
            if (e.Serverd)
            {
                Close();
            }
        }

        private void frmReservedItemsReport_RefreshView(object sender, EventArgs e)
        {
            ReloadData();
        }

        private void gridToolbar_BtnOpenClicked(object sender, GridToolbarEventArgs e)
        {
            var selectedRow = dgElements.GetFirstSelectedRow();
            // With no selection, or with a row lacking IDReservation, nothing happens.
            if (selectedRow != null && selectedRow.ContainsKey("IDReservation"))
            {
                var reservationsDao = new ReservationsDAO();
                var reservationId = (int)selectedRow["IDReservation"];
                Program.g_FormaGlowna.OtworzDokument(reservationId, RRM.Rezerwacja);
            }
        }

        /// <summary>
        /// Builds the header values for printouts, and an empty lookup prints the matching "all"
        /// text instead.
        /// </summary>
        protected override Dictionary<string, string> GenerateFieldsMap()
        {
            return new Dictionary<string, string>
            {
                {T.R("Kontrahent"), string.IsNullOrEmpty(lormenexAccount.Text) ? T.R("Wszyscy kontrahenci") : lormenexAccount.Text},
                {T.R("Data od"), treDates.DataOd.ToShortDateString()},
                {T.R("Data do"), treDates.DataDo.ToShortDateString()},
                {T.R("Towar"), string.IsNullOrEmpty(lormenexItem.Text) ? T.R("Wszystkie towary") : lormenexItem.Text},
                {T.R("Magazyn"), Magazyny.AktualnyMagazyn.Nazwa}
            };
        }

        private void dgElements_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Reuses the toolbar's Open path so that double-click and the button behave the same.
            gridToolbar.PerformOpenClick();
        }
    }
}
