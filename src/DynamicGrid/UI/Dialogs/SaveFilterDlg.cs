/*
 * Collects a name for the given grid filter and whether it should be the start filter, and closes
 * with OK only after the owner's VerifyFilter handler accepts the name. The owner reads FilterName
 * and SaveAsStartFilter once the dialog returns OK; the filter itself is only handed to the
 * handler.
 */
using System;
using System.Windows.Forms;
using magazyn.DynamicGrid.Model.Filters;

namespace magazyn.DynamicGrid.UI.Dialogs
{
    /// <summary>
    /// Zapis bieżącego filtra siatki pod nazwą albo jako filtra startowego. Nazwę sprawdza
    /// VerifyFilter; istniejący filtr o tej nazwie można nadpisać.
    /// </summary>
    public partial class SaveFilterDlg : Form
    {
        private readonly Filter m_filter;

        /// <summary>
        /// If no handler is attached, every name is accepted without checks.
        /// </summary>
        public event Filter.FilterVerificationRoutine VerifyFilter;

        public string FilterName
        {
            // Trimmed, so "  A " and "A" are verified as the same name.
            get { return txtName.Text.Trim(); }
        }

        public bool SaveAsStartFilter
        {
            get { return chkStartFilter.Checked; }
        }

        public SaveFilterDlg(Filter filter)
        {
            InitializeComponent();
            T.Translate(this);
            m_filter = filter;
        }

        private void chkStartFilter_CheckedChanged(object sender, EventArgs e)
        {
            // The text stays in the box, but btnOK_Click skips verification while this is checked.
            txtName.Enabled = !chkStartFilter.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!SaveAsStartFilter && VerifyFilter != null)
            {
                string message;
                Filter.FilterVerifySatus status = VerifyFilter(m_filter, FilterName, out message);
                if (status == Filter.FilterVerifySatus.AlreadyExists)
                {
                    // AlreadyExists is the only non-OK status the user may override. FilterName is
                    // passed as the @1 argument, and any answer other than Yes keeps the dialog
                    // open.
                    if (MsgBox.ShowQuestion("Filtr o nazwie @1 już istnieje. Czy chcesz go zastąpić?", FilterName) != DialogResult.Yes)
                        return;
                }
                else if (status != Filter.FilterVerifySatus.OK)
                {
                    // Any other non-OK status shows the handler's message and keeps the dialog
                    // open.
                    MsgBox.ShowWarning(message);
                    return;
                }
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
