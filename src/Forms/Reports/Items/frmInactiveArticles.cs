/*
 * Lists the current warehouse's articles with no issue in the last given number of days, filtered
 * by article group and optionally by stock on hand. The constructor fills the group combo and sets
 * defaults, and Load makes the first bind. After that, filter changes, resizes and RefreshView all
 * go back through ReloadData, which reads DateFrom afresh each time.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.Commons.Events;
using magazyn.Commons.Utils;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Articles;
using magazyn.Forms.Base;
using magazyn.GridToolbar.UI;
using magazyn.Logika.Helpers;

namespace magazyn.Forms.Reports.Items
{
    /// <summary>
    /// Towary nieaktywne: towary aktywnego magazynu bez żadnego wydania od podanej liczby dni,
    /// z datą ostatniego przyjęcia i wydania oraz bieżącym stanem.
    /// </summary>
    public partial class frmInactiveArticles : SelvaRioReportForm
    {
        /// <summary>
        /// The group list is bound before SelectedValue is set, because the -1 entry only exists
        /// once the combo is filled; the groups are read for the current warehouse.
        /// </summary>
        public frmInactiveArticles()
        {
            InitializeComponent();
            T.Translate(this);

            db.BindCombo(
                cmbGroup,
                "GrupyTowarow.ComboEmpty.sql",
                "IDGrupyTowarow",
                "Nazwa",
                new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));

            // -1 selects the empty entry: no group filter.
            cmbGroup.SelectedValue = -1;
            chkOnlyOnStock.Checked = true;

            mnuResults.ShowHintTextBox("Towar", 100);
        }

        /// <summary>
        /// Printout buttons and control visibility are set up before the first ReloadData, and that
        /// first bind is what lets ctrl_ValueChanged start reloading.
        /// </summary>
        private void frmInactiveArticles_Load(object sender, EventArgs e)
        {
            PreparePrintoutButtons(mnuResults);
            WidocznoscKontrolek.UstawDlaObiektu(this);
            ReloadData();
        }

        /// <summary>
        /// Pierwszy dzień okresu bez wydań: dzisiaj minus podana liczba dni.
        /// </summary>
        private DateTime DateFrom
        {
            // The period is counted back from midnight today, with numDays truncated to whole
            // days: with 90 in numDays the query gets the day 90 days before today at 00:00.
            get { return DateTime.Today.AddDays(-(int)numDays.Value); }
        }

        private void ReloadData()
        {
            // The quantity total is always added; the value total appears only when prices are
            // visible, otherwise the value column is hidden so values never reach the screen.
            grdResults.AddSummedColumn("Stan", T.R("Ilość razem:"));

            if (Ustawienia._WidocznoscCen())
            {
                grdResults.AddSummedColumn("Wartość", T.R("Wartość razem:"));
            }
            else
            {
                grdResults.HideColumn("Wartość");
            }

            grdResults.SortedColumn = "Ostatnie wydanie";
            // IDTowaru is given as the row key column, and the toolbar history button passes the
            // selected row's ID on to frmArticlesHistory.
            grdResults.BindFromFile(
                "Raporty.InactiveArticles.sql",
                "IDTowaru",
                new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id),
                new SqlParameter("@DataOd", DateFrom),
                new SqlParameter("@IDGrupyTowarow", SqlUtils.Nullable(ComboHelper.GetSelectedValueInt(cmbGroup))),
                new SqlParameter("@TylkoNaStanie", chkOnlyOnStock.Checked));

            // Tag is rebuilt on every reload, so its header text always matches the filters of the
            // data now shown.
            Tag = T.R("Magazyn:") + Magazyny.AktualnyMagazyn.Nazwa + "   " + T.R("Bez wydań od:") + DateFrom.ToShortDateString();
        }

        private void ctrl_ValueChanged(object sender, EventArgs e)
        {
            // Filter events fire while the form is built; reloading waits for the first bind.
            if (grdResults.IsBinded)
            {
                ReloadData();
            }
        }

        private void mnuResults_BtnHistoryClicked(object sender, GridToolbarEventArgs e)
        {
            var frm = new frmArticlesHistory(e.SelectedRowID);
            Program.g_FormaGlowna.OtworzFormeElementowMagazynowych(frm);
        }

        /// <summary>
        /// Reloading after a resize keeps the current page and selection; before the first bind
        /// there is nothing to reload.
        /// </summary>
        private void grdResults_Resize(object sender, EventArgs e)
        {
            if (grdResults.IsBinded)
                grdResults.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
        }

        private void grdResults_SelvaRioExceptionEventHandler(object sender, SelvaRioExceptionEventArgs e)
        {
            OnSelvaRioException(sender, e);
        }

        private void frmInactiveArticles_RefreshView(object sender, EventArgs e)
        {
            ReloadData();
        }

        private void frmInactiveArticles_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (mnuResults != null && !mnuResults.IsDisposed) mnuResults.Dispose();
        }

        /// <summary>
        /// Builds label and value pairs from the filters as they are at call time, with the
        /// checkbox rendered as a translated yes or no.
        /// </summary>
        protected override Dictionary<string, string> GenerateFieldsMap()
        {
            return new Dictionary<string, string>
            {
                { T.R("Bez wydań od"), DateFrom.ToShortDateString() },
                { T.R("Grupa towarów"), cmbGroup.Text },
                { T.R("Tylko towary na stanie"), chkOnlyOnStock.Checked ? T.R("Tak") : T.R("Nie") },
                { T.R("Magazyn"), Magazyny.AktualnyMagazyn.Nazwa }
            };
        }
    }
}
