/*
 * Creates a rental status when statusID is 0, or edits an existing one: a name plus a set-up
 * action stored as a bit mask. Each action checkbox holds its bit in Tag (0, 1, 2, 4, 8, 16).
 * GetActionValue sums the checked bits and SetActionValue checks every box whose bit is in a
 * stored mask. "None" is exclusive: checking it clears the others, and checking any other box
 * clears it. Save checks for a non-empty name, a unique name and a unique action mask, then writes
 * through MyBinding and closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;
using magazyn.Controls;
using magazyn.Logika;
using magazyn.Logika.Binding;

namespace magazyn.Forms.Documents
{
    public partial class frmRentalStatusEdit : Form
    {

        private int m_statusID;


        /// <summary>
        /// Contains all six action boxes, including chkNone, whose Tag of 0 adds nothing to the
        /// sum.
        /// </summary>
        private List<CheckBox> m_checks = new List<CheckBox>();
        public frmRentalStatusEdit(int statusID)
        {
            m_statusID = statusID;

            InitializeComponent();
            T.Translate(this);

            m_checks.Add(chkDefault);
            m_checks.Add(chkNone);
            m_checks.Add(chkFullReturned);
            m_checks.Add(chkPartialyReturned);
            m_checks.Add(chkRentalPrinted);
            m_checks.Add(chkReturnPrinted);

            if (statusID == 0)
            {
                Text = T.R("Nowy status wypożyczenia");
                chkNone.Checked = true;
            }
            else
            {
                Text = T.R("Edycja statusu wypożyczenia");
                // Fills the bound controls (the name, through its Tag) from the row with this ID.
                MyBinding.Read(this, "IDRentalStatus = " + statusID);

                // The action boxes use BindingMode None, so SetUpAction is read with its own query
                // and decoded into the boxes.
                SetActionValue(db.SqlIntQ("SELECT SetUpAction FROM dbo.RentalStatus WHERE IDRentalStatus = " + statusID));
            }

            RefreshCheckes();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Save();
        }

        private void txtValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
                Save();
        }

        private void Save()
        {
            if (string.IsNullOrEmpty(txtName.Text))
            {
                MsgBox.ShowWarning("Wprowadź niepustą nazwę statusu.");
                return;
            }

            // A result of 0 means another status already uses this name.
            if (db.SqlInt("RentalStatus.TestStatusNameUnique.sql", new SqlParameter("@ID", m_statusID),
                         new SqlParameter("@Name", txtName.Text)) == 0)
            {
                MsgBox.ShowWarning("Status o nazwie '@1' już istnieje. Proszę podać inną nazwę.", txtName.Text);
                return;
            }

            // A non-empty result is the name of another status that already has the same action
            // mask.
            string existingStatusName = db.SqlString("RentalStatus.TestStatusActionUnique.sql", new SqlParameter("@ID", m_statusID),
                         new SqlParameter("@Action", GetActionValue()));

            if (!string.IsNullOrEmpty(existingStatusName))
            {
                MsgBox.ShowWarning("W bazie danych już istnieje status o podanej akcji: @1", existingStatusName);
                return;
            }

            // The action mask is saved as an extra column alongside the bound fields; a result of
            // -1 means the save failed and the form stays open.
            int savedID = MyBinding.Save(this, "IDRentalStatus", m_statusID, "SetUpAction", GetActionValue().ToString());


            if (savedID != -1)
            {
                m_statusID = savedID;
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void chkNone_CheckedChanged(object sender, EventArgs e)
        {
            RefreshCheckes();
        }

        private void RefreshCheckes()
        {
            if (chkNone.Checked)
                chkReturnPrinted.Checked = chkRentalPrinted.Checked = chkFullReturned.Checked = chkDefault.Checked = chkPartialyReturned.Checked = false;
        }

        private int GetActionValue()
        {
            int result = 0;

            foreach (var box in m_checks)
            {
                if (box.Enabled && box.Checked)
                {
                    // Example: Default (1) and full return (8) checked give 9. Boxes that are
                    // disabled are skipped.
                    result += int.Parse(box.Tag.ToString());
                }
            }

            return result;
        }

        private void SetActionValue(int action)
        {
            // Both 0 and -1 are shown as None.
            if (action == 0 || action == -1)
            {        
                chkNone.Checked = true;
            }
            else
            {
                foreach (var box in m_checks)
                {
                    // Example: for action 9, Default (1) and full return (8) are checked; chkNone
                    // gets 0 & 9 = 0, so it is unchecked.
                    box.Checked = ((int.Parse(box.Tag.ToString()) & action) != 0);
                }
            }
        }

        private void allChecksButEmpty_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking a box does not re-check None, so every box can end up off; GetActionValue
            // then returns 0, the same as None.
            if (((CheckBox) sender).Checked)
                chkNone.Checked = false;
        }
    }
}
