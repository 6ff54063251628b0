/*
 * Shows stock in the current warehouse at a chosen date and time, optionally for one item group,
 * in a paged grid. The constructor fills the group combo and the date and time controls. Load
 * prepares printing, sets m_zdarzenia and runs the first query. Picker and time-box changes go
 * through OdswiezDate, which rebuilds m_data before requerying; group changes and RefreshView call
 * OdswiezWyniki directly. Double-clicking a row opens the document whose ID that row carries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Threading;
using System.Globalization;

namespace magazyn
{
    public partial class frmStanSzczegolowo : magazyn.Forms.Base.SelvaRioReportForm
    {
        /// <summary>
        /// Keeps OdswiezWyniki from querying until Load has run, so events raised while the
        /// constructor sets the combo, time box and picker do not bind the grid early.
        /// </summary>
        bool m_zdarzenia = false;
        private DateTime m_data = DateTime.Now;
        #region Kontrolki
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tblMain;
        private Panel pnlTop;
        private GroupBox grpWyniki;
        private Label lblGrupa;
        private Label lblGodzina;
        private Label lblData;
        private ComboBox cmbGrupa;
        private TextBox txtGodzina;
        private DateTimePicker dtpData;
        private magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl grdResults;
        private magazyn.GridToolbar.GridToolbarCtrl mnuResults;
        #endregion
        public frmStanSzczegolowo()
        {
            InitializeComponent();
            T.Translate(this);
            // The group combo is filtered by the current warehouse and gets an extra translated
            // all-groups entry; its SelectedValue later becomes @IDGrupyTowarow.
            db.BindComboAll(cmbGrupa, "GrupyTowarow.Combo.sql", "IDGrupyTowarow", "Nazwa", " " + T.R("Wszystkie grupy"),
                                new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));
            txtGodzina.Text = DateTime.Now.ToLongTimeString();
            // If this raises ValueChanged, OdswiezDate already sets m_data here, while
            // OdswiezWyniki still returns at once because m_zdarzenia is false.
            dtpData.Value = DateTime.Now;
        }
        #region Zdarzenia formularza

        private void frmStanSzczegolowo_Load(object sender, EventArgs e)
        {
            PreparePrintoutButtons(mnuResults);     // przygotuj drukowanie
            // From here on every control event requeries the grid.
            m_zdarzenia = true;
            OdswiezWyniki();
        }

        private void cmbGrupa_SelectedIndexChanged(object sender, EventArgs e)
        {
            OdswiezWyniki();
        }

        private void dtpData_ValueChanged(object sender, EventArgs e)
        {
            OdswiezDate();
        }

        /// <summary>
        /// Validated fires only after the user leaves the box, so the time is parsed once per edit
        /// and not at each keystroke.
        /// </summary>
        private void txtGodzina_Validated(object sender, EventArgs e)
        {
            OdswiezDate();
        }
        #endregion

        #region Zdarzenia Siatki
        private void frmStanSzczegolowo_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The IsDisposed check skips a toolbar that has already been released.
            if (mnuResults != null && !mnuResults.IsDisposed)
            {
                mnuResults.Dispose();
            }
        }

        private void grdResults_Resize(object sender, EventArgs e)
        {
            // Before the first BindFromFile there is nothing to reload, so unbound grids are
            // skipped.
            if (grdResults.IsBinded)
            {
                grdResults.ReloadData(magazyn.DynamicGrid.UI.Controls.ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }

        private void grdResults_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Dictionary<string, object> fields = grdResults.GetFirstSelectedRow();
            // Rows without an IDRuchuMagazynowego key are ignored; the value is cast straight to
            // int.
            if (fields.ContainsKey("IDRuchuMagazynowego"))
            {
                Program.g_FormaGlowna.OtworzDokument((int)fields["IDRuchuMagazynowego"]);
            }
        }

        #endregion
        /// <summary>
        /// Joins the picker's day with the hour, minute and second parsed in the current culture:
        /// picker day D and text 14:30:15 give D at 14:30:15, with milliseconds dropped. If parsing
        /// fails, it warns, resets the box to the current time and leaves m_data and the grid as
        /// they were.
        /// </summary>
        private void OdswiezDate()
        {
            DateTime czasWpisany;
            if (DateTime.TryParse(txtGodzina.Text, Thread.CurrentThread.CurrentCulture.DateTimeFormat, DateTimeStyles.AllowInnerWhite, out czasWpisany))
            {
                m_data = new DateTime(dtpData.Value.Year, dtpData.Value.Month, dtpData.Value.Day, czasWpisany.Hour, czasWpisany.Minute, czasWpisany.Second);
                OdswiezWyniki();
            }
            else
            {
                MsgBox.ShowWarning("Nieprawidłowy format czasu. Popraw wartość w polu godzina.");
                // Resetting the text does not recompute m_data; the next picker or time change
                // does.
                txtGodzina.Text = DateTime.Now.ToLongTimeString();
            }
        }
        /// <summary>
        /// Configures columns from settings, binds the grid and updates the title and Tag.
        /// </summary>
        private void OdswiezWyniki()
        {
            if (m_zdarzenia)
            {
                #region Uzupelnienie pol sumujacych
                // Pola sumujace
                if (!Ustawienia.Serie)
                {
                    // Series and expiry columns are hidden when series are off.
                    grdResults.HideColumn("Numer serii");
                    grdResults.HideColumn("Data ważności");
                }

                if (!Ustawienia.WarehouseLocations)
                {
                    grdResults.HideColumn("Nazwa lokalizacji");
                    grdResults.HideColumn("Kod lokalizacji");
                }

                // With prices visible only Wartość is summed; otherwise every price and value
                // column is hidden.
                if (Ustawienia._WidocznoscCen())
                {
                    grdResults.AddSummedColumn("Wartość", T.R("Suma wartości:"));
                }
                else
                {
                    grdResults.HideColumn("Wartość");
                    grdResults.HideColumn("Cena jednostkowa");
                    grdResults.HideColumn("Cena w walucie obcej");
                    grdResults.HideColumn("Wartość w walucie obcej");
                }

                if (!Ustawienia.UseCurrenciesOnWT)
                {
                    // The foreign-currency price and value columns can be hidden by this branch or
                    // by the price branch above.
                    grdResults.HideColumn("Cena w walucie obcej");
                    grdResults.HideColumn("Wartość w walucie obcej");
                    grdResults.HideColumn("Waluta obca");
                }
                #endregion
                #region Uzupelnienie pol hintowych

                // Pola do wpisywania hintu
                mnuResults.ShowHintTextBox("Nazwa", 100);
                #endregion
                #region Dodanie kolumn sumujacych
                grdResults.AddSummedColumn("Stan", T.R("Suma ilości:"));
                #endregion
                // Strong key mode is set again before every bind.
                grdResults.Session.KeyMode = DalnoZa.Utils.SessionKeyModes.Strong;
                grdResults.SortedColumn = "Nazwa";
                // IDRuchuMagazynowego is the row key, the same field the double-click handler
                // reads.
                grdResults.BindFromFile("Raporty.StanSzczegolowo.sql", "IDRuchuMagazynowego", 
                                                    new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id), 
                                                    new SqlParameter("@IDGrupyTowarow", cmbGrupa.SelectedValue),
                                                    new SqlParameter("@DataMax"  , m_data),
                                                    new SqlParameter("@DefaultCurrencyID", Ustawienia.DefaultCurrency.ID));
                // Only the date part of m_data appears in the title, not the time.
                this.Text = T.R("Stan magazynu w rozbiciu na dokumenty przychodu na dzień") + " " + m_data.ToShortDateString();
                this.Tag = T.R("Magazyn:") + Magazyny.AktualnyMagazyn.Nazwa;
                // The group is added to the Tag only when the selected value's text is not "0".
                if (cmbGrupa.SelectedValue.ToString() != "0")
                {
                    this.Tag = this.Tag.ToString() + "   " + T.R("Grupa:") + cmbGrupa.Text;
                }
            }
        }

        private void grdResults_SelvaRioExceptionEventHandler(object sender, magazyn.Commons.Events.SelvaRioExceptionEventArgs e)
        {
            // Grid errors go to the form's shared exception handling.
            this.OnSelvaRioException(sender, e);
        }

        private void frmStanSzczegolowo_RefreshView(object sender, EventArgs e)
        {
            OdswiezWyniki();
        }
        /// <summary>
        /// Header fields for printouts; the date is shown without its time part.
        /// </summary>
        protected override Dictionary<string, string> GenerateFieldsMap()
        {
            return new Dictionary<string, string>()
            {
                { T.R("Magazyn"), Magazyny.AktualnyMagazyn.Nazwa },
                { T.R("Grupa"),cmbGrupa.Text },
                { T.R("Data"), m_data.ToShortDateString() },
            };
        }
    }
}
