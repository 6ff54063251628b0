/*
 * Lists sent e-mail messages in a grid and lets the user open or delete them. In vindication mode
 * it shows one account's messages and hides the delete buttons. ReloadData rebinds the grid with
 * three SQL parameters: user, account and vindication flag. The user filter is cleared when the
 * user has the ViewAllMails setting or the form is in vindication mode. Single-row delete and
 * delete-all both pass their IDs to DeleteMessages and then reload. DeleteMessages asks one extra
 * question before removing the first vindication message.
 */
using magazyn.Commons.Utils;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Base;
using magazyn.GridToolbar.UI;
using magazyn.Logika.DAO;
using magazyn.Properties;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace magazyn.Forms.Mails {
    public partial class frmMails : SelvaRioForm {
        /// <summary>
        /// Only the parameterized constructor sets this. The parameterless one leaves it false.
        /// </summary>
        public bool IsVindication { get; set; }

        public int AccountID { get; set; } = -1;

        public frmMails(bool isVindication, int accountID) {
            this.IsVindication = isVindication;
            this.AccountID = accountID;
            InitializeComponent();
            T.Translate(this);

            // This must come after InitializeComponent, which creates both controls and sets
            // ShowBtnDeleteRow to true. The chained assignment hides the delete-all button and the
            // row-delete button together.
            if (isVindication) 
                this.btnDeleteAll.Visible = this.gridToolbar.ShowBtnDeleteRow = false;
        }

        public frmMails() {
            InitializeComponent();
            T.Translate(this);
        }

        private void frmMails_Load(object sender, EventArgs e) {
            // wyświetlenie pola wyszukiwania
            this.gridToolbar.ShowHintTextBox("Tytuł", 150);

            this.ReloadData();
        }

        private void ReloadData() {
            // jeżeli nie mamy dostępu do upowaznienia ViewAllMails, wyświetlamy tylko wiadomości wysłane przez zalogowanego użytkownika
            object userID = Ustawienia.IdUzytkownika;
            // The permission check runs first even in vindication mode. For example, a user
            // without ViewAllMails outside vindication mode gets @UserID set to their own ID.
            // Otherwise the parameter is DBNull.
            if (PermissionsDAO.Instance.IsSettingAllowed("ViewAllMails") || this.IsVindication)
                userID = DBNull.Value;

            dgMails.BindFromFile("MailMessages.Elements.sql", "IDMailMessage",
                new SqlParameter("@UserID", userID),
                db.Par("@AccountID", SqlUtils.Nullable(this.AccountID)),
                db.Par("@IsVindication", this.IsVindication));
        }

        private void gridToolbar_BtnDeleteRowClicked(object sender, GridToolbarEventArgs e) {
            if (e.SelectedRowsIDs == null || e.SelectedRowsIDs.Count == 0)
                return;

            // sprawdzenie czy usunąć
            if (MsgBox.ShowQuestion("Czy na pewno chcesz usunąć zaznaczone wiersze?") != DialogResult.Yes)
                return;

            this.DeleteMessages(e.SelectedRowsIDs);
            // DeleteMessages catches its own errors, so the grid reloads even after a failure or a
            // stop partway through.
            this.ReloadData();
        }

        private void DeleteMessages(List<object> ids) {
            try {
                bool confirmed = false;
                foreach (int i in ids) {
                    // The confirmed flag limits the question to the first vindication message in
                    // each call. For example, with IDs 5, 7 and 9 where only 7 is vindication: 5
                    // is deleted, then the question appears. Answering No breaks the loop, so 7
                    // and 9 stay.
                    if (MailMessagesDAO.Instance.IsVindication(i) && !confirmed) {
                        if(MsgBox.ShowQuestion("Uwaga: usunięcie wiadomości dotyczącej windykacji zaburzy numerację następnych wiadomości do tego kontrahenta. Czy na pewno chcesz kontynuować?") == DialogResult.No)
                            break;
                        confirmed = true;
                    }
                    // An exception here stops the loop. IDs already processed stay deleted.
                    MailMessagesDAO.Instance.Delete(i);
                }
            }
            catch (Exception ex) {
                MsgBox.ShowError(ex, "Nie udało się usunąć wiadomości: @1", ex.Message);
            }
        }

        private void gridToolbar_BtnOpenClicked(object sender, GridToolbarEventArgs e) {
            // The value -1 means no row is selected.
            if (e.SelectedRowID == -1)
                return;

            // otwarcie wiadomości
            frmSendEmail frmWiadomosc = new frmSendEmail(e.SelectedRowID);
            // The dialog opens modally with this form as owner. The grid is not reloaded
            // afterwards.
            frmWiadomosc.ShowDialog(this);
        }

        private void btnDeleteAll_Click(object sender, EventArgs e) {
            // sprawdzenie czy usunąć
            if (MsgBox.ShowQuestion("Czy na pewno chcesz usunąć wszystkie wiadomości?") != DialogResult.Yes)
                return;

            // Every row ID the grid reports is passed in, not just the selection.
            this.DeleteMessages(dgMails.FetchAllRowsIDs());
            this.ReloadData();
        }

        private void frmMails_FormClosed(object sender, FormClosedEventArgs e) {
            if (gridToolbar != null && !gridToolbar.IsDisposed)
                gridToolbar.Dispose();
        }

        private void frmMails_RefreshView(object sender, EventArgs e) {
            // The refresh is skipped until Load has bound the grid.
            if (dgMails.IsBinded)
                dgMails.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
        }
    }
}
