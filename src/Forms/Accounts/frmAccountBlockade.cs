/*
 * Lists warehouse movement types in the checklist, optionally fills the fields from a stored
 * blockade, and on OK writes one AccountBlockades row. m_blockadeID picks the statement: -1
 * inserts and anything else updates that row. After an insert the new ID is kept, so a second OK
 * updates the same row instead of adding another. The caller reads the result through BlockadeID.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.Logika.DAO;
using magazyn.Logika.Model;

namespace magazyn.Forms.Accounts
{
    /// <summary>
    /// Edycja blokady kontrahentów (tabela AccountBlockades): dla kontrahentów, których pole
    /// AccountField ma wartość AccountFieldValue, wystawienie dokumentu zaznaczonego typu pokazuje
    /// komunikat blokady. Konstruktor bez argumentów tworzy nową blokadę.
    /// </summary>
    public partial class frmAccountBlockade : Form
    {
        /// <summary>
        /// -1 marks a blockade that has no row yet.
        /// </summary>
        private int m_blockadeID = -1;

        public frmAccountBlockade()
        {
            InitializeComponent();
            T.Translate(this);
            LoadDocumentTypes();
        }

        /// <summary>
        /// Chaining to this() loads the document types first, because the loop below checks items
        /// by index.
        /// </summary>
        public frmAccountBlockade(int blockadeID) : this()
        {
            m_blockadeID = blockadeID;
            AccountBlockade blockade = AccountBlockadesDAO.Instance.GetBlockade(blockadeID);
            // On a missing blockade the fields stay empty, but m_blockadeID keeps the given ID, so
            // OK takes the UPDATE path for it.
            if (blockade == null)
                return;

            txtName.Text = blockade.Name;
            cmbAccountField.Text = blockade.AccountField;
            txtAccountFieldValue.Text = blockade.AccountFieldValue;
            txtMessage.Text = blockade.Message;
            for (int i = 0; i < clbDocumentTypes.Items.Count; i++)
            {
                ComboItem item = (ComboItem)clbDocumentTypes.Items[i];
                // Example: stored types " 3  7 " check the items with values 3 and 7. Because of
                // the spaces, " 7 " does not match inside " 17 ". Null types leave every item
                // unchecked.
                clbDocumentTypes.SetItemChecked(i, (blockade.Types ?? "").Contains(" " + item.Value + " "));
            }
        }

        /// <summary>
        /// ID zapisanej blokady (-1, dopóki nie zapisano nowej).
        /// </summary>
        public int BlockadeID
        {
            get { return m_blockadeID; }
        }

        private void LoadDocumentTypes()
        {
            using (var rtRodzajeRuchow = new dbReader(dbReaderTypes.FileWithQuery, "RodzajuRuchuMagazynowego.Select1.sql", new SqlParameter("@Lang", T.Language)))
            {
                while (rtRodzajeRuchow.Read())
                {
                    // Each item's Value is the movement type ID, which is what goes into the
                    // stored types string.
                    clbDocumentTypes.Items.Add(new ComboItem(rtRodzajeRuchow.Column("TranslatedName"), rtRodzajeRuchow.ColumnInt("IDRodzajuRuchuMagazynowego")));
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtName.Text.Trim() == "")
            {
                MsgBox.ShowWarning("Podaj nazwę blokady.");
                return;
            }
            // cmbAccountField is a DropDown, so free text is accepted as well as the listed names.
            // The field value and the message may be empty.
            if (cmbAccountField.Text.Trim() == "")
            {
                MsgBox.ShowWarning("Wybierz pole kontrahenta.");
                return;
            }

            // Typy zapisujemy jak AccountBlockade.AddBlockingType: każde ID otoczone spacjami.
            string types = "";
            // Example: checking the items with values 3 and 7, in list order, gives " 3  7 ". With
            // nothing checked the string is empty.
            foreach (ComboItem item in clbDocumentTypes.CheckedItems)
                types += " " + item.Value + " ";

            // The same array serves both statements, and the INSERT does not reference @ID.
            SqlParameter[] pars = new SqlParameter[] {
                db.Par("@Name", txtName.Text.Trim()),
                db.Par("@AccountField", cmbAccountField.Text.Trim()),
                db.Par("@AccountFieldValue", txtAccountFieldValue.Text.Trim()),
                db.Par("@DocumentTypes", types),
                db.Par("@Message", txtMessage.Text),
                db.Par("@ID", m_blockadeID)
            };

            try
            {
                if (m_blockadeID == -1)
                {
                    int id = db.SqlIntQ("INSERT INTO [dbo].[AccountBlockades] ([Name], [AccountField], [AccountFieldValue], [DocumentTypes], [Message]) VALUES (@Name, @AccountField, @AccountFieldValue, @DocumentTypes, @Message); SELECT CAST(SCOPE_IDENTITY() AS int)", pars);
                    // -1 from SqlIntQ is treated as a failed insert and reported with
                    // db.LastError.
                    if (id == -1)
                        throw new Exception(db.LastError);
                    m_blockadeID = id;
                }
                else if (!db.SqlNonQueryQ("UPDATE [dbo].[AccountBlockades] SET [Name] = @Name, [AccountField] = @AccountField, [AccountFieldValue] = @AccountFieldValue, [DocumentTypes] = @DocumentTypes, [Message] = @Message WHERE [IDAccountBlockade] = @ID", pars))
                {
                    throw new Exception(db.LastError);
                }
                // Set only after a successful write, which closes the modal form. On any failure
                // the catch leaves the form open with its fields intact.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się zapisać blokady: @1", ex.Message);
            }
        }
    }
}
