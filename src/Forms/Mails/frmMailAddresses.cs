/*
 * Lets the user view, add and delete e-mail addresses listed in a grid. Load shows a search box on
 * the toolbar and binds the grid through ReloadData, which every successful add or delete calls
 * again, while RefreshView reloads in place and keeps the current page and selection. Adding
 * prompts for text and reopens the prompt after invalid input. Deleting asks for confirmation and
 * then removes each selected ID through the DAO singleton. Closing the form disposes the toolbar.
 */
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Base;
using magazyn.Forms.Utils;
using magazyn.GridToolbar.UI;
using magazyn.Logika.DAO;
using magazyn.Properties;
using System;
using System.Windows.Forms;

namespace magazyn.Forms.Mails {
    public partial class frmMailAddresses : SelvaRioForm {
        public frmMailAddresses() {
            // The designer creates the controls here, so it must run before the form is passed to
            // T.Translate.
            InitializeComponent();
            T.Translate(this);
        }

        private void frmMailAddresses_Load(object sender, EventArgs e) {
            // wyświetlenie pola wyszukiwania
            this.gridToolbar.ShowHintTextBox("eMailAddress", 150);

            // Binding happens after the search box is set up on the toolbar.
            this.ReloadData();
        }

        private void ReloadData() {
            // The second argument names the ID column. The delete handler reads the selected row
            // IDs as int keys for MailAddressesDAO.
            dgMails.BindFromFile("eMailAddresses.Elements.sql", "IDeMailAddress");
        }

        private void gridToolbar_BtnDeleteRowClicked(object sender, GridToolbarEventArgs e) {
            // With no selection the handler returns before asking, so nothing is deleted.
            if (e.SelectedRowsIDs == null || e.SelectedRowsIDs.Count == 0)
                return;

            // sprawdzenie czy usunąć
            if (MsgBox.ShowQuestion("Czy na pewno chcesz usunąć zaznaczone wiersze?") != DialogResult.Yes)
                return;

            try {
                // usunięcie adresów
                foreach (int i in e.SelectedRowsIDs) {
                    // Each ID is cast to int. An exception stops the loop and skips the reload
                    // below, so rows deleted before the error can still show until the next
                    // refresh.
                    MailAddressesDAO.Instance.Delete(i);
                }
                this.ReloadData();
            }
            catch (Exception ex) {
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }
        }

        private void frmMailAddresses_FormClosed(object sender, FormClosedEventArgs e) {
            if (gridToolbar != null && !gridToolbar.IsDisposed)
                gridToolbar.Dispose();
        }

        private void frmMailAddresses_RefreshView(object sender, EventArgs e) {
            // Before Load has bound the grid there is nothing to reload, so the refresh is
            // skipped.
            if (dgMails.IsBinded)
                dgMails.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
        }

        private void gridToolbar_BtnAddRowClicked(object sender, GridToolbarEventArgs e) {
            try {
                // wprowadzenie adresu
                frmTextInput frmInput = new frmTextInput(T.R("Nowy adres e-mail"), T.R("Adres e-mail"), "@", 255);
                if (frmInput.ShowDialog(this) == DialogResult.OK) {
                    // A null Result becomes an empty string, which the next check rejects.
                    string text = frmInput.Result?.ToString() ?? "";                    
                    if (text == "" || !text.Contains("@")) { 
                        MsgBox.ShowWarning("Nieporawny adres e-mail.");
                        // After the warning the handler calls itself to reopen the prompt. For
                        // example, "abc" fails the "@" check, shows the warning and opens a new
                        // dialog. Cancelling that dialog ends the chain without adding anything.
                        gridToolbar_BtnAddRowClicked(sender, e);
                        return;
                    }
                    // dodanie nowego adresu
                    MailAddressesDAO.Instance.Add(text);
                    this.ReloadData();
                }
            }
            catch (Exception ex) {
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }
        }
    }
}
