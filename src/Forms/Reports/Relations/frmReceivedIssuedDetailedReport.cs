/*
 * Shows the links between goods receipts and issues for the current warehouse in a dynamic grid,
 * filtered by item, contractor, date range and whether the PZ or WZ date is used. The constructor
 * binds both lookup boxes, and Load sets up printing and fills the grid. Every filter change, and
 * the base form's RefreshView event, calls ReloadElements. ReloadElements sets the visible and
 * summed columns from the settings, then rebinds the grid from an SQL file with the values from
 * GetParams. GenerateFieldsMap gives the filter values shown on printouts.
 */
using System;
using magazyn.Controls.TreeDateSelectors;
using magazyn.Forms.Base;
using System.Data.SqlClient;
using System.Collections.Generic;
using magazyn.GridToolbar;
using magazyn.Commons.Events;
using magazyn.HintTextBoxNS;
using magazyn.Commons.Utils;

namespace magazyn.Forms.Reports.Relations
{
    public partial class frmReceivedIssuedDetailedReport : SelvaRioReportForm
    {
        public frmReceivedIssuedDetailedReport()
        {
            InitializeComponent();
            T.Translate(this);

            // Only the item list is limited to the current warehouse through @IDMagazynu; the
            // contractor list is loaded without parameters.
            lormenexItem.BindFromFile("Towar.LORMENEXArticlesNoArchive.sql", "IDTowaru", "Nazwa", new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));
            lormenexAccount.BindFromFile("Kontrahent.LORMENEXDocContractors.sql", "IDKontrahenta", "Nazwa");
            mnuReport.ShowHintTextBox("Dostawa", 100);
        }

        private void frmReceivedIssuedDetailedReport_Load(object sender, EventArgs e)
        {
            PreparePrintoutButtons(mnuReport);
            // The first fill uses the default filters: the date tree's initial range, no item or
            // contractor, and the PZ date, since radioButton1 starts checked.
            ReloadElements();

        }

        private void lormenexItem_SelectedItemChanged(object sender, EventArgs e)
        {
            ReloadElements();
        }
        private void treDates_WybranoDaty(object sender, EventArgs e)
        {
            ReloadElements();
        }

        private void frmReceivedIssuedDetailedReport_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            if (mnuReport != null && !mnuReport.IsDisposed)
                mnuReport.Dispose();
        }

        private void lormenexAccount_SelectedItemChanged(object sender, EventArgs e)
        {
            ReloadElements();
        }

        /// <summary>
        /// Parameter names must match those used in Raporty.ReceivedIssuedDetailed.sql; the item
        /// and contractor IDs go through SqlUtils.NullableLORMENEX so that an empty box can be passed as
        /// no filter.
        /// </summary>
        private SqlParameter[] GetParams()
        {
            // @CheckWZDate is true only when the WZ radio button is checked. Choosing the PZ
            // button sends false, so radioButton1 needs no parameter of its own.
            return new List<SqlParameter>
            {
                new SqlParameter("@DateFrom", treDates.DataOd),
                new SqlParameter("@DateTo", treDates.DataDo),
                new SqlParameter("@ItemID", SqlUtils.NullableLORMENEX(lormenexItem.SelectedID)),
                new SqlParameter("@AccountID", SqlUtils.NullableLORMENEX( lormenexAccount.SelectedID)),
                new SqlParameter("@MagID", Magazyny.AktualnyMagazyn.Id),
                new SqlParameter("@CheckWZDate", rbWZDate.Checked)
            }.ToArray();
        }

        private void ReloadElements()
        {
            // The Ustawienia flags decide which columns are hidden. Locations, series with expiry
            // dates, and the four price and value columns each depend on their own setting.
            if (!Ustawienia.WarehouseLocations)
                dgElements.HideColumn("Lokalizacja");
            if (!Ustawienia.Serie)
            {
                dgElements.HideColumn("Numer Serii");
                dgElements.HideColumn("Data ważności");
            }
            if (!Ustawienia._WidocznoscCen())
            {
                dgElements.HideColumn("Wartość dostawy");
                dgElements.HideColumn("Wartość wydania");
                dgElements.HideColumn("Cena dostawy");
                dgElements.HideColumn("Cena wydania");
            }
            // When prices are visible, the two value columns get totals instead, labelled with
            // translated text followed by ": ".
            if (Ustawienia._WidocznoscCen())
            {
                dgElements.AddSummedColumn("Wartość dostawy", T.R("Łączna wartość dostaw") + ": ");
                dgElements.AddSummedColumn("Wartość wydania", T.R("Łączna wartość wydań") + ": ");
            }
            // IDZaleznosciPZWZ is passed as the grid's key column.
            dgElements.BindFromFile("Raporty.ReceivedIssuedDetailed.sql", "IDZaleznosciPZWZ", GetParams());
        }

        private void dgElements_SelvaRioExceptionEventHandler(object sender, SelvaRioExceptionEventArgs e)
        {
            OnSelvaRioException(sender, e);
            // The base form handles the exception first; the form then closes only when the
            // argument's Serverd flag is set.
            if (e.Serverd)
                this.Close();
        }

        private void frmReceivedIssuedDetailedReport_RefreshView(object sender, EventArgs e)
        {
            ReloadElements();
        }

        protected override Dictionary<string, string> GenerateFieldsMap()
        {
            // An empty lookup box prints as all contractors or all items, and the dates print in
            // short format.
            return new Dictionary<string, string>
            {
                [T.R("Kontrahent")] = string.IsNullOrEmpty(lormenexAccount.Text) ? T.R("Wszyscy kontrahenci") : lormenexAccount.Text,
                [T.R("Towar")] = string.IsNullOrEmpty(lormenexItem.Text) ? T.R("Wszystkie towary") : lormenexItem.Text,
                [T.R("Magazyn")] = Magazyny.AktualnyMagazyn.Nazwa,
                [T.R("Data od")] = treDates.DataOd.ToShortDateString(),
                [T.R("Data do")] = treDates.DataDo.ToShortDateString()
            };
        }

        /// <summary>
        /// Switching between the two buttons raises CheckedChanged on both of them, and each
        /// handler reloads the grid.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            ReloadElements();
        }

        private void rbWZDate_CheckedChanged(object sender, EventArgs e)
        {
            ReloadElements();
        }
    }
}
