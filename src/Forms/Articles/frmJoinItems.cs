using System;
using System.Collections.Generic;
using System.Windows.Forms;
using magazyn.Logika.DAO;

namespace magazyn.Forms.Articles
{
    /// <summary>
    /// Merges the selected items into one. The user picks the item that stays; every other item is
    /// joined into it, one by one, by the database procedure.
    /// </summary>
    public partial class frmJoinItems : magazyn.Forms.Base.SelvaRioForm
    {
        private List<int> m_items;
        private int m_dstItem = -1;

        /// <summary>
        /// The item that stays after the merge; -1 until the merge is done.
        /// </summary>
        public int DstItem
        {
            get { return m_dstItem; }
        }

        public frmJoinItems(List<int> items)
        {
            this.SizePersistenceFlags = SPF_IGNORE_ALL;
            InitializeComponent();
            T.Translate(this);

            m_items = items;
            foreach (int id in m_items)
            {
                lstTargets.Items.Add(new ComboItem(ArticlesDAO.Instance.GetArticleName(id), id));
            }
            if (lstTargets.Items.Count > 0)
                lstTargets.SelectedIndex = 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            ComboItem target = lstTargets.SelectedItem as ComboItem;
            if (target == null)
            {
                MsgBox.ShowWarning("Wybierz towar, który pozostanie po połączeniu.");
                return;
            }

            if (MsgBox.ShowQuestion("Czy na pewno połączyć zaznaczone towary z towarem @1? Operacji nie można cofnąć.", target.Text) != DialogResult.Yes)
                return;

            Cursor = Cursors.WaitCursor;
            try
            {
                // A failed join stops the loop; the items joined before it stay joined.
                foreach (int id in m_items)
                {
                    if (id == target.Value)
                        continue;
                    ArticlesDAO.Instance.JoinItems(id, target.Value);
                }

                m_dstItem = target.Value;
                Magazyny.OdswiezDaneTowarow(this);
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się połączyć towarów: @1", ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
    }
}
