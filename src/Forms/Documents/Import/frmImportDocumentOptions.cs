/*
 * Lets the user choose which column identifies documents: the document number or one of the
 * dedicated columns for the given document type. Load lists the number option first, then the
 * dedicated columns, and preselects the column passed to the constructor. OK copies the chosen
 * item's value into CustomIdentColumn, which the caller reads after an OK result. Cancel leaves
 * the original value in place.
 */
using System;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.Forms.Base;
using magazyn.Logika.DAO;
using magazyn.Logika.Model.DedicatedColumns;

namespace magazyn.Forms.Documents.Import
{
    /// <summary>
    /// Chooses the column that identifies the documents to update: the document number or one of
    /// the document type's dedicated columns.
    /// </summary>
    public partial class frmImportDocumentOptions : SelvaRioForm
    {
        /// <summary>
        /// This value is returned when the user picks the document number instead of a dedicated
        /// column.
        /// </summary>
        private const string NUMBER_COLUMN = "NrDokumentu";
        private readonly RRM m_docType;

        /// <summary>The chosen identifying column.</summary>
        public string CustomIdentColumn { get; private set; }

        public frmImportDocumentOptions(string customIdentColumn, RRM docType)
        {
            InitializeComponent();
            // Holds the starting choice, which Load uses to preselect; it stays unchanged when the
            // dialog is cancelled.
            CustomIdentColumn = customIdentColumn;
            m_docType = docType;
        }

        private void frmImportDocumentOptions_Load(object sender, EventArgs e)
        {
            if (IsPermissionsDesignMode)
                return;
            T.Translate(this);
            cmbIdentColumn.Items.Add(new ComboItem<string>(T.R("Numer dokumentu"), NUMBER_COLUMN));
            foreach (DedicatedColumn column in DedicatedColumnsDAO.Instance.GetDedicatedColumns(DedicatedColumnTables.DedicatedTableForDocumentType(m_docType), true, m_docType))
            {
                cmbIdentColumn.Items.Add(new ComboItem<string>(column.Name, column.Column));
            }
            // Index 0 is the default, so a value missing from the list (null, or a column no
            // longer defined) falls back to the document number.
            cmbIdentColumn.SelectedIndex = 0;
            // The loop does not stop at the first match, so the last item with an equal value is
            // selected.
            for (int i = 0; i < cmbIdentColumn.Items.Count; i++)
            {
                if (((ComboItem<string>)cmbIdentColumn.Items[i]).Value == CustomIdentColumn)
                    cmbIdentColumn.SelectedIndex = i;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The stored column value is taken, not the translated display text.
            CustomIdentColumn = ((ComboItem<string>)cmbIdentColumn.SelectedItem).Value;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
