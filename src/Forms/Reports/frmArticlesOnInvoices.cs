/*
 * Shows invoice lines in a grid, filtered by document type, status, item, contractor and a date
 * range from the date tree. The constructor fills the filter controls, Load binds the grid through
 * ReloadData, and each filter change or RefreshView rebuilds the query from the current control
 * values. ctrl_ValueChanged reloads only once the grid reports IsBinded, so filter events raised
 * during construction do not run a query. A double-click maps the selected invoice line to its
 * invoice and opens that document through the main form.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.Commons.Events;
using magazyn.Commons.Utils;
using magazyn.Controls.DedicatedColumns;
using magazyn.Forms.Base;
using magazyn.HintTextBoxNS;
using magazyn.Logika.Binding;

namespace magazyn.Forms.Reports
{
    /// <summary>
    /// OPIS: Klasa odpowiedzialna za obsługę listy towarów na fakturach dla poszczególnych klientów.
    /// </summary>
    public partial class frmArticlesOnInvoices : SelvaRioForm
    {
        #region Konstruktory

        /// <summary>
        /// Konstruktor ustawia elementy okna.
        /// </summary>
        public frmArticlesOnInvoices()
        {
            InitializeComponent();
            T.Translate(this);

            // Each item carries the movement-type enum value as an int. ReloadData and the
            // double-click handler cast SelectedItem back to ComboItem to read it.
            cmbType.Items.Add(new ComboItem(T.R("Faktura"), (int)RodzajRuchowMagazynowych.FS));
            cmbType.Items.Add(new ComboItem(T.R("Faktura proforma"), (int)RodzajRuchowMagazynowych.FP));
            cmbType.Items.Add(new ComboItem(T.R("Korekta faktury"), (int)RodzajRuchowMagazynowych.KF));

            db.BindCombo(cmbStatus, "Invoices.ComboStatusNull.sql", "IDInvoiceStatus", "Name");
            // The item list is limited to the warehouse that is current when the form is built. It
            // is not refreshed if that changes later.
            lormenexItem.BindFromFile("Towar.LORMENEXArticlesNoArchive.sql", "IDTowaru", "Nazwa", new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));
            lormenexAccount.BindFromFile("Kontrahent.LORMENEXDocContractors.sql", "IDKontrahenta", "Nazwa");

            // These assignments may raise SelectedIndexChanged. The designer starts dgElements
            // with IsBinded false, so ctrl_ValueChanged skips the reload here.
            cmbType.SelectedIndex = 0;
            cmbStatus.SelectedValue = 0;

            gridToolbar.ShowHintTextBox("Nazwa towaru", 100);
        }
        
        /// <summary>
        /// Metoda przeładowuje dane w formatce.
        /// </summary>
        private void ReloadData()
        {
            // Falls back to invoice (FS) when no type is selected.
            int Type = (int)RodzajRuchowMagazynowych.FS;

            if (cmbType.SelectedItem != null)
                Type = ((ComboItem) cmbType.SelectedItem).Value;

            // Column hiding is decided again on every reload from the current settings.
            if (!Ustawienia._WidocznoscCen())
            {
                dgElements.HideColumn("Wartość Netto");
                dgElements.HideColumn("Wartość Brutto");
                dgElements.HideColumn("Stawka VAT");
            }

            if (!Ustawienia.RodzajeTransportu)
            {
                dgElements.HideColumn("Rodzaj transportu");
                dgElements.HideColumn("Numer transportu");
            }

            dgElements.Session.KeyMode = DalnoZa.Utils.SessionKeyModes.Strong;
            // Filter values are read from the controls at call time. Status is sent as the combo
            // text, while item and contractor are sent as their SelectedID, which the designer
            // initializes to int.MinValue. Each of these goes through a SqlUtils helper before it
            // reaches its parameter.
            dgElements.BindFromFile(
                "Raporty.ItemsForInvoices.sql", "IDInvoiceLine",
                new SqlParameter("@Status", SqlUtils.Nullable(cmbStatus.Text)),
                new SqlParameter("@IDItem", SqlUtils.NullableLORMENEX(lormenexItem.SelectedID)),
                new SqlParameter("@Type", Type),
                new SqlParameter("DateFrom", treDates.DataOd),
                new SqlParameter("@DateTo", treDates.DataDo),
                new SqlParameter("@IDAccount", SqlUtils.NullableLORMENEX(lormenexAccount.SelectedID))
            );
        }

        #endregion
        #region Zdarzenia

        /// <summary>
        /// Zdarzenie jest uruchamiane podczas ładowania okna.
        /// </summary>
        /// <param name="sender">Obiekt wywołujący zdarzenie.</param>
        /// <param name="e">Argumenty zdarzenia.</param>
        private void frmArticlesOnInvoices_Load(object sender, EventArgs e)
        {
            ReloadData();
        }

        /// <summary>
        /// Zdarzenie wykonuje się zawsze wtedy jak dokona się zmiana wartości w kontrolce.
        /// </summary>
        /// <param name="sender">Obiekt wywołujący zdarzenie.</param>
        /// <param name="e">Argumenty zdarzenia.</param>
        private void ctrl_ValueChanged(object sender, EventArgs e)
        {
            if (dgElements.IsBinded)
            {
                ReloadData();
            }
        }

        private void dgElements_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            var rows = dgElements.GetSelectedRowsIDs();
            // Acts only when exactly one row is selected and its key is an int invoice line ID.
            if ((rows != null) && (rows.Count == 1) && (rows[0] is int))
            {
                int Type = (int)RodzajRuchowMagazynowych.FS;

                if (cmbType.SelectedItem != null)
                    Type = ((ComboItem)cmbType.SelectedItem).Value;

                // A result of -1 is treated as no invoice found, and nothing is opened.
                int IDInvoice = db.SqlIntQ("SELECT IDInvoice FROM InvoiceLines WHERE IDInvoiceLine = @IDInvoiceLine", new SqlParameter("@IDInvoiceLine", rows[0]));
                if (IDInvoice != -1)
                {
                    // The document type comes from the type filter, not from the row. The grid
                    // query filters by that same type, so the two match.
                    Program.g_FormaGlowna.OtworzDokument(IDInvoice, (RodzajRuchowMagazynowych)Type);
                }
            }
        }

        /// <summary>
        /// Metoda wywoływana po dwukliku w komórkę siatki.
        /// </summary>
        /// <param name="sender">Obiekt wywołujący zdarzenie.</param>
        /// <param name="e">Argumenty zdarzenia.</param>
        private void dgElements_DoubleClick(object sender, EventArgs e)
        {

        }

        private void dgElements_SelvaRioExceptionEventHandler(object sender, SelvaRioExceptionEventArgs e)
        {
            OnSelvaRioException(sender, e);

            // The exception is always passed to OnSelvaRioException first. The window closes only
            // when e.Serverd is set.
            if (e.Serverd)
            {
                Close();
            }
        }
        #endregion
        /// <summary>
        /// Unlike ctrl_ValueChanged, this reloads without checking IsBinded.
        /// </summary>
        private void frmArticlesOnInvoices_RefreshView(object sender, EventArgs e)
        {
            ReloadData();
        }
    }
}
