/*
 * Disposes the form's components and sets the blockade button, the block and unblock menu items
 * and the status bar from the document's blocked flag and the current user.
 */
using System.Windows.Forms;

namespace magazyn.Forms.Documents.WarehouseTransfer
{
    partial class frmDocumentEdit
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void RefreshBlockadeButton()
        {
            // Blocked shows "Aktywna" with the stop image, otherwise "Nieaktywna" with the
            // accepted image.
            if (this.Dao.IsBlockedFlagSet(this.DocID))
            {
                this.btnBlockade.Text = T.R("Aktywna");
                this.btnBlockade.Image = global::magazyn.Properties.Resources.stop;
            }
            else
            {
                this.btnBlockade.Text = T.R("Nieaktywna");
                this.btnBlockade.Image = global::magazyn.Properties.Resources.accepted;
            }

            // Exactly one of block and unblock is available, matching the flag.
            this.mnuBlock.Available = !this.Dao.IsBlockedFlagSet(this.DocID);
            this.mnuUnblock.Available = this.Dao.IsBlockedFlagSet(this.DocID);
            var uID = this.Dao.GetDocumentUserID(this.DocID, this.DocType);
            // Only an admin role or the document's own user may use the button, and the status bar
            // is shown only then.
            this.btnBlockade.Enabled = Logika.DAO.UserDAO.Instance.IsAdminRole(Ustawienia.CurrentUser.RoleID) || uID == Ustawienia.IdUzytkownika;
            this.strpDocStatusBar.Visible = this.btnBlockade.Enabled;
        }
    }
}
