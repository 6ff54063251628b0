/*
 * Shows assembly records in a paged grid, filtered by worker, status, product and a date range.
 * Each filter control, the form's Load and RefreshView events all funnel into ReloadElements,
 * which turns unselected combo IDs into -1 and rebinds the grid from a SQL file with those values.
 * Double-clicking a row looks up the assembly's document ID and asks the main form to open it.
 * GenerateFieldsMap turns the current filter choices into caption/value pairs.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.Forms.Base;
using magazyn.Commons.Events;
using magazyn.DynamicGrid.UI.Controls;

namespace magazyn.Forms.Reports
{
    /// <summary>
    /// Raport kompletacji
    /// </summary>
    public partial class frmAssemblyReport : SelvaRioReportForm
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public frmAssemblyReport()
        {
            // Must come first: the combos bound below and the grid are created here.
            InitializeComponent();

            T.Translate(this);

            // The worker list is limited by passing true only for @Pracownicy and false for the
            // other two account kinds.
            lormenexWorker.BindFromFile("Kontrahent.ComboTyp.sql", "IDKontrahenta", "Nazwa",
                new SqlParameter("@Pracownicy", true),
                new SqlParameter("@Dostawcy", false),
                new SqlParameter("@Odbiorcy", false),
                new SqlParameter("@SelectedAccountID", -1),
                new SqlParameter("@Lang", T.Language));

            lormenexStatus.BindFromFile("AssemblyState.Combo.sql", "IDAssemblyState", "Status");

            // Products are limited to the currently active warehouse through its ID.
            lormenexProduct.BindFromFile("Towar.Products.sql", "IDTowaru", "Nazwa",
                new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id),
                db.Par("@IncludeLibs", false));

            mnuAssemblyReport.ShowHintTextBox("Dokument", 100);
        }

        /// <summary>
        /// Each filter handler rebuilds the whole grid query, so every selection change causes a
        /// new bind.
        /// </summary>
        private void lormenexWorker_SelectedItemChanged(object sender, EventArgs e)
        {
            ReloadElements();
        }

        private void lormenexProduct_SelectedItemChanged(object sender, EventArgs e)
        {
            ReloadElements();
        }

        private void lormenexStatus_SelectedItemChanged(object sender, EventArgs e)
        {
            ReloadElements();
        }

        private void frmAssemblyReport_Load(object sender, EventArgs e)
        {
            // The first reload uses whatever date range the date tree starts with.
            PreparePrintoutButtons(mnuAssemblyReport);
            ReloadElements();
        }

        private void treDates_WybranoDaty(object sender, EventArgs e)
        {
            ReloadElements();
        }

        private void frmAssemblyReport_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The guard skips disposal when the toolbar is already gone, so closing never disposes
            // it twice.
            if (mnuAssemblyReport != null && !mnuAssemblyReport.IsDisposed)
            {
                mnuAssemblyReport.Dispose();
            }
        }

        /// <summary>
        /// Przeładuj elementy w zależności od filtra.
        /// </summary>
        private void ReloadElements()
        {
            // int.MinValue is the combos' empty selection (their designer default); it is sent as
            // -1. With no worker chosen, for example, @WorkerID receives -1.
            var workerId = lormenexWorker.SelectedID;
            if (workerId == int.MinValue)
            {
                workerId = -1;
            }

            var statusId = lormenexStatus.SelectedID;
            if (statusId == int.MinValue)
            {
                statusId = -1;
            }

            var productId = lormenexProduct.SelectedID;
            if (productId == int.MinValue)
            {
                productId = -1;
            }

            // Summary columns are re-registered on every reload, before the bind that fills them.
            dgElements.AddSummedColumn("Ilość", T.R("Ilość razem:"));
            dgElements.AddSummedColumn("Czas produkcji (min)", T.R("Czas produkcji (min) razem:"));

            // The setting is checked on each reload, so a change takes effect at the next refresh.
            if (!Ustawienia._WidocznoscCen())
            {
                dgElements.HideColumn("Cena");
            }

            if (!Ustawienia.Serie)
            {
                dgElements.HideColumn("");
                dgElements.HideColumn("");
            }

            // IDAssembly is the key column that the double-click handler later reads back from the
            // selected row.
            dgElements.BindFromFile("Raporty.Assembly.sql", "IDAssembly",
                new SqlParameter("@ProductID", productId),
                new SqlParameter("@StateID", statusId),
                new SqlParameter("@WorkerID", workerId),
                new SqlParameter("@DateFrom", treDates.DataOd),
                new SqlParameter("@DateTo", treDates.DataDo));
        }

        /// <summary>
        /// Otwórz dokument
        /// </summary>
        private void dgElements_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Uses the grid's selected row, not the cell in the event arguments.
            var row = dgElements.GetFirstSelectedRow();

            if (row.ContainsKey("IDAssembly"))
            {
                // A missing key value is passed as DBNull instead of null.
                var documentId = db.SqlIntQ("SELECT DocumentID FROM dbo.Assembly WHERE IDAssembly = @IDAssembly",
                    new SqlParameter("@IDAssembly", row["IDAssembly"] ?? DBNull.Value));

                // A negative result is not treated as a document, so nothing opens.
                if (documentId >= 0)
                {
                    Program.g_FormaGlowna.OtworzDokument(documentId);
                }
            }
        }

        private void dgElements_SelvaRioExceptionEventHandler(object sender, SelvaRioExceptionEventArgs e)
        {
            OnSelvaRioException(sender, e);

            // After the shared handling, the form closes itself when e.Serverd is set.
            if (e.Serverd)
            {
                Close();
            }
        }

        private void frmAssemblyReport_RefreshView(object sender, EventArgs e)
        {
            ReloadElements();
        }

        protected override Dictionary<string, string> GenerateFieldsMap()
        {
            // Empty combo text is replaced with an "all" caption, so every key always has a value.
            return new Dictionary<string, string>
                   {
                       {T.R("Kontrahent"), string.IsNullOrEmpty(lormenexWorker.Text) ? T.R("Wszyscy pracownicy") : lormenexWorker.Text},
                       {T.R("Data od"), treDates.DataOd.ToShortDateString()},
                       {T.R("Data do"), treDates.DataDo.ToShortDateString()},
                       {T.R("Produkt"), string.IsNullOrEmpty(lormenexProduct.Text) ? T.R("Wszystkie produkty") : lormenexProduct.Text},
                       {T.R("Magazyn"), Magazyny.AktualnyMagazyn.Nazwa},
                       {T.R("Status"), string.IsNullOrEmpty(lormenexStatus.Text) ? T.R("Wszystkie  statusy") : lormenexStatus.Text}
                   };
        }
    }
}
