/*
 * Shows only the editor that matches the column type and fills it from the column's stored text
 * default. The designer leaves all four editors hidden at the same spot. btnOK_Click reads the
 * same editor through a matching type switch and closes with OK only once its checks pass; a
 * failed check leaves the dialog open. The Abort and Ignore buttons close the dialog through their
 * DialogResult without setting Value, so Value stays null in those cases and should be read only
 * after OK.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using magazyn.Logika.DAO;
using magazyn.Logika.Model.DedicatedColumns;

namespace magazyn.Forms.DedicatedColumns
{
    /// <summary>
    /// Edits the default value of one dedicated column with an editor fitting its type. OK gives
    /// the value in Value (bool, string, DateTime or decimal); Abort asks for no default and
    /// Ignore for the empty marker.
    /// </summary>
    public partial class frmDedColDefaultValueEdit : Forms.Base.SelvaRioForm
    {
        private DedicatedColumn m_column;

        public object Value { get; private set; }

        public frmDedColDefaultValueEdit(DedicatedColumn column)
        {
            this.SizePersistenceFlags = SPF_IGNORE_ALL;
            InitializeComponent();
            T.Translate(this);

            m_column = column;
            Text = Text + " - " + column.Name;

            // The stored default is text; EMPTY and null show an empty editor.
            string current = column.DefaultValue;
            if (current == DedicatedColumn.EMPTY)
                current = null;

            switch (column.Type)
            {
                case DedicatedColumnTypes.Bool:
                    chkValue.Visible = true;
                    // Only "1" or "true" in any letter case ticks the box; "0", "yes" or any other
                    // text leaves it unticked.
                    chkValue.Checked = current != null && (current == "1" || current.Equals("true", StringComparison.OrdinalIgnoreCase));
                    break;
                case DedicatedColumnTypes.Combo:
                    cmbValue.Visible = true;
                    // If the stored default is not one of these values, SelectedItem finds no
                    // match and the list stays unselected, so OK warns until the user picks a
                    // value.
                    foreach (string val in DedicatedColumnsDAO.Instance.GetColumnValues(column.Table, column))
                        cmbValue.Items.Add(val);
                    if (current != null)
                        cmbValue.SelectedItem = current;
                    break;
                case DedicatedColumnTypes.Date:
                    dtpValue.Visible = true;
                    DateTime date;
                    // Missing or unparsable text leaves the picker at its own initial value rather
                    // than failing.
                    if (current != null && DateTime.TryParse(current, out date))
                        dtpValue.Value = date;
                    break;
                default:
                    txtValue.Visible = true;
                    txtValue.Text = current ?? "";
                    // A MaxLength of zero or below keeps the TextBox's built-in limit.
                    if (column.Type == DedicatedColumnTypes.String && column.MaxLength > 0)
                        txtValue.MaxLength = column.MaxLength;
                    break;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            switch (m_column.Type)
            {
                case DedicatedColumnTypes.Bool:
                    Value = chkValue.Checked;
                    break;
                case DedicatedColumnTypes.Combo:
                    if (cmbValue.SelectedItem == null)
                    {
                        MsgBox.ShowWarning("Wybierz wartość z listy.");
                        return;
                    }
                    Value = (string)cmbValue.SelectedItem;
                    break;
                case DedicatedColumnTypes.Date:
                    // Date drops the time of day, so a picked day compares equal to a stored date.
                    Value = dtpValue.Value.Date;
                    break;
                case DedicatedColumnTypes.Decimal:
                    decimal dec;
                    // Current culture goes first, with invariant as a fallback. In a culture that
                    // uses a decimal comma, "1,5" parses on the first try, while "1.5" may fail
                    // there and then parse as 1.5 on the retry.
                    if (!decimal.TryParse(txtValue.Text.Trim(), NumberStyles.Number, CultureInfo.CurrentCulture, out dec)
                        && !decimal.TryParse(txtValue.Text.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out dec))
                    {
                        MsgBox.ShowWarning("Podaj poprawną liczbę.");
                        return;
                    }
                    if (!m_column.ValidateMinMax(dec))
                    {
                        MsgBox.ShowWarning("Wartość jest spoza dozwolonego zakresu pola.");
                        return;
                    }
                    Value = dec;
                    break;
                default:
                    // String and any other type store the raw text, untrimmed, and an empty string
                    // is accepted.
                    Value = txtValue.Text;
                    break;
            }

            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
