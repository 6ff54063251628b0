using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Base;
using magazyn.DalnoZa.Utils;
using magazyn.GridToolbar.UI;

namespace magazyn.Forms
{
    /// <summary>
    /// OPIS: Klasa odpowiedzialna za obsługę stawek VAT.
    /// </summary>
    public partial class frmVatRates : SelvaRioForm
    {
        #region Konstruktory

        /// <summary>
        /// Konstruktor
        /// </summary>
        public frmVatRates()
        {
            InitializeComponent();
            T.Translate(this);
        }

        #endregion

        #region Zdarzenia okna frmVatRates

        /// <summary>
        /// Zdarzenie generowane podczas ładowania okna frmVatRates.
        /// </summary>
        /// <param name="sender">obiekt generujący zdarzenie</param>
        /// <param name="e">argumenty zdarzenia</param>
        private void frmVatRates_Load(object sender, EventArgs e)
        {
            // IDVatRate is the key column. The delete and edit handlers read the selected IDs from
            // it and unbox them as int.
            dgElements.BindFromFile("VatRates.Elements.sql", "IDVatRate");
        }

        /// <summary>
        /// Zdarzenie wywoływane podczas zamykania okna.
        /// </summary>
        /// <param name="sender">obiekt generujący zdarzenie</param>
        /// <param name="e">argumenty zdarzenia</param>
        private void frmVatRates_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (gridToolbar != null && !gridToolbar.IsDisposed)
            {
                gridToolbar.Dispose();
            }
        }

        /// <summary>
        /// Zdarzenie generowane po wywołaniu przycisku Dodaj.
        /// </summary>
        /// <param name="sender">obiekt generujący zdarzenie</param>
        /// <param name="e">argumenty zdarzenia</param>
        private void gridToolbar_BtnAddRowClicked(object sender, GridToolbarEventArgs e)
        {
            // The toolbar can fire before Load binds the grid. With nothing bound, there is
            // nothing to add to or reload.
            if (!dgElements.IsBinded)
                return;

            frmVatRateEdit frmEdit = new frmVatRateEdit();

            if (frmEdit.ShowDialog() == DialogResult.OK)
                dgElements.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
        }

        /// <summary>
        /// Zdarzenie generowane po wywołaniu przycisku Usuń.
        /// </summary>
        /// <param name="sender">obiekt generujący zdarzenie</param>
        /// <param name="e">argumenty zdarzenia</param>
        private void gridToolbar_BtnDeleteRowClicked(object sender, GridToolbarEventArgs e)
        {
            if (!dgElements.IsBinded)
                return;

            List<object> Ids = dgElements.GetSelectedRowsIDs();

            if (Ids.Count != 1) //Obecnie można usunąć tylko pozycję jednoczęściową.
                return;

            // Unboxing throws if the IDVatRate key column does not come back as an int.
            int IDVatRate = (int)Ids[0];

            SqlParameter[] sqlParameters = { new SqlParameter("@IDVatRate", IDVatRate) };
            // A false result means the rate was not deleted. The lookups below change nothing;
            // they only look for something to name in the warning.
            if (!db.SqlNonQuery("VatRates.Delete.sql", sqlParameters))
            {
                object result = null;
                string ObjectName = null;
                result = db.SqlObjectQ(
                    "select Orders.Number from dbo.OrderLines INNER JOIN dbo.Orders ON Orders.IDOrder = OrderLines.IDOrder WHERE OrderLines.IDVat = @IDVat",
                    new SqlParameter("@IDVat", IDVatRate)
                    );
                ObjectName = T.R("dokumencie");

                // Orders are checked before invoices. Both keep the label "dokumencie", so the
                // warning does not say which kind of document was found.
                if (result == null) // sprawdzić pozostałe dokumenty
                    result = db.SqlObjectQ(
                        "select Invoices.Number from InvoiceLines INNER JOIN Invoices ON Invoices.IDInvoice = InvoiceLines.IDInvoice WHERE InvoiceLines.IDVat = @IDVat",
                        new SqlParameter("@IDVat", IDVatRate)
                        );

                // Products are checked only when no document uses the rate, so a rate used by both
                // is reported as blocked by a document.
                if (result == null) // sprawdzić towary
                {
                    ObjectName = T.R("towarze");
                    result = db.SqlObjectQ(
                        @"select Nazwa FROM Towar WHERE IDVatRate = @IDVat",
                        new SqlParameter("@IDVat", IDVatRate)
                        );

                }
                // Null here means none of the three lookups found a row, so only the generic
                // warning can be shown.
                if (result == null)
                    MsgBox.ShowWarning("Nie udało się usunąć stawki VAT ze względu na zależności w bazie danych.");
                else
                    MsgBox.ShowWarning("Nie udało się usunąć stawki VAT gdyż jest używana na @1: @2", ObjectName, result);

            }

            // Runs whether or not the delete succeeded, and drops the selection because the
            // selected row may no longer exist.
            dgElements.ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection);
        }

        /// <summary>
        /// Zdarzenie generowane po wywołaniu przycisku Edytuj.
        /// </summary>
        /// <param name="sender">obiekt generujący zdarzenie</param>
        /// <param name="e">argumenty zdarzenia</param>
        private void gridToolbar_BtnEditRowClicked(object sender, GridToolbarEventArgs e)
        {
            if (!dgElements.IsBinded)
                return;

            List<object> Ids = dgElements.GetSelectedRowsIDs();

            if (Ids.Count != 1) //Obecnie można zmienić tylko pozycję jednoczęściową.
                return;

            frmVatRateEdit frmEdit = new frmVatRateEdit((int)Ids[0]);

            if (frmEdit.ShowDialog() == DialogResult.OK)
                dgElements.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
        }

        /// <summary>
        /// Obsługa zdarzenia odświeżenia okna. Okno przeładuje dane w formatce.
        /// </summary>
        /// <param name="sender">Obiekt wywołujący zdarzenie.</param>
        /// <param name="e">Argumenty zdarzenia.</param>
        private void frmVatRates_RefreshView(object sender, EventArgs e)
        {
            // The refresh can arrive before Load has bound the grid; reloading is skipped until
            // then.
            if (dgElements.IsBinded)
            {
                dgElements.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }

        #endregion
    }
}
