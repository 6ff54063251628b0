/*
 * Lists VAT rates in a paged grid and opens frmVatRateEdit to add or edit one. The grid is bound
 * from a SQL file keyed by IDVatRate. Each toolbar handler first checks that the grid is bound,
 * and delete and edit then act on exactly one selected ID. Add, edit and the form's refresh event
 * reload the grid and keep the selection, while delete reloads without it. When a delete fails,
 * the code looks for an order, invoice or product that still uses the rate and names it in the
 * warning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using magazyn.GridToolbar.UI;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Base;
using magazyn.Logika.Model;
using magazyn.Controls;

namespace magazyn.Forms.VatRates
{
    public partial class frmVatRates : SelvaRioForm
    {
        public frmVatRates()
        {
            InitializeComponent();
            T.Translate(this);
        }

        private void frmVatRates_Load(object sender, EventArgs e)
        {
            // IDVatRate is the key column, so GetSelectedRowsIDs returns rate IDs, which the
            // handlers below cast to int.
            dgElements.BindFromFile("VatRates.Elements.sql", "IDVatRate");
        }

        private void gridToolbar_BtnAddRowClicked(object sender, GridToolbarEventArgs e)
        {
            if (!dgElements.IsBinded) return;

            frmVatRateEdit frm = new frmVatRateEdit();
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                dgElements.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }

        private void gridToolbar_BtnDeleteRowClicked(object sender, GridToolbarEventArgs e)
        {
            if (!dgElements.IsBinded) return;

            System.Collections.Generic.List<object> ids = dgElements.GetSelectedRowsIDs();
            // Only a single selected row is handled; with no rows or several rows, nothing
            // happens.
            if (ids.Count != 1) return;

            if (MsgBox.ShowQuestion("Czy na pewno chcesz usun\u0105\u0107 zaznaczone wiersze?")
                != System.Windows.Forms.DialogResult.Yes) return;

            int vatId = (int)ids[0];
            // A false result from the delete script is treated as a blocked delete, and the
            // lookups below search for what still refers to the rate.
            if (!db.SqlNonQuery("VatRates.Delete.sql", new System.Data.SqlClient.SqlParameter("@IDVatRate", vatId)))
            {
                // try find depending object

                object res = null;
                string context = null; // "dokumencie" or "towarze"

                // check in orders
                res = db.SqlObjectQ("select Orders.Number from dbo.OrderLines INNER JOIN dbo.Orders ON Orders.IDOrder = OrderLines.IDOrder WHERE OrderLines.IDVat = @IDVat",
                    new System.Data.SqlClient.SqlParameter("@IDVat", vatId));
                // Orders and invoices share this document label, while the product lookup replaces
                // it before its query.
                context = T.R("dokumencie");

                // check in invoices
                if (res == null)
                    res = db.SqlObjectQ("select Invoices.Number from InvoiceLines INNER JOIN Invoices ON Invoices.IDInvoice = InvoiceLines.IDInvoice WHERE InvoiceLines.IDVat = @IDVat",
                        new System.Data.SqlClient.SqlParameter("@IDVat", vatId));
                
                // check in goods
                if (res == null)
                {
                    context = T.R("towarze");
                    res = db.SqlObjectQ("select Nazwa FROM Towar WHERE IDVatRate = @IDVat",
                        new System.Data.SqlClient.SqlParameter("@IDVat", vatId));
                }

                // If no dependent row is found, a generic warning is shown; otherwise the warning
                // names the document number or product found.
                if (res == null)
                    MsgBox.ShowWarning("Nie uda\u0142o si\u0119 usun\u0105\u0107 stawki VAT ze wzgl\u0119du na zale\u017cno\u015bci w bazie danych.");
                else
                    MsgBox.ShowWarning("Nie uda\u0142o si\u0119 usun\u0105\u0107 stawki VAT gdy\u017c jest u\u017cywana na @1: @2", context, res);
            }
            // Runs after both success and failure, and drops the selection because the deleted row
            // may be gone.
            dgElements.ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection);
        }

        private void gridToolbar_BtnEditRowClicked(object sender, GridToolbarEventArgs e)
        {
            if (!dgElements.IsBinded) return;

            List<object> ids = dgElements.GetSelectedRowsIDs();
            if (ids.Count != 1) return;

            // Opens a new dialog for the selected ID; the grid reloads only when the dialog
            // returns OK.
            frmVatRateEdit frm = new frmVatRateEdit((int)ids[0]);
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                dgElements.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }

        private void frmVatRates_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Disposes the toolbar explicitly when the form closes, unless it is already disposed.
            if (gridToolbar != null && !gridToolbar.IsDisposed)
                gridToolbar.Dispose();
        }

        private void frmVatRates_RefreshView(object sender, EventArgs e)
        {
            // Reloads only when the grid is bound, keeping the current page and selection.
            if (dgElements.IsBinded)
            {
                dgElements.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }
	}
}
