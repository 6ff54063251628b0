/*
 * Builds a report of the current warehouse's stock on a chosen day, split into age bands with
 * quantity and value columns, from an SQL file bound to a dynamic grid. The constructor loads the
 * group list and the article picker for the current warehouse and sets the default filters. Load
 * prepares the printout buttons and does the first bind. After that, every change to the date,
 * group or article calls ReloadData again, once the grid reports IsBinded. GenerateFieldsMap
 * returns the same filter values for printouts.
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
    /// Wiekowanie towarów: stan aktywnego magazynu na wybrany dzień rozbity według wieku dostaw,
    /// z których pochodzi (przedziały dni od przyjęcia), ilościowo i wartościowo.
    /// </summary>
    public partial class frmArticlesAging : SelvaRioReportForm
    {
        public frmArticlesAging()
        {
            InitializeComponent();
            T.Translate(this);

            db.BindCombo(
                cmbGroup,
                "GrupyTowarow.ComboEmpty.sql",
                "IDGrupyTowarow",
                "Nazwa",
                new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));

            lormenexItem.BindFromFile(
                "Towar.LORMENEXArticlesNoArchive.sql",
                "IDTowaru",
                "Nazwa",
                new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));

            // -1 selects the empty entry: no group filter.
            cmbGroup.SelectedValue = -1;
            // Setting the date fires ValueChanged, but the grid is not yet bound, so no reload
            // runs here.
            dtpDate.Value = DateTime.Today;

            mnuResults.ShowHintTextBox("Towar", 100);
        }

        private void frmArticlesAging_Load(object sender, EventArgs e)
        {
            // Printout buttons and control visibility are set before the first bind, so the grid
            // is never shown without them.
            PreparePrintoutButtons(mnuResults);
            WidocznoscKontrolek.UstawDlaObiektu(this);
            ReloadData();
        }

        private void ReloadData()
        {
            // The quantity column is always summed; the value sum and the value band columns
            // depend on price visibility.
            grdResults.AddSummedColumn("Stan", T.R("Ilość razem:"));

            // Value columns follow the purchase price visibility of the warehouse.
            if (Ustawienia._WidocznoscCen())
            {
                grdResults.AddSummedColumn("Wartość", T.R("Wartość razem:"));
            }
            else
            {
                grdResults.HideColumn("Wartość");
                grdResults.HideColumn("Wartość 0-30 dni");
                grdResults.HideColumn("Wartość 31-60 dni");
                grdResults.HideColumn("Wartość 61-90 dni");
                grdResults.HideColumn("Wartość 91-180 dni");
                grdResults.HideColumn("Wartość 181-365 dni");
                grdResults.HideColumn("Wartość powyżej 365 dni");
            }

            grdResults.SortedColumn = "Towar";
            // @Data is the last instant of the chosen day: day D plus one day minus 3 ms gives
            // 23:59:59.997 of D. SQL datetime stores time in steps of about 3.33 ms, so this is
            // the latest value it can hold before midnight, and the whole day is included.
            grdResults.BindFromFile(
                "Raporty.ArticlesAging.sql",
                "IDTowaru",
                new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id),
                new SqlParameter("@Data", dtpDate.Value.Date.AddDays(1).AddMilliseconds(-3)),
                new SqlParameter("@IDGrupyTowarow", SqlUtils.Nullable(ComboHelper.GetSelectedValueInt(cmbGroup))),
                new SqlParameter("@IDTowaru", SqlUtils.NullableLORMENEX(lormenexItem.SelectedID)));

            // Tag carries the warehouse name and date text. It is rebuilt on every reload so that
            // it matches the current filters.
            Tag = T.R("Magazyn:") + Magazyny.AktualnyMagazyn.Nazwa + "   " + T.R("Na dzień:") + dtpDate.Value.ToShortDateString();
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
            // SelectedRowID comes from the key column IDTowaru passed to BindFromFile, so the
            // history opens for the article in the selected row.
            var frm = new frmArticlesHistory(e.SelectedRowID);
            Program.g_FormaGlowna.OtworzFormeElementowMagazynowych(frm);
        }

        private void grdResults_Resize(object sender, EventArgs e)
        {
            // A resize before the first bind is ignored; afterwards it reloads while keeping the
            // current page and selection.
            if (grdResults.IsBinded)
                grdResults.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
        }

        private void grdResults_SelvaRioExceptionEventHandler(object sender, SelvaRioExceptionEventArgs e)
        {
            OnSelvaRioException(sender, e);
        }

        private void frmArticlesAging_RefreshView(object sender, EventArgs e)
        {
            ReloadData();
        }

        private void frmArticlesAging_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The toolbar is disposed on close, and the check skips a control that is already
            // disposed.
            if (mnuResults != null && !mnuResults.IsDisposed) mnuResults.Dispose();
        }

        protected override Dictionary<string, string> GenerateFieldsMap()
        {
            // Values are read from the filter controls at print time; an empty article text prints
            // as all articles.
            return new Dictionary<string, string>
            {
                { T.R("Na dzień"), dtpDate.Value.ToShortDateString() },
                { T.R("Grupa towarów"), cmbGroup.Text },
                { T.R("Towar"), string.IsNullOrEmpty(lormenexItem.Text) ? T.R("Wszystkie towary") : lormenexItem.Text },
                { T.R("Magazyn"), Magazyny.AktualnyMagazyn.Nazwa }
            };
        }
    }
}
