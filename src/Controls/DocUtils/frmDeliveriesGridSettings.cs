/*
 * Lists each grid column as a checkbox, checked when the column is currently visible. On OK, the
 * names of the unchecked items are collected into HiddenColumns and the form closes with
 * DialogResult.OK. Items named "Edycja" or "Ilość" can't be unchecked. The constructor never reads
 * HiddenColumns, so names are added to whatever list it holds when OK is clicked.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using magazyn.Forms.Base;


namespace magazyn.Controls.DocUtils
{
    /// <summary>
    /// Okno do wyboru widocznych kolumn w gridzie
    /// </summary>
    public partial class frmDeliveriesGridSettings : SelvaRioForm
    {
        /// <summary>
        /// Lista ukryatch kolumn
        /// </summary>
        public List<string> HiddenColumns
        {
            get { return m_hiddenColumns; }
            set { m_hiddenColumns = value; }
        }
        private List<string> m_hiddenColumns = new List<string>();

        /// <summary>
        /// Tworzy okno
        /// </summary>
        /// <param name="columns">Lista wszystkich dostępnych kolumn</param>
        public frmDeliveriesGridSettings(List<DataGridViewColumn> columns)
        {
            InitializeComponent();

            T.Translate(this);

            foreach (DataGridViewColumn col in columns)
            {
                // The item text is the column Name, which btnOK_Click copies into m_hiddenColumns.
                // The second argument sets the starting check state from Visible.
                lbColumns.Items.Add(col.Name, col.Visible);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < lbColumns.Items.Count; i++)
            {
                if (lbColumns.GetItemChecked(i) == false)
                {
                    m_hiddenColumns.Add(lbColumns.Items[i].ToString());
                }
            }

            this.DialogResult = DialogResult.OK;

            Close();
        }

        private void lbColumns_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (e.Index < 0)
                return;

            string s = lbColumns.Items[e.Index].ToString();
            // Forcing NewValue back to Checked turns any attempt to uncheck these two columns into
            // a no-op, so they never end up in HiddenColumns.
            if (s == "Edycja" || s == "Ilość")
                e.NewValue = CheckState.Checked;
        }
    }
}
