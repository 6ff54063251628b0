/*
 * Builds a report of warehouse stock that takes rentals into account as of a chosen date and time,
 * filtered by item group and unit of measure. The constructor fills both combos and sets the
 * default date and time, but no query runs until Load sets m_zdarzenia. OdswiezDate merges the
 * picker's date with the time typed in the text box into m_data. OdswiezWyniki sends m_data as
 * @DataMax and rebinds the grid; combo changes, valid date edits and RefreshView all lead to it.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.Commons.Events;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Articles;
using magazyn.Forms.Base;
using magazyn.Forms.Settings;
using magazyn.GridToolbar.UI;

namespace magazyn.Forms.Reports.RentalReports {
    public partial class frmOnStockRentalReport : SelvaRioReportForm {
        /// <summary>
        /// Stays false until Load, so the change events raised while the constructor binds the
        /// combos and sets the picker do not query the database.
        /// </summary>
        private bool m_zdarzenia = false;
        private DateTime m_data = DateTime.Now;

        public frmOnStockRentalReport() {
            InitializeComponent();
            T.Translate(this);
            // The group list is limited to the current warehouse. OdswiezWyniki treats a selected
            // value of "0" as no group filter.
            db.BindComboAll(cmbGrupa, "GrupyTowarow.Combo.sql", "IDGrupyTowarow", "Nazwa",
                " " + T.R("Wszystkie grupy"), new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));

            db.BindComboAll(cmbJednostka, "JednostkaMiary.Combo.sql", "IDJednostkiMiary", "Nazwa", " " + T.R("Wszystkie jednostki"));

            // Written in the current culture's long time format, which OdswiezDate parses back
            // using the same culture.
            txtGodzina.Text = DateTime.Now.ToLongTimeString();
            dtpData.Value = DateTime.Now;
        }

        private void frmOnStockRentalReport_Load(object sender, EventArgs e) {
            // Must be set before the first OdswiezWyniki call, or that call would do nothing.
            m_zdarzenia = true;
            OdswiezWyniki();
            PreparePrintoutButtons(mnuResults);
            WidocznoscKontrolek.UstawDlaObiektu(this);
        }

        private void cmbGrupa_SelectedIndexChanged(object sender, EventArgs e) {
            OdswiezWyniki();
        }

        private void cmbJednostka_SelectedIndexChanged(object sender, EventArgs e) {
            OdswiezWyniki();
        }

        private void dtpData_ValueChanged(object sender, EventArgs e) {
            OdswiezDate();
        }

        private void txtGodzina_Validated(object sender, EventArgs e) {
            OdswiezDate();
        }

        private void mnuResults_BtnHistoryClicked(object sender, GridToolbarEventArgs e) {
            var frm = new frmArticlesHistory(e.SelectedRowID);
            Program.g_FormaGlowna.OtworzFormeElementowMagazynowych(frm);
        }

        private void frmOnStockRentalReport_FormClosed(object sender, FormClosedEventArgs e) {
            if (mnuResults != null && !mnuResults.IsDisposed) mnuResults.Dispose();
        }

        private void grdResults_Resize(object sender, EventArgs e) {
            // Rebinds only after the first bind, keeping the current page and selection.
            if (grdResults.IsBinded)
                grdResults.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
        }

        /// <summary>
        /// Takes the day from the picker and the hour, minute and second from the text box. For
        /// example, "14:30:15" gives that day at 14:30:15 with milliseconds dropped. If parsing
        /// fails, it shows a warning and resets the text to the current time without refreshing, so
        /// m_data keeps its previous value.
        /// </summary>
        private void OdswiezDate() {
            if (DateTime.TryParse(txtGodzina.Text, System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat, System.Globalization.DateTimeStyles.AllowInnerWhite, out DateTime data)) {
                m_data = new DateTime(dtpData.Value.Year, dtpData.Value.Month, dtpData.Value.Day, data.Hour, data.Minute, data.Second);
                OdswiezWyniki();
            } else {
                MsgBox.ShowWarning("Nieprawidłowy format czasu. Popraw wartość w polu godzina.");
                txtGodzina.Text = DateTime.Now.ToLongTimeString();
            }
        }

        private void OdswiezWyniki() {
            // Column summing and hiding are applied again on every refresh, before BindFromFile.
            if (m_zdarzenia) {
                mnuResults.ShowHintTextBox("Nazwa", 100);
                grdResults.AddSummedColumn("Stan", T.R("Ilość razem:"));
                // Without price visibility the value and price columns are hidden rather than
                // summed.
                if (Ustawienia._WidocznoscCen()) {
                    grdResults.AddSummedColumn("Wartość", T.R("Wartość razem:"));
                } else {
                    grdResults.HideColumn("Wartość");
                    grdResults.HideColumn("Domyślna cena sprzedaży");
                    grdResults.HideColumn("Domyślna wartość sprzedaży");
                    grdResults.HideColumn("Cena jednostkowa");
                }
                grdResults.Session.KeyMode = DalnoZa.Utils.SessionKeyModes.Strong;
                grdResults.SortedColumn = "Nazwa";
                if (Ustawienia.WarehouseLocations != true)
                    grdResults.HideColumn("Lokalizacje");

                grdResults.BindFromFile("Raporty.OnStockRentalReport.sql", "IDTowaru",
                    new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id),
                    new SqlParameter("@IDGrupyTowarow", cmbGrupa.SelectedValue),
                    new SqlParameter("@IDJednostkiMiary", cmbJednostka.SelectedValue),
                    new SqlParameter("@DataMax", m_data));

                // The title shows only the date, even though the query cutoff includes the time of
                // day.
                Text = T.R("Stan magazynu z uwzględnieniem wypożyczeń na dzień") + " " + m_data.ToShortDateString();
                Tag = T.R("Magazyn:") + Magazyny.AktualnyMagazyn.Nazwa;
                // A filter is added to Tag only when a specific group or unit is chosen, meaning a
                // value other than "0".
                if (cmbGrupa.SelectedValue.ToString() != "0")
                    Tag += "   " + T.R("Grupa:") + cmbGrupa.Text;
                if (cmbJednostka.SelectedValue.ToString() != "0")
                    Tag += "   " + T.R("Jednostka:") + cmbJednostka.Text;
            }
        }

        private void grdResults_SelvaRioExceptionEventHandler(object sender, SelvaRioExceptionEventArgs e) {
            OnSelvaRioException(sender, e);
        }

        private void frmOnStockRentalReport_RefreshView(object sender, EventArgs e) {
            OdswiezWyniki();
        }

        /// <summary>
        /// Supplies field labels and the current filters for printouts. The date has no time part.
        /// </summary>
        protected override Dictionary<string, string> GenerateFieldsMap() {
            return new Dictionary<string, string>
            {
               { T.R("Grupa"), cmbGrupa.Text },
               { T.R("Jednostka"), cmbJednostka.Text },
               { T.R("Magazyn"), Magazyny.AktualnyMagazyn.Nazwa },
               { T.R("Data"), m_data.ToShortDateString() },
            };
        }
    }
}
