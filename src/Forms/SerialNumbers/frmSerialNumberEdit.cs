/*
 * Shows each dedicated column of one serial number of one article as a row of name and editable
 * text, and saves the edits. The constructor loads the column-to-value map once for display and
 * tags each row with its column key. The OK handler loads the map again, matches rows to keys by
 * that tag, overwrites their values and saves the whole map, so a row whose column is no longer in
 * the fresh map is skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using magazyn.Logika.DAO;

namespace magazyn.Forms.SerialNumbers
{
    /// <summary>
    /// Edycja kolumn dedykowanych numeru seryjnego towaru (tabela SerialNumbersDC). Puste pole
    /// zapisuje wartość pustą (NULL).
    /// </summary>
    public partial class frmSerialNumberEdit : Form
    {
        private readonly string m_number;
        private readonly int m_articleID;
        private readonly DataGridViewTextBoxColumn m_colName = new DataGridViewTextBoxColumn();
        private readonly DataGridViewTextBoxColumn m_colValue = new DataGridViewTextBoxColumn();

        public frmSerialNumberEdit(string number, int articleID)
        {
            InitializeComponent();
            T.Translate(this);
            m_number = number;
            m_articleID = articleID;
            lblNumber.Text = number + " (" + ArticlesDAO.Instance.GetArticleName(articleID) + ")";

            m_colName.HeaderText = T.R("Pole");
            m_colName.ReadOnly = true;
            m_colValue.HeaderText = T.R("Wartość");
            dgvFields.Columns.AddRange(new DataGridViewColumn[] { m_colName, m_colValue });

            var values = SerialNumbersDAO.Instance.GetMapDcToValueForSerialNumber(number, articleID);
            foreach (var field in values)
            {
                // Null and DBNull both show as empty text, and the OK handler turns empty text
                // back into null, so an empty value is saved as empty again.
                int index = dgvFields.Rows.Add(field.Key.Name, field.Value == null || field.Value == DBNull.Value ? "" : field.Value.ToString());
                dgvFields.Rows[index].Tag = field.Key.Column;
            }
            // With no dedicated columns there is nothing to edit, so saving is disabled and the
            // caption explains why.
            if (values.Count == 0)
            {
                btnOK.Enabled = false;
                dgvFields.Visible = false;
                lblNumberCaption.Text = T.R("Brak kolumn dedykowanych numerów seryjnych.");
                lblNumber.Visible = false;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Commits the cell still in edit mode; without it the last typed value would not yet
            // be in Cells[1].Value when the rows are read.
            dgvFields.EndEdit();
            var values = SerialNumbersDAO.Instance.GetMapDcToValueForSerialNumber(m_number, m_articleID);
            foreach (DataGridViewRow row in dgvFields.Rows)
            {
                var column = values.Keys.FirstOrDefault(k => k.Column == (string)row.Tag);
                if (column == null) continue;
                string text = row.Cells[1].Value as string;
                values[column] = string.IsNullOrEmpty(text) ? null : text;
            }
            try
            {
                SerialNumbersDAO.Instance.SaveSerialNumbersDedicatedColumns(m_number, values, m_articleID);
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                // On a failed save the dialog stays open and the grid keeps the user's edits.
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }
        }
    }
}
