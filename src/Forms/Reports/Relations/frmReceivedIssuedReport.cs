/*
 * Shows a grid of warehouse movement elements, loaded from the "Raporty.ReceivedIssued.sql" query
 * and filtered by the date range picked in the date tree, an optional item and either the current
 * warehouse or all warehouses. Each filter change, the Load event and the RefreshView event all
 * call ReloadElements, which rebuilds the SQL parameters from the controls' current state through
 * GetParams. Double-clicking a row finds the document that owns the selected element and opens it.
 * GenerateFieldsMap describes the same filters as text for printouts.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.Commons.Events;
using magazyn.Forms.Base;
using magazyn.GridToolbar;

namespace magazyn.Forms.Reports.Relations
{
    public partial class frmReceivedIssuedReport : SelvaRioReportForm
    {
        public frmReceivedIssuedReport()
        {
            InitializeComponent();
            T.Translate(this);
            // The item list is bound once, with the warehouse id current at construction, so it
            // does not change when the all-warehouses checkbox is toggled.
            lormenexItem.BindFromFile("Towar.LORMENEXArticlesNoArchive.sql", "IDTowaru", "Nazwa", new[] { new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id) });
            mnuReport.ShowHintTextBox("Dokument Wydania", GridToolbarHintTextBoxColumns.Number);
        }

        /// <summary>
        /// The summed columns are registered before the first ReloadElements, so the totals already
        /// exist when the first data arrives.
        /// </summary>
        private void frmAssemblyReport_Load(object sender, EventArgs e)
        {
            PreparePrintoutButtons(mnuReport);
            dgElements.AddSummedColumn("Wartość dostarczona", "Łączna wartość dostaw: ");
            dgElements.AddSummedColumn("Wartość wydana", "Łączna wartość wydań: ");
            ReloadElements();
        }

        private void lormenexWorker_SelectedItemChanged(object sender, EventArgs e)
        {
            ReloadElements();
        }

        private void lormenexProduct_SelectedItemChanged(object sender, EventArgs e)
        {
            ReloadElements();
        }

        private void treDates_WybranoDaty(object sender, EventArgs e)
        {
            ReloadElements();
        }

        private void frmAssemblyReport_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (mnuReport != null && !mnuReport.IsDisposed)
                mnuReport.Dispose();
        }

        private SqlParameter[] GetParams()
        {
            var ItemId = -1;
            if (lormenexItem.SelectedID != int.MinValue)
            {
                ItemId = lormenexItem.SelectedID;
            }
            return new List<SqlParameter>
            {
                new SqlParameter("@DateFrom", treDates.DataOd),
                new SqlParameter("@DateTo", treDates.DataDo),
                new SqlParameter("@ItemID", ItemId),
                new SqlParameter("@MagID", chkAllWarehouses.Checked ? -1 : Magazyny.AktualnyMagazyn.Id)
            }.ToArray();
        }

        private void ReloadElements()
        {
            // The key column IDElementuRuchuMagazynowego is the same column the double-click
            // handler reads from the selected row.
            dgElements.BindFromFile("Raporty.ReceivedIssued.sql", "IDElementuRuchuMagazynowego", GetParams());
        }

        private void dgElements_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            var result = dgElements.GetFirstSelectedRow();
            if (result.ContainsKey("IDElementuRuchuMagazynowego")) {
                // The element id is mapped to its parent document id, and a null cell value is
                // passed as DBNull.Value.
                var documentId =  db.SqlIntQ("SELECT IDRuchuMagazynowego FROM ElementRuchuMagazynowego WHERE IDElementuRuchuMagazynowego = @IDElementu", new SqlParameter[] { new SqlParameter("@IDElementu", result["IDElementuRuchuMagazynowego"] ?? DBNull.Value) });
                // A negative document id is not opened.
                if (documentId >= 0) { 
                    Program.g_FormaGlowna.OtworzDokument(documentId);
                }
            }
        }

        private void dgElements_SelvaRioExceptionEventHandler(object sender, SelvaRioExceptionEventArgs e)
        {
            OnSelvaRioException(sender, e);
            // Closing the form here follows the handler's flag after OnSelvaRioException has run.
            if (e.Serverd)
                Close();
        }

        private void chkAllWarehouses_CheckedChanged(object sender, EventArgs e)
        {
            ReloadElements();
        }

        private void frmReceivedIssuedReport_RefreshView(object sender, EventArgs e)
        {
            ReloadElements();
        }

        protected override Dictionary<string, string> GenerateFieldsMap()
        {
            return new Dictionary<string, string>
            {
                [T.R("Towar")] = string.IsNullOrEmpty(lormenexItem.Text) ? T.R("Wszystkie towary") : lormenexItem.Text,
                [T.R("Magazyn")] = chkAllWarehouses.Checked ? T.R("Wszystkie magazyny") : Magazyny.AktualnyMagazyn.Nazwa,
                [T.R("Data od")] = treDates.DataOd.ToShortDateString(),
                [T.R("Data do")] = treDates.DataDo.ToShortDateString()
            };
        }
    }
}
