/*
 * Shows a grid report filtered by a date range, an optional contractor and either the current
 * warehouse or all warehouses. Data comes from the Raporty.WZFVRelations.sql query, with
 * IDRuchuMagazynowego as the row key. The constructor prepares the controls and Load does the
 * first bind. After that, each filter change, and each RefreshView event, calls ReloadData again.
 * The Open button and a double-click on a row both go through OpenSelectedDocument.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using magazyn.Commons.Events;
using magazyn.Commons.Utils;
using magazyn.Forms.Base;

namespace magazyn.Forms.Reports.Relations
{
    public partial class frmWZFVRelations : SelvaRioReportForm
    {
        #region Constructors and Destructors

        public frmWZFVRelations()
        {
            // Controls must exist before Translate and the binding calls below can reach them.
            InitializeComponent();

            T.Translate(this);

            // The contractor picker is filled from its own SQL file, with IDKontrahenta as the id
            // column and Nazwa as the shown text.
            lormenexAccount.BindFromFile("Kontrahent.LORMENEXDocContractors.sql", "IDKontrahenta", "Nazwa");

            gridToolbar.ShowHintTextBox("Dokument WZ/Kor", 150);
        }

        #endregion Constructors and Destructors

        #region Methods

        /// <summary>
        /// The first query runs here rather than in the constructor, after the printout buttons are
        /// set up on the toolbar.
        /// </summary>
        private void frmWZFVRelations_Load(object sender, EventArgs e)
        {
            PreparePrintoutButtons(gridToolbar);

            ReloadData();
        }

        /// <summary>
        /// Each call hides columns according to current settings, then rebinds the grid with all
        /// five filter values read fresh from the controls.
        /// </summary>
        private void ReloadData()
        {
            if (!Ustawienia._WidocznoscCen())
            {
                dgElements.HideColumn("Wartość Netto");
                dgElements.HideColumn("Wartość Brutto");
                dgElements.HideColumn("Wartość");
                dgElements.HideColumn("Stawka VAT");
            }

            if (!Ustawienia.RodzajeTransportu)
            {
                dgElements.HideColumn("Rodzaj transportu");
                dgElements.HideColumn("Numer transportu");
            }

            if (!Ustawienia.UseCurrenciesOnInvoicesAndOrders)
            {
                dgElements.HideColumn("Waluta faktury");
            }

            // When no contractor is chosen, NullableLORMENEX converts the HintTextBox's unselected id
            // into a parameter value. WarehouseID is always sent, even when AllWarehouses is set.
            dgElements.BindFromFile("Raporty.WZFVRelations.sql", "IDRuchuMagazynowego",
                                    new System.Data.SqlClient.SqlParameter("@DateMin", treDates.DataOd),
                                    new System.Data.SqlClient.SqlParameter("@DateMax", treDates.DataDo),
                                    new System.Data.SqlClient.SqlParameter("@AccountID", SqlUtils.NullableLORMENEX(lormenexAccount.SelectedID)),
                                    new System.Data.SqlClient.SqlParameter("@AllWarehouses", chkAllWarehouses.Checked),
                                    new System.Data.SqlClient.SqlParameter("@WarehouseID", Magazyny.AktualnyMagazyn.Id)
                                    );
        }

        private void ctrl_ValueChanged(object sender, EventArgs e)
        {
            // Change events that fire before the first bind in Load are ignored. After that, every
            // filter change reruns the query.
            if (dgElements.IsBinded)
            {
                ReloadData();
            }
        }

        private void dgElements_SelvaRioExceptionEventHandler(object sender, SelvaRioExceptionEventArgs e)
        {
            OnSelvaRioException(sender, e);
            // When the event args set Serverd, the form closes once the base handling is done.
            if (e.Serverd)
                this.Close();
        }

        private void frmWZFVRelations_RefreshView(object sender, EventArgs e)
        {
            this.ReloadData();
        }

        /// <summary>
        /// Builds the printout header. An empty contractor text prints the all-contractors label,
        /// and the checkbox switches the warehouse entry to the all-warehouses label.
        /// </summary>
        protected override Dictionary<string, string> GenerateFieldsMap()
        {
            return new Dictionary<string, string>
                {
                    {T.R("Magazyn"), (chkAllWarehouses.Checked) ? T.R("Wszystkie magazyny") : Magazyny.AktualnyMagazyn.Nazwa},
                    {T.R("Data od"), treDates.DataOd.ToShortDateString()},
                    {T.R("Data do"), treDates.DataDo.ToShortDateString()},
                    {T.R("Kontrahent"), string.IsNullOrEmpty(lormenexAccount.Text) ? T.R("Wszyscy kontrahenci") : lormenexAccount.Text}
                };
        }

        private void gridToolbar_BtnOpenClicked(object sender, GridToolbar.UI.GridToolbarEventArgs e)
        {
            OpenSelectedDocument();
        }

        private void OpenSelectedDocument()
        {
            int dokumentID = dgElements.GetSelectedRowID();

            // -1 means no row is selected, so nothing is opened.
            if (dokumentID != -1)
            {
                Program.g_FormaGlowna.OtworzDokument(dokumentID);
            }
        }

        private void dgElements_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            OpenSelectedDocument();
        }

        #endregion Methods
    }
}
