/*
 * Lists every attachment stored in the Attachments table, sorted by file name, and lets the user
 * pick one. OK, Enter or a double click puts the picked row's ID into AttachmentID and closes the
 * dialog with OK. Cancel leaves AttachmentID at -1.
 */
using System;
using System.Windows.Forms;
using magazyn.Logika.Model.DedicatedColumns;

namespace magazyn.Controls.DedicatedColumns
{
    /// <summary>
    /// Wybór załącznika zapisanego już w bazie danych (tabela Attachments) dla pola kolumny
    /// dedykowanej. AttachmentID to identyfikator wybranego załącznika.
    /// </summary>
    public partial class frmDedicatedColumnAttachmentsInDb : Form
    {
        public int AttachmentID { get; private set; }

        public frmDedicatedColumnAttachmentsInDb(DedicatedColumn column)
        {
            InitializeComponent();
            T.Translate(this);
            // -1 marks that nothing was chosen, and it stays so when the dialog is cancelled.
            AttachmentID = -1;
            if (column != null)
                Text = Text + " - " + column.Name;

            // Each list item pairs the shown file name with its IDAttachment, which btnOK_Click
            // reads back as item.Value.
            using (dbReader reader = new dbReader(dbReaderTypes.Query, "SELECT [IDAttachment], [FileName] FROM [dbo].[Attachments] ORDER BY [FileName]"))
            {
                while (reader.Read())
                    lstAttachments.Items.Add(new ComboItem(reader.Column("FileName"), reader.ColumnInt("IDAttachment")));
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            ComboItem item = lstAttachments.SelectedItem as ComboItem;
            // Also reached by a double click on the list, which can happen with no item selected,
            // so the warning keeps the dialog open.
            if (item == null)
            {
                MsgBox.ShowWarning("Wybierz załącznik.");
                return;
            }
            AttachmentID = item.Value;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
