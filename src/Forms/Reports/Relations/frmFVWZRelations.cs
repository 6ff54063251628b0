/*
 * Shows a report grid of sales documents filtered by document type, date range, warehouse and
 * contractor. The constructor fills the filter controls, and Load binds the grid for the first
 * time. After that, ReloadData rebinds the grid whenever the date tree, either combo or the
 * contractor box changes, or when RefreshView fires. Double-clicking a row or pressing the toolbar
 * Open button opens the selected document in the main form.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.Commons.Events;
using magazyn.Commons.Utils;
using magazyn.Forms.Base;
using magazyn.GridToolbar.UI;
using magazyn.Logika;
using magazyn.Logika.Binding;
using magazyn.Logika.Helpers;
using magazyn.Logika.Managers;
using magazyn.Properties;

namespace magazyn.Forms.Reports.Relations
{
    /// <summary>
    /// Formularz wyświetla relacje pomiędzy dokumentami finansowymi i dokumentami WZ, które posłużyły jako źródło pozycji magazynowych do dokumentów finansowych.
    /// <para>11.10.2013 - Utworzenie.</para>
    /// </summary>
    public partial class frmFVWZRelations : SelvaRioReportForm
    {
        public frmFVWZRelations()
        {
            this.InitializeComponent();

            T.Translate(this);

            foreach (var item in DocHlpr.GetInvoiceTypes())
            {
                var type = (RRM)item;
                // Only these seven sales types with a positive value are offered. Each entry shows
                // the translated type name and stores the numeric type as its value.
                if ((type == RRM.Faktura || type == RRM.Paragon || type == RRM.KorektaParagonu
                    || type == RRM.FakturaProforma || type == RRM.FakturaZaliczkowa || type == RRM.KorektaFaktury
                    || type == RRM.FakturaZaliczkowaKoncowa) && item > 0)
                {
                    cmbType.Items.Add(new ComboItem(T.R(DocumentTypeManager.Instance[type].Name), (int)type));
                }
            }

            // Selecting an item here fires ctrl_ValueChanged, but the grid is not yet bound, so no
            // query runs.
            ComboHelper.SelectItemWithValue(cmbType, (int)RRM.Faktura);

            // The list begins with a translated "all warehouses" entry, and rows are passed the
            // current user's ID.
            db.BindComboAll(this.cmbWarehouse
                , "Magazyn.Combo.sql"
                , "IDMagazynu"
                , "Nazwa"
                , " " + T.R("Wszystkie magazyny")
                , new SqlParameter("IDUzytkownika", Ustawienia.IdUzytkownika)
                );

            // ustaw domyslny magazyn
            this.cmbWarehouse.SelectedValue = Magazyny.AktualnyMagazyn.Id;

            // bind konrtahenci
            this.lormenexAccount.BindFromFile("Kontrahent.LORMENEXDocContractors.sql", "IDKontrahenta", "Nazwa");

            gridToolbar.ShowHintTextBox("Dokument sprzedaży", 150);
        }

        private void frmFVWZRelations_Load(object sender, EventArgs e)
        {
            PreparePrintoutButtons(gridToolbar);

            this.ReloadData();
        }

        private void ReloadData()
        {
            // Falls back to the invoice type when the combo has no selection, so @Type is always
            // set.
            int type = (int)RRM.Faktura;
            if (this.cmbType.SelectedItem != null)
                type = ((ComboItem)this.cmbType.SelectedItem).Value;

            // Columns are hidden before binding, so the value columns never appear when prices are
            // not visible.
            if (!Ustawienia._WidocznoscCen())
            {
                this.dgElements.HideColumn("Wartość Netto");
                this.dgElements.HideColumn("Wartość Brutto");
                this.dgElements.HideColumn("Wartość");
            }

            if (!Ustawienia.UseCurrenciesOnInvoicesAndOrders)
            {
                this.dgElements.HideColumn("Waluta dokumentu sprzedaży");
            }

            // The grid's key column is IDInvoice, and the query gets the date range, optional
            // contractor, type and warehouse. SqlUtils.NullableLORMENEX converts the contractor's
            // SelectedID, which starts at int.MinValue, before it is sent.
            this.dgElements.BindFromFile("Raporty.FVWZRelations.sql", "IDInvoice"
                , new SqlParameter("@DateMin", this.treDates.DataOd)
                , new SqlParameter("@DateMax", this.treDates.DataDo)
                , new SqlParameter("@AccountID", SqlUtils.NullableLORMENEX(this.lormenexAccount.SelectedID))
                , new SqlParameter("@Type", type)
                , new SqlParameter("@WarehouseID", this.cmbWarehouse.SelectedValue)
                );
        }

        private void ctrl_ValueChanged(object sender, EventArgs e)
        {
            // The designer starts IsBinded as false, so filter changes made before the first bind
            // in Load are ignored.
            if (this.dgElements.IsBinded == true)
            {
                this.ReloadData();
            }
        }

        private void dgElements_SelvaRioExceptionEventHandler(object sender, SelvaRioExceptionEventArgs e)
        {
            this.OnSelvaRioException(sender, e);

            // After the error is passed to the base form, the window closes only when Serverd is
            // true.
            if (e.Serverd == true)
                this.Close();
        }

        private void frmFVWZRelations_RefreshView(object sender, EventArgs e)
        {
            this.ReloadData();
        }

        protected override Dictionary<string, string> GenerateFieldsMap()
        {
            Dictionary<string, string> result = new Dictionary<string, string>();

            result[T.R("Magazyn")] = this.cmbWarehouse.Text;
            result[T.R("Data od")] = this.treDates.DataOd.ToShortDateString();
            result[T.R("Data do")] = this.treDates.DataDo.ToShortDateString();
            // With no contractor text, the printout shows a translated "all contractors" label
            // instead of an empty field.
            result[T.R("Kontrahent")] = string.IsNullOrEmpty(lormenexAccount.Text) ? T.R("Wszyscy kontrahenci") : lormenexAccount.Text;

            return result;
        }

        private void gridToolbar_BtnOpenClicked(object sender, GridToolbarEventArgs e)
        {
            this.OpenSelectedDocument();
        }

        private void OpenSelectedDocument()
        {
            int idSelectedDocument = this.dgElements.GetSelectedRowID();
            // A return value of -1 means no row is selected, so nothing is opened.
            if (idSelectedDocument == -1)
                return;

            var invoiceDao = new Logika.DAO.Documents.InvoiceDAO();
            // The document type is looked up from its ID, and the main form opens the document
            // with that type.
            Program.g_FormaGlowna.OtworzDokument(idSelectedDocument, invoiceDao.GetDocumentType(idSelectedDocument));
        }

        private void dgElements_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            this.OpenSelectedDocument();
        }
    }
    //end of class frmFVWZRelations
}
