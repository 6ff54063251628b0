/*
 * Shows warehouse stock as of a chosen date and time in a grid filtered by product group and unit.
 * The constructor fills both combos and defaults the date and time to now, and Load sets
 * m_zdarzenia so that OdswiezWyniki starts querying. From then on every combo change, date or time
 * change and RefreshView rebinds the grid from a SQL file, passing the current warehouse, group,
 * unit and m_data as the cutoff. OdswiezDate builds m_data from the picker's day and the time
 * typed in the text box.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using magazyn.DalnoZa.Utils;
using magazyn.Forms.Base;
using magazyn.Forms.Articles;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.GridToolbar.UI;
using System.Data.SqlClient;

namespace magazyn
{
    public partial class frmStanMagazynuWDniu : SelvaRioReportForm
    {
        private DateTime m_data = DateTime.Now;
        /// <summary>
        /// Stays false until Load, so events raised while the constructor binds combos and sets
        /// controls do not query the database.
        /// </summary>
        private bool m_zdarzenia = false;
        #region konstruktor i zdarzenia formatki
        public frmStanMagazynuWDniu()
        {
            InitializeComponent();
            T.Translate(this);
            // Kombo grupy
            db.BindComboAll(cmbGrupa, "GrupyTowarow.Combo.sql", "IDGrupyTowarow", "Nazwa"
                , " " + T.R("Wszystkie grupy"), new SqlParameter[] { new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id) });
            // Kombo jednostki
            db.BindComboAll(cmbJednostka, "JednostkaMiary.Combo.sql", "IDJednostkiMiary", "Nazwa",
                " " + T.R("Wszystkie jednostki"), new SqlParameter[] { });
            // Set before dtpData.Value because changing the picker may raise ValueChanged, which
            // parses this text; OdswiezWyniki does nothing at that point because m_zdarzenia is
            // still false.
            txtGodzina.Text = DateTime.Now.ToLongTimeString();
            dtpData.Value = DateTime.Now;
        }

        private void frmStanMagazynuWDniu_Load(object sender, EventArgs e)
        {
            // Must be set before OdswiezWyniki, otherwise the first load would skip binding the
            // grid.
            m_zdarzenia = true;
            OdswiezWyniki();
            PreparePrintoutButtons(mnuResults);
            WidocznoscKontrolek.UstawDlaObiektu(this);
        }

        /// <summary>
        /// Zmiana grupy
        /// </summary>
        private void cmbGrupa_SelectedIndexChanged(object sender, EventArgs e)
        {
            OdswiezWyniki();
        }

        private void cmbJednostka_SelectedIndexChanged(object sender, EventArgs e)
        {
            OdswiezWyniki();
        }

        /// <summary>
        /// Zmiana daty
        /// </summary>
        private void dtpData_ValueChanged(object sender, EventArgs e)
        {
            OdswiezDate();
        }

        /// <summary>
        /// Zmiana godziny
        /// </summary>
        private void txtGodzina_Validated(object sender, EventArgs e)
        {
            OdswiezDate();
        }

        #endregion

        #region zdarzenia tabeli

        /// <summary>
        /// Historia
        /// </summary>
        private void mnuResults_BtnHistoryClicked(object sender, GridToolbarEventArgs e)
        {
            frmArticlesHistory f = new frmArticlesHistory(e.SelectedRowID);
            Program.g_FormaGlowna.OtworzFormeElementowMagazynowych(f);
        }

        /// <summary>
        /// Zwolnienie zasobów menu 
        /// </summary>
        private void frmStanMagazynuWDniu_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Disposes the toolbar on close, guarded so a second close or an already disposed
            // toolbar is left alone.
            if (mnuResults != null && !mnuResults.IsDisposed)
            {
                mnuResults.Dispose();
            }
        }

        #endregion

        private void grdResults_Resize(object sender, EventArgs e)
        {
            // Reloads only after the grid has been bound, keeping the current page and selected
            // row.
            if (grdResults.IsBinded)
            {
                grdResults.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }

        /// <summary>
        /// Odświeżanie daty i wyników
        /// </summary>
        private void OdswiezDate()
        {
            DateTime czas;
            // Parses with the current culture and keeps only hour, minute and second; for example
            // "14:30:05" with the picker on some day gives that day at 14:30:05, and milliseconds
            // are dropped.
            if (DateTime.TryParse(txtGodzina.Text, Thread.CurrentThread.CurrentCulture.DateTimeFormat, DateTimeStyles.AllowInnerWhite, out czas))
            {
                m_data = new DateTime(dtpData.Value.Year, dtpData.Value.Month, dtpData.Value.Day, czas.Hour, czas.Minute, czas.Second);
                OdswiezWyniki();
            }
            else
            {
                // On a bad time m_data is left unchanged and the grid is not refreshed; the box is
                // reset to the current time.
                MsgBox.ShowWarning("Nieprawidłowy format czasu. Popraw wartość w polu godzina.");
                txtGodzina.Text = DateTime.Now.ToLongTimeString();
            }
        }

        /// <summary>
        /// Odświeżanie wyników
        /// </summary>
        private void OdswiezWyniki()
        {
            if (m_zdarzenia)
            {
                mnuResults.ShowHintTextBox("Nazwa", 100);
                grdResults.AddSummedColumn("Stan", T.R("Ilość razem:"));
                // When prices are hidden, the value and price columns are removed instead of
                // getting a sum row.
                if (Ustawienia._WidocznoscCen())
                {
                    grdResults.AddSummedColumn("Wartość", T.R("Wartość razem:"));
                }
                else
                {
                    grdResults.HideColumn("Wartość");
                    grdResults.HideColumn("Domyślna cena sprzedaży");
                    grdResults.HideColumn("Domyślna wartość sprzedaży");
                    grdResults.HideColumn("Cena jednostkowa");
                }
                if (Ustawienia.WarehouseLocations)
                {
                    grdResults.BlockQuantizedValueFilter("Lokalizacje");
                }
                else
                {
                    grdResults.HideColumn("Lokalizacje");
                }
                grdResults.Session.KeyMode = SessionKeyModes.Strong;
                grdResults.SortedColumn = "Nazwa";

                // IDTowaru is the row key, which the History button later receives as
                // SelectedRowID.
                grdResults.BindFromFile("Raporty.StanMagazynuWDniu.sql", "IDTowaru",
                            new SqlParameter[] { new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id),
                                                    new SqlParameter("@IDGrupyTowarow", cmbGrupa.SelectedValue),
                                                    new SqlParameter("@IDJednostkiMiary", cmbJednostka.SelectedValue),
                                                    new SqlParameter("@DataMax", m_data)});
                this.Text = T.R("Stan magazynu na dzień") + " " + m_data.ToShortDateString();
                this.Tag = T.R("Magazyn:") + Magazyny.AktualnyMagazyn.Nazwa;
                // A group or unit appears in Tag only when its selected value is not "0"; e.g. a
                // chosen group adds "   Grupa:" plus the combo text after the warehouse name.
                if (cmbGrupa.SelectedValue.ToString() != "0")
                {
                    this.Tag = this.Tag + "   " + T.R("Grupa:") + cmbGrupa.Text;
                }
                if (cmbJednostka.SelectedValue.ToString() != "0")
                {
                    this.Tag = this.Tag + "   " + T.R("Jednostka:") + cmbJednostka.Text;
                }
            }
        }

        private void grdResults_SelvaRioExceptionEventHandler(object sender, Commons.Events.SelvaRioExceptionEventArgs e)
        {
            OnSelvaRioException(sender, e);
        }

        private void frmStanMagazynuWDniu_RefreshView(object sender, EventArgs e)
        {
            OdswiezWyniki();
        }

        /// <summary>
        /// Fields for printouts; date and time come from m_data, so they reflect the last valid
        /// parsed time, not whatever is currently typed in the box.
        /// </summary>
        protected override Dictionary<string, string> GenerateFieldsMap()
        {
            Dictionary<string, string> fields = new Dictionary<string, string>
            {
                { T.R("Grupa"), cmbGrupa.Text },
                { T.R("Jednostka"), cmbJednostka.Text },
                { T.R("Magazyn"), Magazyny.AktualnyMagazyn.Nazwa },
                { T.R("Data"), m_data.ToShortDateString() },
                { T.R("Godzina"), m_data.ToLongTimeString() }
            };

            return fields;
        }
    }

}
