/*
 * Event handlers of the article edit form that open related windows: the document owning a
 * selected delivery row, the replacements dialog for a selected material, and the item prices
 * dialog after a save. When the form closes, the picture box's image is disposed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using magazyn.Forms.Base;

namespace magazyn
{
    public partial class frmEdycjaTowaru : SelvaRioForm
    {
        private void gtcDeliveries_BtnOpenClicked(object sender, GridToolbar.UI.GridToolbarEventArgs e)
        {
            int rowID = dgDeliveries.GetSelectedRowID();
            // A row ID of -1 means nothing is selected.
            if (rowID == -1)
                return;

            var dao = (Logika.DAO.Documents.DocumentDAO)Logika.DAO.Documents.DocumentDAOFactory.CreateDAO(RRM.Dostawa);
            // The grid row ID is an element ID, and the DAO maps it to its document ID, returning
            // -1 when none is found.
            int id = dao.GetDocumentIDForElementID(rowID);
            if (id != -1)
                Program.g_FormaGlowna.OtworzDokument(id, dao.GetDocumentType(id), rowID, frmMain.OpenDocumentFlags.None);
        }

        private void btnReplacements_Click(object sender, EventArgs e)
        {
            int id = dgMaterials.GetSelectedRowID();
            if (id == -1)
                return;

            Logika.Model.Libraries.LibraryElement le = Logika.DAO.LibraryDAO.Instance.GetLibraryElement(id);
            if (le == null)
                return;

            // Services are rejected before the dialog is built.
            if (Logika.Accelerators.art.IsService(le.ArticleID))
            {
                MsgBox.ShowWarning("Dla usług zamienniki nie są obsługiwane.");
                return;
            }

            Forms.Libraries.frmLibReplacements f = new Forms.Libraries.frmLibReplacements(le);
            if (f.ShowDialog() == DialogResult.OK)
            {
                // The grid reloads only after OK, keeping the current page.
                dgMaterials.ReloadData(DynamicGrid.UI.Controls.ReloadDataType.LeaveCurrentPageWithoutSelection);
            }
        }

        private void frmEdycjaTowaru_FormClosed(object sender, FormClosedEventArgs e)
        {
            Image img = picZdjecie.Image;
            if (img != null)
            {
                // The image is disposed and then cleared, so the box never holds a disposed image.
                img.Dispose();
                picZdjecie.Image = null;
            }
        }

        private void btnItemPrices_Click(object sender, EventArgs e)
        {
            // The prices dialog opens only after a successful save, because it receives m_IDTowaru
            // and both text box values.
            if (!ZapiszDane())
                return;

            Forms.Articles.frmItemPrices f = new Forms.Articles.frmItemPrices(m_IDTowaru, txtDomylsnyNarzut.DecValue, txtDomyslnaMarza.DecValue);
            f.ShowDialog(this);
        }
    }
}
