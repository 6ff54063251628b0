/*
 * Edits a PrintingMode in place: single or multi-label page, grid rows and columns, first label
 * position, copy count, a data column with label counts and copy mode. The constructor loads the
 * object's values into the controls, clamping numbers to each control's range, and disables the
 * multi option when it is not allowed. OK checks that the first label fits on the page and then
 * writes every value back into the same object, so the caller sees the changes through the
 * instance it passed in; Cancel writes nothing.
 */
using System;
using System.Windows.Forms;
using magazyn.MIRALIO.Model.DAO;
using magazyn.MIRALIO.Model.Print;

namespace magazyn.MIRALIO.UI.Dialogs
{
    /// <summary>
    /// Tryb wydruku szablonu: jedna etykieta na stronie albo wiele (siatka wierszy i kolumn,
    /// pierwsza etykieta do zadrukowania), liczba kopii, kolumna danych z liczbą etykiet i sposób
    /// kopiowania. Wiele etykiet tylko dla szablonu bez tabeli.
    /// </summary>
    public partial class MultiLabelDialog : Form
    {
        private readonly PrintingMode m_printingMode;

        public PrintingMode PrintingMode
        {
            get { return m_printingMode; }
        }

        public MultiLabelDialog(PrintingMode printingMode, bool allowMultiLabel)
        {
            InitializeComponent();
            T.Translate(this);
            // When null is passed, the caller can reach the edited values only through the
            // PrintingMode property.
            m_printingMode = printingMode ?? new PrintingMode();

            // The placeholder at index 0 means no column; btnOK_Click turns index 0 back into
            // null.
            cmbLabelCountColumn.Items.Add(T.R("<brak>"));
            string[] columns = DataManager.Instance.QueryData != null ? DataManager.Instance.QueryData.Columns : null;
            if (columns != null)
            {
                foreach (string column in columns)
                    cmbLabelCountColumn.Items.Add(column);
            }
            cmbLabelCountColumn.SelectedIndex = 0;
            // A saved column that is no longer in the query stays unselected, so OK clears it.
            if (!string.IsNullOrEmpty(m_printingMode.LabelCountColumn) && cmbLabelCountColumn.Items.Contains(m_printingMode.LabelCountColumn))
                cmbLabelCountColumn.SelectedItem = m_printingMode.LabelCountColumn;

            cmbCopyMode.Items.Add(T.R("Kopiuj pierwszą"));
            cmbCopyMode.Items.Add(T.R("Kopiuj ostatnią"));
            // Any mode other than CopyFirst is shown at index 1 and saved back as CopyLast.
            cmbCopyMode.SelectedIndex = m_printingMode.CopyMode == CopyModes.CopyFirst ? 0 : 1;

            // Setting Value outside Minimum..Maximum throws, so stored values are clamped: Rows 0
            // becomes 1 and 250 becomes 100.
            numRows.Value = Math.Max(numRows.Minimum, Math.Min(numRows.Maximum, m_printingMode.Rows));
            numColumns.Value = Math.Max(numColumns.Minimum, Math.Min(numColumns.Maximum, m_printingMode.Columns));
            numStartIndex.Value = Math.Max(numStartIndex.Minimum, Math.Min(numStartIndex.Maximum, m_printingMode.StartIndex));
            numCopyCount.Value = Math.Max(numCopyCount.Minimum, Math.Min(numCopyCount.Maximum, m_printingMode.CopyCount));

            // When multi is not allowed, a saved MultiLabel mode opens as single and OK stores
            // SingleLabel.
            rbMulti.Enabled = allowMultiLabel;
            if (allowMultiLabel && m_printingMode.PrintingModeTypeProp == PrintingMode.PrintingModeType.MultiLabel)
                rbMulti.Checked = true;
            else
                rbSingle.Checked = true;
            UpdateControls();
        }

        private void UpdateControls()
        {
            // Rows, columns and start index are used only in multi mode; copy count, count column
            // and copy mode stay enabled in both modes.
            numRows.Enabled = numColumns.Enabled = numStartIndex.Enabled = rbMulti.Checked;
        }

        private void rb_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With 3 rows and 2 columns a page holds 6 labels, so start index 7 is rejected and 6
            // is accepted.
            if (rbMulti.Checked && numStartIndex.Value > numRows.Value * numColumns.Value)
            {
                MsgBox.ShowWarning("Numer pierwszej etykiety nie może być większy niż liczba etykiet na stronie (@1).", (numRows.Value * numColumns.Value).ToString());
                return;
            }

            m_printingMode.PrintingModeTypeProp = rbMulti.Checked ? PrintingMode.PrintingModeType.MultiLabel : PrintingMode.PrintingModeType.SingleLabel;
            // Grid values are stored even in single mode, so they come back the next time the
            // dialog opens.
            m_printingMode.Rows = (int)numRows.Value;
            m_printingMode.Columns = (int)numColumns.Value;
            m_printingMode.StartIndex = (int)numStartIndex.Value;
            m_printingMode.CopyCount = (int)numCopyCount.Value;
            m_printingMode.LabelCountColumn = cmbLabelCountColumn.SelectedIndex > 0 ? (string)cmbLabelCountColumn.SelectedItem : null;
            m_printingMode.CopyMode = cmbCopyMode.SelectedIndex == 0 ? CopyModes.CopyFirst : CopyModes.CopyLast;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
