/*
 * Shows a detailed received/issued report for the current warehouse, filtered by the date tree's
 * range and by optional item and contractor pickers. Load, each filter change and the base form's
 * RefreshView all call ReloadElements. ReloadElements hides columns according to the settings and
 * adds value totals only when prices are visible. It then rebinds the grid with parameters built
 * from the current filters.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.Commons.Events;
using magazyn.Commons.Utils;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Base;
using magazyn.HintTextBoxNS.Model.DAO;

namespace magazyn.Forms.Reports
{
    public partial class frmReceivedIssuedDetailedReport : SelvaRioForm
    {
        public frmReceivedIssuedDetailedReport()
        {
            InitializeComponent();
            T.Translate(this);
            // The item list is limited to the current warehouse; the contractor list is bound
            // without parameters.
            lormenexItem.BindFromFile("Towar.LORMENEXArticlesNoArchive.sql", "IDTowaru", "Nazwa", new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));
            lormenexAccount.BindFromFile("Kontrahent.LORMENEXDocContractors.sql", "IDKontrahenta", "Nazwa");

            mnuReport.ShowHintTextBox("Dostawa", 100);
        }

        private void frmReceivedIssuedDetailedReport_Load(object sender, EventArgs e)
        {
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

        private void frmReceivedIssuedDetailedReport_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The toolbar is disposed explicitly on close, skipped if it already is.
            if (mnuReport != null && !mnuReport.IsDisposed)
            {
                mnuReport.Dispose();
            }
        }

        private void lormenexAccount_SelectedItemChanged(object sender, EventArgs e)
        {
            ReloadElements();
        }

        /// <summary>
        /// Built anew on every reload, so the query always gets the current period, item and
        /// contractor. The item and contractor ids pass through SqlUtils.NullableLORMENEX.
        /// </summary>
        private SqlParameter[] GetParams()
        {
            List<SqlParameter> parametry = new List<SqlParameter>{
                new SqlParameter("@DateFrom", treDates.DataOd), 
                new SqlParameter("@DateTo",treDates.DataDo), 
                new SqlParameter("@ItemID", SqlUtils.NullableLORMENEX(lormenexItem.SelectedID)),
                new SqlParameter("@AccountID", SqlUtils.NullableLORMENEX(lormenexAccount.SelectedID)),
                new SqlParameter("@MagID", Magazyny.AktualnyMagazyn.Id)
                };
            return parametry.ToArray();
        }

        private void ReloadElements()
        {
            // Column visibility follows global settings and is reapplied before every bind.
            if (!Ustawienia.WarehouseLocations)
            {
                dgElements.HideColumn("Lokalizacja");
            }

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
            // Uses the same setting as the hiding block above with the opposite result, so value
            // totals exist only when the price columns are shown.
            if (Ustawienia._WidocznoscCen())
            {
                dgElements.AddSummedColumn("Wartość dostawy", T.R("Łączna wartość dostaw") + ": ");
                dgElements.AddSummedColumn("Wartość wydania", T.R("Łączna wartość wydań") + ": ");
            }

            // IDZaleznosciPZWZ is the grid's key column.
            dgElements.BindFromFile("Raporty.ReceivedIssuedDetailed.sql", "IDZaleznosciPZWZ", GetParams());
        }

        /// <summary>
        /// Grid errors go to the base form's handler; if e.Serverd is set afterwards, the form
        /// closes.
        /// </summary>
        private void dgElements_SelvaRioExceptionEventHandler(object sender, SelvaRioExceptionEventArgs e)
        {
            OnSelvaRioException(sender, e);
            if (e.Serverd)
            {
                Close();
            }
        }

        private void frmReceivedIssuedDetailedReport_RefreshView(object sender, EventArgs e)
        {
            ReloadElements();
        }
    }
}
