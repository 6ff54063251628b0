/*
 * A dialog that picks a range of whole days. Both pickers start at today. OK closes the dialog
 * with DialogResult.OK only when the end day is not before the start day. StartDate and EndDate
 * turn the picked days into an inclusive range from midnight to the last millisecond of the end
 * day.
 */
using System;
using System.Windows.Forms;

namespace magazyn.GridToolbar.Generators
{
    /// <summary>
    /// Wybór dowolnego okresu: od początku dnia początkowego do końca dnia końcowego.
    /// </summary>
    public partial class DateSelectorDlg : Form
    {
        public DateTime StartDate
        {
            get { return dtpFrom.Value.Date; }
        }

        public DateTime EndDate
        {
            // Midnight of the day after the end day, minus 1 ms. A range of a single day therefore
            // still covers that whole day.
            get { return dtpTo.Value.Date.AddDays(1).AddMilliseconds(-1); }
        }

        public DateSelectorDlg()
        {
            InitializeComponent();
            T.Translate(this);
            dtpFrom.Value = DateTime.Today;
            dtpTo.Value = DateTime.Today;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The time of day is ignored, so picking the same day in both pickers is accepted
            // whatever times the pickers hold.
            if (dtpTo.Value.Date < dtpFrom.Value.Date)
            {
                MsgBox.ShowWarning("Data końcowa nie może być wcześniejsza niż początkowa.");
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
