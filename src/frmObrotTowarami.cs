/*
 * Shows item turnover for the current warehouse as a grid report, filtered by item group,
 * contractor and a date range picked in a date tree, with toolbar toggles for listing all items,
 * including location changes and including discount documents. Every filter control and toggle
 * ends up calling OdswiezWyniki, which rebuilds the grid's summed columns and rebinds it to the
 * report SQL file with the current filter values. The m_zdarzenia flag keeps those refreshes inert
 * until the form has loaded. The window title and Tag are rewritten on each refresh, and
 * GenerateFieldsMap supplies the filter values for printouts.
 */
using magazyn.Commons.Events;
using magazyn.Commons.Utils;
using magazyn.Forms.Articles;
using magazyn.DalnoZa.Utils;
using magazyn.Properties;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace magazyn
{
    using magazyn.Forms.Base;
    public partial class frmObrotTowarami : SelvaRioReportForm
    {
        /// <summary>
        /// Stays false until Load, so any call to OdswiezWyniki made during construction, from the
        /// constructor or from handlers fired while the controls are being filled, does nothing.
        /// </summary>
        private bool m_zdarzenia;

        public frmObrotTowarami()
        {
            InitializeComponent();

            T.Translate(this);

            // The contractor box is bound by IDKontrahenta and Nazwa; int.MinValue in SelectedID
            // means no contractor is chosen.
            cmbKlient.BindFromFile("Kontrahent.LORMENEXDocContractors.sql", "IDKontrahenta", "Nazwa");

            // The combo gets an extra " Wszystkie grupy" entry; db.ToInt0 in OdswiezWyniki
            // converts its selected value for @IDGrupyTowarow.
            db.BindComboAll(cmbGrupa, "GrupyTowarow.Combo.sql", "IDGrupyTowarow", "Nazwa", " " + T.R("Wszystkie grupy"),
                new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));

            OdswiezWyniki();
        }

        private void frmObrotTowarami_Load(object sender, EventArgs e)
        {
            // The toolbar's print buttons must be prepared before the flag is set and the first
            // real query runs.
            PreparePrintoutButtons(mnuResults);
            m_zdarzenia = true;
            OdswiezWyniki();
            WidocznoscKontrolek.UstawDlaObiektu(this);
        }

        private void cmbGrupa_SelectedIndexChanged(object sender, EventArgs e)
        {
            OdswiezWyniki();
        }

        private void treDaty_WybranoDaty(object sender, EventArgs e)
        {
            OdswiezWyniki();
        }

        private void mnuResults_BtnHistoryClicked(object sender, GridToolbar.UI.GridToolbarEventArgs e)
        {
            frmArticlesHistory historyForm = new frmArticlesHistory(e.SelectedRowID);
            Program.g_FormaGlowna.OtworzFormeElementowMagazynowych(historyForm);
        }

        private void frmObrotTowarami_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Disposes the toolbar only when it still exists and has not already been disposed.
            if (mnuResults != null && !mnuResults.IsDisposed)
                mnuResults.Dispose();
        }

        private void grdResults_Resize(object sender, EventArgs e)
        {
            // Before the first bind there is no data to reload, so resize events raised during
            // layout are ignored.
            if (grdResults.IsBinded)
            {
                grdResults.ReloadData(magazyn.DynamicGrid.UI.Controls.ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }

        private void OdswiezWyniki()
        {
            // Returns without touching the grid until Load has set the flag.
            if (m_zdarzenia)
            {
                mnuResults.ShowHintTextBox("Towar", 100);

                grdResults.AddSummedColumn("Stan początkowy", T.R("Stan początkowy") + ":");
                grdResults.AddSummedColumn("Ilość wchodząca", T.R("Ilość wchodząca razem:"));
                grdResults.AddSummedColumn("Ilość wychodząca", T.R("Ilość wychodząca razem:"));
                grdResults.AddSummedColumn("Stan końcowy", T.R("Stan końcowy") + ":");
                grdResults.AddSummedColumn("Bilans ilości", T.R("Bilans ilości") + ":");
                grdResults.SortedColumn = "nazwa";
                // Value columns are summed only when prices may be shown; otherwise the same five
                // columns are hidden from the grid.
                if (Ustawienia._WidocznoscCen())
                {
                    grdResults.AddSummedColumn("Wartość początkowa", T.R("Wartość początkowa") + ":");
                    grdResults.AddSummedColumn("Wartość wchodząca", T.R("Wartość wchodząca razem:"));
                    grdResults.AddSummedColumn("Wartość wychodząca", T.R("Wartość wychodząca razem:"));
                    grdResults.AddSummedColumn("Wartość końcowa", T.R("Wartość końcowa") + ":");
                    grdResults.AddSummedColumn("Bilans wartości", T.R("Bilans wartości") + ":");
                }
                else
                {
                    grdResults.HideColumn("Wartość początkowa");
                    grdResults.HideColumn("Wartość wchodząca");
                    grdResults.HideColumn("Wartość wychodząca");
                    grdResults.HideColumn("Wartość końcowa");
                    grdResults.HideColumn("Bilans wartości");
                }

                // The grid is keyed on IDTowaru, which is the row ID the history button passes on;
                // the three toolbar toggles go in as bit parameters.
                grdResults.BindFromFile("Raporty.ObrotTowarami.sql", "IDTowaru",
                    new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id),
                    new SqlParameter("@IDKontrahenta", SqlUtils.NullableLORMENEX(cmbKlient.SelectedID)),
                    new SqlParameter("@IDGrupyTowarow", db.ToInt0(cmbGrupa.SelectedValue)),
                    new SqlParameter("@dataMin", treDaty.DataOd),
                    new SqlParameter("@dataMax", treDaty.DataDo),
                    new SqlParameter("@AllItems", btnShowAllItems.Checked),
                    new SqlParameter("@AllowZLDocs", btnAllowZL.Checked),
                    new SqlParameter("@AllowDiscountDocs", btnAllowDiscountDocs.Checked));

                this.Text = T.R("Obrót towarami od") + " " + treDaty.DataOd.ToShortDateString() +
                    " do " + treDaty.DataDo.ToShortDateString();
                this.Tag = T.R("Magazyn:") + Magazyny.AktualnyMagazyn.Nazwa + "   " +
                    T.R("Rodzaj ruchu:") + cmbGrupa.Text;

                // The contractor is added to the Tag only when one is selected.
                if (cmbKlient.SelectedID != int.MinValue)
                    this.Tag += "   " + T.R("Kontrahent:") + cmbKlient.Text;
            }
        }

        private void grdResults_SelvaRioExceptionEventHandler(object sender, SelvaRioExceptionEventArgs e)
        {
            OnSelvaRioException(sender, e);
        }
        private void frmObrotTowarami_RefreshView(object sender, EventArgs e)
        {
            OdswiezWyniki();
        }

        private void btnShowAllItems_Click(object sender, EventArgs e)
        {
            OdswiezWyniki();
        }

        /// <summary>
        /// Handles only the label; the refresh itself runs from the Click handler. The checked
        /// state shows "Tylko aktywne towary", the text for switching back.
        /// </summary>
        private void btnShowAllItems_CheckedChanged(object sender, EventArgs e)
        {
            if (btnShowAllItems.Checked)
                btnShowAllItems.Text = T.R("Tylko aktywne towary");
            else
                btnShowAllItems.Text = T.R("Pokaż wszystkie towary");
        }

        /// <summary>
        /// Supplies the labels and current filter values for printouts; an empty contractor box
        /// contributes its current text.
        /// </summary>
        protected override Dictionary<string, string> GenerateFieldsMap()
        {
            return new Dictionary<string, string>()
            {
                { T.R("Magazyn"), Magazyny.AktualnyMagazyn.Nazwa },
                { T.R("Rodzaj dokumentu"), cmbGrupa.Text },
                { T.R("Data od"), treDaty.DataOd.ToShortDateString() },
                { T.R("Data do"), treDaty.DataDo.ToShortDateString() },
                { T.R("Kontrahent"), cmbKlient.Text },
            };
        }


        private void cmbKlient_SelectedItemChanged(object sender, EventArgs e)
        {
            OdswiezWyniki();
        }

        private void btnAllowDiscountDocs_Click(object sender, EventArgs e)
        {
            OdswiezWyniki();
        }

        private void btnAllowZL_CheckedChanged(object sender, EventArgs e)
        {
            OdswiezWyniki();
        }
    }
}
