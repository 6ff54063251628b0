/*
 * Edits a list of GS1 label fields in a three-column grid of identifier type, data column and
 * precision. The constructor builds the columns, fills the column drop-down from the current
 * query's column names plus any column already used by the incoming fields, and then adds one row
 * per field. On OK every row is validated and rebuilt into a new list, which replaces LabelData
 * only when all rows pass; on Cancel LabelData stays the list that was passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using magazyn.Logika.GS1;
using magazyn.MIRALIO.Model.DAO;
using magazyn.MIRALIO.Model.Items;
using magazyn.MIRALIO.UI.Controls.PropertyGrid;

namespace magazyn.MIRALIO.UI.Dialogs.GS1
{
    /// <summary>
    /// Pola etykiety GS1: identyfikator zastosowania (IZ), kolumna danych z wartością i precyzja
    /// (dla miar, np. waga netto). LabelData to lista pól po OK.
    /// </summary>
    public partial class frmGs1ItemConfig : Form
    {
        private readonly DataGridViewComboBoxColumn m_colIz = new DataGridViewComboBoxColumn();
        private readonly DataGridViewComboBoxColumn m_colColumn = new DataGridViewComboBoxColumn();
        private readonly DataGridViewTextBoxColumn m_colPrecision = new DataGridViewTextBoxColumn();

        public List<MIRALIOGs1Item.Gs1LabelData> LabelData { get; private set; }

        public frmGs1ItemConfig(List<MIRALIOGs1Item.Gs1LabelData> labelData)
        {
            InitializeComponent();
            T.Translate(this);
            // A null argument becomes an empty list, so the loops below never see null and the
            // caller never gets null back.
            LabelData = labelData ?? new List<MIRALIOGs1Item.Gs1LabelData>();

            m_colIz.HeaderText = T.R("Identyfikator zastosowania");
            m_colIz.DisplayMember = "Text";
            m_colIz.ValueMember = "Value";
            // With ValueMember set to Value, each cell holds the item's Value rather than the
            // display text, and btnOK_Click casts that value to Gs1IzTypes.
            m_colIz.DataSource = Enum.GetValues(typeof(Gs1IzTypes)).Cast<Gs1IzTypes>()
                .Select(iz => new ComboItem<Gs1IzTypes>(T.R(EnumDescConverter.GetEnumDescription(iz)), iz)).ToList();
            // In Fill mode the weights 50, 35 and 15 split the grid width into half, about a third
            // and about a sixth.
            m_colIz.FillWeight = 50;

            m_colColumn.HeaderText = T.R("Kolumna");
            string[] columns = DataManager.Instance.QueryData != null ? DataManager.Instance.QueryData.Columns : null;
            List<string> columnNames = columns != null ? columns.ToList() : new List<string>();
            // A combo cell whose value is not in Items raises DataError, so columns saved earlier
            // but missing from the current query are added; the Contains check keeps names unique.
            foreach (MIRALIOGs1Item.Gs1LabelData data in LabelData)
            {
                if (data.Column != null && !columnNames.Contains(data.Column)) columnNames.Add(data.Column);
            }
            m_colColumn.Items.AddRange(columnNames.ToArray());
            m_colColumn.FillWeight = 35;

            m_colPrecision.HeaderText = T.R("Precyzja");
            // Typed text is converted to int, and text that will not convert raises DataError.
            m_colPrecision.ValueType = typeof(int);
            m_colPrecision.FillWeight = 15;

            // Columns must exist before rows are added, because Rows.Add fills cells by position:
            // identifier, column, precision.
            dgvData.Columns.AddRange(new DataGridViewColumn[] { m_colIz, m_colColumn, m_colPrecision });

            foreach (MIRALIOGs1Item.Gs1LabelData data in LabelData)
                dgvData.Rows.Add(data.IzType, data.Column, data.Precision);
        }

        /// <summary>
        /// Handling this event shows the conversion message as a warning in place of the grid's
        /// default error dialog.
        /// </summary>
        private void dgvData_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            MsgBox.ShowWarning("Niepoprawna wartość: @1", e.Exception.Message);
            e.Cancel = true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Commits the cell still being edited, so a value typed just before pressing OK is
            // read below.
            dgvData.EndEdit();
            List<MIRALIOGs1Item.Gs1LabelData> result = new List<MIRALIOGs1Item.Gs1LabelData>();
            foreach (DataGridViewRow row in dgvData.Rows)
            {
                // Skips the empty row kept at the bottom for adding new entries.
                if (row.IsNewRow) continue;
                object iz = row.Cells[0].Value;
                string column = row.Cells[1].Value as string;
                if (iz == null || string.IsNullOrEmpty(column))
                {
                    // Row numbers are one-based, so the first row is reported as 1; returning
                    // leaves LabelData unchanged.
                    MsgBox.ShowWarning("Uzupełnij identyfikator i kolumnę w wierszu @1.", (row.Index + 1).ToString());
                    return;
                }
                int precision = 0;
                // An empty cell keeps precision at 0; a cell holding 3 goes through ToString and
                // parses back to 3.
                if (row.Cells[2].Value != null && !int.TryParse(row.Cells[2].Value.ToString(), out precision))
                {
                    MsgBox.ShowWarning("Niepoprawna precyzja w wierszu @1.", (row.Index + 1).ToString());
                    return;
                }
                result.Add(new MIRALIOGs1Item.Gs1LabelData { IzType = (Gs1IzTypes)iz, Column = column, Precision = precision });
            }
            LabelData = result;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
