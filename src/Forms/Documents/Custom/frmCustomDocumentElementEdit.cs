/*
 * Edits a single line of a custom document and saves it through MyBinding. The constructor stores
 * the document ID and the line ID. On load, the form is translated and titled, the article picker
 * is filled, and for an existing line the stored values are read into the controls. OK checks that
 * an article is chosen, then saves the line with the document ID as its parent key. The new or
 * existing line ID is kept in m_elementID, and the dialog closes with OK.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.Logika.Binding;
using magazyn.Logika.Binding.Exceptions;

namespace magazyn.Forms.Documents.Custom
{
    /// <summary>
    /// Edits one line of a user-defined document (CustomDocumentLines): article, quantity and
    /// remarks. elementID -1 adds a line; after OK, ElementID holds the saved line.
    /// </summary>
    public partial class frmCustomDocumentElementEdit : frmDocumentElementEdit
    {
        public frmCustomDocumentElementEdit(int docID, int elementID)
        {
            InitializeComponent();
            // Both IDs must be set here because Load and btnOK_Click read them; -1 in m_elementID
            // marks a line not yet saved.
            m_documentID = docID;
            m_elementID = elementID;
        }

        private void frmCustomDocumentElementEdit_Load(object sender, EventArgs e)
        {
            // In permissions design mode the form returns before translating or touching the
            // database.
            if (IsPermissionsDesignMode)
                return;
            try
            {
                T.Translate(this);
                Text = m_elementID == -1 ? T.R("Nowa pozycja") : T.R("Edycja pozycji");
                // The article list is limited to the current warehouse through @IDMagazynu, and it
                // is filled before an existing line is read into the form.
                lormenexArticles.BindFromFile("Towar.LORMENEXArticlesNoArchive.sql", "IDTowaru", "Nazwa", new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));
                if (m_elementID != -1)
                    MyBinding.Read(this, "IDCustomDocumentLine=" + m_elementID);
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            errorProvider.Clear();
            // int.MinValue from SelectedID means no article is picked, so the error is shown and
            // nothing is saved.
            if (lormenexArticles.SelectedID == int.MinValue)
            {
                errorProvider.SetError(lormenexArticles, T.R("Wybierz towar"));
                return;
            }
            try
            {
                int id = MyBinding.Save(this, "IDCustomDocumentLine", m_elementID, "IDCustomDocument", m_documentID.ToString());
                // A returned -1 means the save did not go through, so the dialog stays open with
                // its current values.
                if (id == -1)
                    return;
                m_elementID = id;
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (LMBindingException ex)
            {
                // A binding error that names a control is shown next to that control; one without
                // a control shows no message.
                if (ex.Control != null)
                    errorProvider.SetError(ex.Control, ex.Message);
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się zapisać pozycji: @1", ex.Message);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
