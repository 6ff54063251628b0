/*
 * Shows the physical-inventory report for the current warehouse as of a date and time chosen on
 * the form. The constructor sets the default date and time, but data loads only once Load sets
 * m_zdarzenia. After that, each change in the date picker or the hour box rebuilds m_data and
 * rebinds the grid. The print and design drop-downs are rebuilt from the templates of the
 * inventory report type, and GenerateFieldsMap supplies header values to those printouts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.Forms.Base;
using magazyn.DalnoZa.Utils;
using magazyn.MIRALIO;
using magazyn.Commons.Events;
using magazyn.MIRALIO.UI.Dialogs;

namespace magazyn.Forms.Reports
{
    public partial class frmPhysicalInventoryReport : SelvaRioReportForm
    {
        /// <summary>
        /// Stays false until Load, so ReloadData ignores the ValueChanged event raised while the
        /// constructor sets dtpDate.
        /// </summary>
        private bool m_zdarzenia = false;
        /// <summary>
        /// Defaults to the last second of the current year, 23:59:59 on 31 December.
        /// </summary>
        private DateTime m_data = new DateTime(DateTime.Now.Year, 12, 31, 23, 59, 59);
        


        public frmPhysicalInventoryReport()
        {
            InitializeComponent();
            T.Translate(this);
            // The hour text is filled before the date because setting dtpDate can raise
            // ValueChanged, and RefreshDate then parses txtHour.
            txtHour.Text = m_data.ToLongTimeString();
            dtpDate.Value = m_data;
        }

        #region Zdarzenia


        private void frmPhysicalInventoryReport_Load(object sender, EventArgs e)
        {
            m_zdarzenia = true;
            ReloadData();
            ReloadMiralioMenuButtons();
        }
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            RefreshDate();
        }
        private void txtHour_Validated(object sender, System.EventArgs e)
        {
            RefreshDate();
        }
        private void frmPhysicalInventoryReport_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (mnuResults != null && !mnuResults.IsDisposed)
            {
                mnuResults.Dispose();
            }
        }
        private void grdResults_Resize(object sender, System.EventArgs e)
        {
            // Reloads only a grid that is already bound, keeping the current page and selection.
            if (grdResults.IsBinded)
                grdResults.ReloadData(magazyn.DynamicGrid.UI.Controls.ReloadDataType.LeaveCurrentPageWithSelection);
        }
        private void grdResults_SelvaRioExceptionEventHandler(object sender, SelvaRioExceptionEventArgs e)
        {
            OnSelvaRioException(sender, e);
        }
        private void frmPhysicalInventoryReport_RefreshView(object sender, EventArgs e)
        {
            ReloadData();
        }


        #endregion

        #region Metody

        private void RefreshDate()
        {
            DateTime HourDT;
            // Only the hour, minute and second of the parsed text are used, and the day comes from
            // the picker. For example, "14:05:30" with the picker on some day gives that day at
            // 14:05:30.
            if (DateTime.TryParse(txtHour.Text,System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat, System.Globalization.DateTimeStyles.AllowInnerWhite, out HourDT))
            {
                m_data = new DateTime(dtpDate.Value.Year, dtpDate.Value.Month, dtpDate.Value.Day, HourDT.Hour, HourDT.Minute, HourDT.Second);
                ReloadData();
            }
            else
            {
                // On a parse failure, m_data keeps its old value and no reload happens. The reset
                // text is parsed on the next refresh.
                MsgBox.ShowWarning("Nieprawidłowy format czasu. Popraw wartość w polu godzina.");
                txtHour.Text = DateTime.Now.ToLongTimeString();
            }

        }

        private void ReloadData()
        {
            if (m_zdarzenia)
            {
                // With prices visible, the value column gets a sum. Otherwise the value and
                // unit-price columns are hidden.
                if (Ustawienia._WidocznoscCen())
                {
                    grdResults.AddSummedColumn("Wartość", T.R("Suma wartości:"));
                }
                else
                {
                    grdResults.HideColumn("Wartość");
                    grdResults.HideColumn("Cena jednostkowa");
                }
                grdResults.AddSummedColumn("Stan", T.R("Suma ilości:"));
                grdResults.SortedColumn = "Nr";
                // Binds the query from the named SQL file, keyed by IDTowaru, for the current
                // warehouse, UI language and the m_data cutoff.
                grdResults.BindFromFile("Raporty.SpisZNatury.sql", "IDTowaru", new SqlParameter("@MagID", Magazyny.AktualnyMagazyn.Id), new SqlParameter("@Lang", T.Language), new SqlParameter("@Date", m_data));
                this.Text = T.R("Spis z natury na dzień") + " " + m_data.ToShortDateString();
                this.Tag = T.R("Magazyn:") + Magazyny.AktualnyMagazyn.Nazwa;
            }
        }

        #endregion

        #region Forma dochodzenia

        /// <summary>
        /// Keys are translated labels that the printout templates look up. The total value is
        /// formatted with the value format, and the last position number becomes an empty string
        /// when the query returns null.
        /// </summary>
        protected override Dictionary<string, string> GenerateFieldsMap()
        {
            Dictionary<string, string> Description = new Dictionary<string, string>();
            Description[T.R("Magazyn")] = Magazyny.AktualnyMagazyn.Nazwa;
            Description[T.R("Data")] = m_data.ToShortDateString();
            Description[T.R("Łączna wartość")] = db.SqlDec("Raporty.SpisZNatury_LacznaWartosc.sql", new SqlParameter("@MagID", Magazyny.AktualnyMagazyn.Id), new SqlParameter("@Date", m_data)).ToString(Fmt.FormatWartosci());
            Description[T.R("Nr ostatniej pozycji")] = db.SqlObject("Raporty.SpisZNatury_OstatniaPozycja.sql", new SqlParameter("@MagID", Magazyny.AktualnyMagazyn.Id), new SqlParameter("@Date", m_data))?.ToString() ?? "";
            Description[T.R("Firma")] = Ustawienia.Firm.Name;
            Description[T.R("Nip")] = Ustawienia.Firm.Nip;
            Description[T.R("Ulica firmy")] = Ustawienia.Firm.StreetAddr;
            Description[T.R("Miasto firmy")] = Ustawienia.Firm.City;
            Description[T.R("Kod pocztowy firmy")] = Ustawienia.Firm.Code;
            return Description;
        }

        private void ReloadMiralioMenuButtons()
        {
            // Both menus are cleared first, so repeated calls never duplicate items. The "New"
            // item and a separator are then re-added at the top of the design menu.
            mnuDDPrint.DropDownItems.Clear();
            mnuDDMiralio.DropDownItems.Clear();
            mnuDDMiralio.DropDownItems.Add(mnuMiralioNew);
            mnuDDMiralio.DropDownItems.Add(new ToolStripSeparator());

            // Each template gets one print item and one design item, both carrying the template id
            // in Tag.
            foreach (int tempid in TemplatesHelper.GetTemplatesForType(TemplateType.RaportSpisZNatury))
            {
                var TemplateName = TemplatesHelper.GetTemaplateName(tempid);
                ToolStripMenuItem itemprint = new ToolStripMenuItem(TemplateName);
                itemprint.Tag = tempid;
                itemprint.Click += new EventHandler(itemPrint_Click);
                mnuDDPrint.DropDownItems.Add(itemprint);

                ToolStripMenuItem itemMiralio = new ToolStripMenuItem(TemplateName);
                itemMiralio.Tag = tempid;
                itemMiralio.Click += new EventHandler(itemMIRALIO_Click);
                mnuDDMiralio.DropDownItems.Add(itemMiralio);
            }
        }

        void itemMIRALIO_Click(object sender, EventArgs e)
        {
            if (!(sender is ToolStripMenuItem)) return;
            object tag = (sender as ToolStripMenuItem).Tag;
            if (!(tag is Int32)) return;
            int tempid = (Int32)tag;
            // The menus are rebuilt afterwards so that template names changed by the design dialog
            // show up.
            PerformDedicatedMIRALIODesign(grdResults, tempid);
            ReloadMiralioMenuButtons();
        }

        void itemPrint_Click(object sender, EventArgs e)
        {
            if (!(sender is ToolStripMenuItem)) return;
            object tag = (sender as ToolStripMenuItem).Tag;
            // A Tag that is not an int is ignored, so nothing is printed.
            if (!(tag is Int32)) return;
            int tempid = (Int32)tag;
            PerformDedicatedPrintout(grdResults, tempid);
        }
        private void mnuMiralioNew_Click(object sender, EventArgs e)
        {
            // Passing -1 asks for a new template rather than an existing one.
            PerformDedicatedMIRALIODesign(grdResults, -1);
            ReloadMiralioMenuButtons();
        }

        #endregion
    }
}
