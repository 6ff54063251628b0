/*
 * Lists profit per sales document for the current warehouse over a date range chosen in a date
 * tree. Load prepares printing, sets m_zdarzenia and runs the first query. Date selection, the
 * services toggle and RefreshView all requery through OdswiezWyniki. That method sets summed and
 * hidden columns from settings and binds the grid to a SQL file with the warehouse, the tree's
 * range and the toggle state. The toolbar Open button and a grid double-click both open the
 * document of the selected row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using magazyn.Controls.TreeDateSelectors;

namespace magazyn
{
    public partial class frmZyskDlaDokumentow : magazyn.Forms.Base.SelvaRioReportForm
    {
        /// <summary>
        /// Blocks querying until Load has run.
        /// </summary>
        bool m_zdarzenia = false;
        #region Kontrolki

        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private magazyn.Controls.TreeDateSelectors.ucDrzewoDat treDaty;
        private GroupBox grpWyniki;
        private magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl grdResults;
        private magazyn.GridToolbar.GridToolbarCtrl mnuResults;
        private ToolStripButton btnIncludeServices;
        #endregion

        /// <summary>
        /// No query runs here; the first data comes from Load.
        /// </summary>
        public frmZyskDlaDokumentow()
        {
            InitializeComponent();
            T.Translate(this);
        }
        #region Zdarzenia formularza

        private void frmZyskDlaDokumentow_Load(object sender, EventArgs e)
        {
            PreparePrintoutButtons(mnuResults);     // przygotuj drukowanie
            m_zdarzenia = true;
            OdswiezWyniki();
        }

        private void treDaty_WybranoDaty(object sender, EventArgs e)
        {
            OdswiezWyniki();
        }
        #endregion

        #region Zdarzenia Siatki
        private void frmZyskDlaDokumentow_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (mnuResults != null && !mnuResults.IsDisposed)
            {
                mnuResults.Dispose();
            }
        }

        private void grdResults_Resize(object sender, EventArgs e)
        {
            // Unbound grids are skipped because there is nothing to reload yet.
            if (grdResults.IsBinded)
            {
                grdResults.ReloadData(magazyn.DynamicGrid.UI.Controls.ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }
        #endregion
        
        /// <summary>
        /// Returns at once before Load; otherwise sets sums and hidden columns, then binds.
        /// </summary>
        private void OdswiezWyniki()
        {
            if (m_zdarzenia)
            {
                #region Uzupelnienie pol sumujacych
                // Pola sumujace
                if (Ustawienia.WidocznoscCenZakupuWMagazynie)
                {
                    grdResults.AddSummedColumn("Cena Zakupu", T.R("Cena zakupu razem:"));
                }
                else 
                {
                    // The column is removed from the sums as well as hidden, so neither it nor its
                    // total is shown.
                    grdResults.RemoveSummedColumn("Cena Zakupu");
                    grdResults.HideColumn("Cena Zakupu");
                }

                if (!Ustawienia.GrupyKosztow)
                {
                    grdResults.HideColumn("Grupa kosztów");
                }
                #endregion
                #region Uzupelnienie pol hintowych
                // Pola do wpisywania hintu
                mnuResults.ShowHintTextBox("Nr Dokumentu", 100);         
                #endregion
                #region Dodanie kolumn sumujacych
                // Sales price and profit are summed on every refresh, whatever the settings.
                grdResults.AddSummedColumn("Cena Sprzedaży", T.R("Cena sprzedaży razem:"));
                grdResults.AddSummedColumn("Zysk", T.R("Zysk razem:"));
                #endregion
                // The date range comes straight from the tree, and @IncludeServices from the
                // toggle.
                grdResults.BindFromFile("Raporty.ZyskDlaDokumentow.sql", "IDRuchuMagazynowego",
                                            new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id), 
                                            new SqlParameter("@dataMin", treDaty.DataOd),
                                            new SqlParameter("@dataMax", treDaty.DataDo),
                                            new SqlParameter("@IncludeServices", btnIncludeServices.Checked));
           }
        }

        private void grdResults_SelvaRioExceptionEventHandler(object sender, magazyn.Commons.Events.SelvaRioExceptionEventArgs e)
        {
            this.OnSelvaRioException(sender, e);
        }

        private void frmZyskDlaDokumentow_RefreshView(object sender, EventArgs e)
        {
            OdswiezWyniki();
        }

        protected override Dictionary<string, string> GenerateFieldsMap()
        {
            return new Dictionary<string, string>()
            {
                { T.R("Magazyn"), Magazyny.AktualnyMagazyn.Nazwa },
                { T.R("Data od"),treDaty.DataOd.ToShortDateString() },
                { T.R("Data do"), treDaty.DataDo.ToShortDateString() },
            };
        }

        /// <summary>
        /// With CheckOnClick the button's Checked state has already flipped when Click fires, so
        /// the query sees the new value.
        /// </summary>
        private void btnIncludeServices_Click(object sender, EventArgs e)
        {
            OdswiezWyniki();
        }

        private void mnuResults_BtnOpenClicked(object sender, magazyn.GridToolbar.UI.GridToolbarEventArgs e)
        {
            int IDRuchuMagazynowego = grdResults.GetSelectedRowID();
            // -1 means no row is selected, and then nothing is opened.
            if (IDRuchuMagazynowego == -1) return;
            Logika.DAO.Documents.DocumentDAOFactory.CreateDAO(RRM.Sprzedaz);

            Program.g_FormaGlowna.OtworzDokument(IDRuchuMagazynowego);
        }

        private void btnIncludeKWZ_CheckedChanged(object sender, EventArgs e)
        {
            OdswiezWyniki();
        }

        private void grdResults_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Double-click goes through the toolbar's open action, so it behaves like the Open
            // button.
            mnuResults.PerformOpenClick();

        }
    }
}
