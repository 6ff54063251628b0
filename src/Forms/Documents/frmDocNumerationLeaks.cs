/*
 * Shows document numbers that DocumentNumberManager reports as not used, for one document type in
 * the current warehouse, optionally limited to the current year. Load binds the type combo,
 * preselects DefaultDocType and fills the list, and any change of type or year filter refills it
 * through ReloadData. In select mode the filters are locked, OK is shown, and choosing one number
 * stores it in SelectedNumber and closes with DialogResult.OK. Otherwise the form only browses,
 * and its cancel button reads "Zamknij".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using magazyn.Logika.NumberGenerators.DocumentNumeration;
using magazyn.Forms.Base;

namespace magazyn.Forms.Documents
{
    public partial class frmDocNumerationLeaks : SelvaRioForm
    {
        /// <summary>
        /// Fixed by the constructor; controls whether OK can return a number and whether the
        /// filters can be changed.
        /// </summary>
        private bool m_selectMode;
        private string m_selectedNumber;

        /// <summary>
        /// Stays null unless OK succeeds in select mode, so callers should read it only after
        /// ShowDialog returns OK.
        /// </summary>
        public string SelectedNumber
        {
            get { return m_selectedNumber; }
        }

        /// <summary>
        /// Read only in Load, so it must be set before the form is shown.
        /// </summary>
        private RRM m_defaultDocType = RRM.Faktura;

        public RRM DefaultDocType
        {
            get { return m_defaultDocType; }
            set { m_defaultDocType = value; }
        }

        public frmDocNumerationLeaks(bool selectMode)
        {
            m_selectMode = selectMode;
            InitializeComponent();

            T.Translate(this);
            // In select mode the year filter keeps its designer default (checked) and cannot be
            // changed.
            lblInfo.Visible = btnOK.Visible = selectMode;
            chkThisYear.Enabled = !selectMode;

            if (!selectMode)
                btnCancel.Text = T.R("Zamknij");
        }

        private void frmDocNumerationLeaks_Load(object sender, EventArgs e)
        {
            db.BindCombo(cmbDocTypes, "RodzajuRuchuMagazynowego.ComboAll.sql", "IDRodzajuRuchuMagazynowego", "Nazwa");
            cmbDocTypes.SelectedValue = (int)m_defaultDocType;
            cmbDocTypes.Enabled = !m_selectMode;

            ReloadData();
        }

        private void cmbDocTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReloadData();
        }

        private void chkThisYear_CheckedChanged(object sender, EventArgs e)
        {
            ReloadData();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            ReloadData();
        }

        private void ReloadData()
        {
            // SelectedValue can be null or not yet an int, for example before the combo is bound;
            // the list is then left as it is.
            if (!(cmbDocTypes.SelectedValue is int))
                return;

            List<string> numbers = DocumentNumberManager.Instance.GetNotUsedNumbers((RRM)(int)cmbDocTypes.SelectedValue,
                                                                                        Magazyny.AktualnyMagazyn.Id,
                                                                                        chkThisYear.Checked);
            // The list is cleared before refilling so it holds only numbers for the current
            // filters.
            lbNumbers.Items.Clear();
            lbNumbers.Items.AddRange(numbers.ToArray());
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!m_selectMode)
                return;

            // The list box uses the default single selection, so this mainly catches the case
            // where nothing is selected.
            if (lbNumbers.SelectedItems.Count != 1)
            {
                MsgBox.ShowWarning("Proszę zaznaczyć dokładnie jeden numer.");
                return;
            }

            m_selectedNumber = (string) lbNumbers.SelectedItem;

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
