/*
 * Edits a complex column in place. The constructor copies the given properties, or a new object,
 * into the controls. OK validates the name and writes every field back into that same object,
 * which ComplexColumnProps then returns. The column list offers only the table's non-complex
 * columns, and double-clicking one inserts its @[name] reference at the caret in the body. The
 * split percentage, the image width and the row-span box apply only to the table layout, and
 * UpdateControls enables them only for it.
 */
using System;
using System.Windows.Forms;
using magazyn.MIRALIO.Model.Items;

namespace magazyn.MIRALIO.UI.Dialogs
{
    /// <summary>
    /// Projekt kolumny złożonej tabeli: nazwa, treść z odwołaniami @[kolumna] do kolumn tabeli
    /// i układ (zwykły tekst albo dwukolumnowa tabelka z podziałem na tabulatorze).
    /// ComplexColumnProps to edytowana (albo nowa) kolumna po OK.
    /// </summary>
    public partial class frmComplexColumnDesign : Form
    {
        private readonly ComplexColumnProperties m_props;
        private readonly ColumnProperties[] m_columns;

        public ComplexColumnProperties ComplexColumnProps
        {
            get { return m_props; }
        }

        public frmComplexColumnDesign(ComplexColumnProperties props, ColumnProperties[] columns)
        {
            InitializeComponent();
            T.Translate(this);
            // With null props a fresh object is edited; it is not in m_columns, so the
            // duplicate-name check compares it against every column.
            m_props = props ?? new ComplexColumnProperties();
            m_columns = columns ?? new ColumnProperties[0];

            foreach (ColumnProperties column in m_columns)
            {
                if (!(column is ComplexColumnProperties))
                    lstColumns.Items.Add(column.ColumnName);
            }

            cmbLayout.Items.Add(T.R("Tekst"));
            cmbLayout.Items.Add(T.R("Tabela"));

            txtName.Text = m_props.ColumnOutputName ?? m_props.ColumnName ?? "";
            txtBody.Text = m_props.Body ?? "";
            cmbLayout.SelectedIndex = m_props.Layout == ComplexColumnLayouts.Table ? 1 : 0;
            // TabStop is kept as a fraction of the width but shown as a percent; e.g. 0.333
            // becomes 33. Values outside (0,1), such as the -1 stored for plain text, keep the
            // designer's default of 50.
            if (m_props.TabStop > 0 && m_props.TabStop < 1)
                numTabStop.Value = Math.Max(numTabStop.Minimum, Math.Min(numTabStop.Maximum, (decimal)Math.Round(m_props.TabStop * 100)));
            // Clamped into the control's 10..2000 range, because NumericUpDown rejects a Value
            // outside Minimum..Maximum.
            numMaxImageWidth.Value = Math.Max(numMaxImageWidth.Minimum, Math.Min(numMaxImageWidth.Maximum, m_props.MaxImageWidth));
            chkRowSpanImage.Checked = m_props.RowSpanImage;
            UpdateControls();
        }

        private void UpdateControls()
        {
            bool table = cmbLayout.SelectedIndex == 1;
            numTabStop.Enabled = numMaxImageWidth.Enabled = chkRowSpanImage.Enabled = table;
        }

        private void cmbLayout_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void lstColumns_DoubleClick(object sender, EventArgs e)
        {
            if (lstColumns.SelectedItem == null) return;
            // Replaces any selected text, or inserts at the caret when nothing is selected.
            txtBody.SelectedText = "@[" + lstColumns.SelectedItem + "]";
            txtBody.Focus();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string name = txtName.Text.Trim();
            if (name.Length == 0)
            {
                MsgBox.ShowWarning("Podaj nazwę kolumny.");
                return;
            }
            foreach (ColumnProperties column in m_columns)
            {
                // Another column clashes when its name or its output name equals the new name,
                // compared case-sensitively; the edited object itself is skipped by reference.
                if (column != m_props && (column.ColumnName == name || column.ColumnOutputName == name))
                {
                    MsgBox.ShowWarning("Kolumna o nazwie @1 już istnieje.", name);
                    return;
                }
            }

            m_props.ColumnName = name;
            m_props.ColumnOutputName = name;
            m_props.Body = txtBody.Text;
            m_props.Layout = cmbLayout.SelectedIndex == 1 ? ComplexColumnLayouts.Table : ComplexColumnLayouts.PlainText;
            // Plain text stores -1, the value the constructor treats as no split; e.g. 40 in the
            // box gives 0.4.
            m_props.TabStop = m_props.Layout == ComplexColumnLayouts.Table ? (float)numTabStop.Value / 100f : -1;
            m_props.MaxImageWidth = (int)numMaxImageWidth.Value;
            m_props.RowSpanImage = chkRowSpanImage.Checked;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
