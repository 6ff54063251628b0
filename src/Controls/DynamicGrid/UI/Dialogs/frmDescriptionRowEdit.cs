/*
 * Edits one text in a multiline box and returns it through Result only when OK is pressed; Cancel
 * closes the form through the designer's cancel button and leaves Result null.
 */
using System;
using System.Windows.Forms;

namespace magazyn.Controls.DynamicGrid.UI.Dialogs
{
    /// <summary>
    /// Edycja tekstu wiersza opisowego siatki. Result to wpisany tekst.
    /// </summary>
    public partial class frmDescriptionRowEdit : Form
    {
        public object Result { get; private set; }

        public frmDescriptionRowEdit(string title, string text, int maxLength)
        {
            InitializeComponent();
            T.Translate(this);
            Text = title;
            // Zero or a negative value keeps the text box's default length limit.
            if (maxLength > 0) txtText.MaxLength = maxLength;
            txtText.Text = text ?? "";
            txtText.SelectAll();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Result = txtText.Text;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
