using System;
using System.Collections.Generic;
using System.Windows.Forms;
using magazyn.Logika.DAO;

namespace magazyn.Forms.Accounts
{
    /// <summary>
    /// Merges the selected contractors into one. The user picks the contractor that stays; the
    /// others are joined into it by the database procedure.
    /// </summary>
    public partial class frmJoinAccounts : magazyn.Forms.Base.SelvaRioForm
    {
        private List<int> m_accounts;
        private int m_dstAccount = -1;

        /// <summary>
        /// The contractor that stays after the merge; -1 until the merge is done.
        /// </summary>
        public int DstAccount
        {
            get { return m_dstAccount; }
        }

        public frmJoinAccounts(List<int> accounts)
        {
            this.SizePersistenceFlags = SPF_IGNORE_ALL;
            InitializeComponent();
            T.Translate(this);

            m_accounts = accounts;
            foreach (int id in m_accounts)
            {
                lstTargets.Items.Add(new ComboItem(ContractorDAO.Instance.GetAccountName(id), id));
            }
            if (lstTargets.Items.Count > 0)
                lstTargets.SelectedIndex = 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            ComboItem target = lstTargets.SelectedItem as ComboItem;
            if (target == null)
            {
                MsgBox.ShowWarning("Wybierz kontrahenta, który pozostanie po połączeniu.");
                return;
            }

            if (MsgBox.ShowQuestion("Czy na pewno połączyć zaznaczonych kontrahentów z kontrahentem @1? Operacji nie można cofnąć.", target.Text) != DialogResult.Yes)
                return;

            // The procedure gets the contractors to be merged away; the one that stays is passed
            // on its own.
            List<int> sources = new List<int>(m_accounts);
            sources.Remove(target.Value);

            Cursor = Cursors.WaitCursor;
            try
            {
                ContractorDAO.Instance.JoinAccounts(sources, target.Value);

                m_dstAccount = target.Value;
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się połączyć kontrahentów: @1", ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
    }
}
