using System;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.Forms.Base;

namespace magazyn.Forms.Documents.WarehouseTransfer
{
    /// <summary>
    /// Pytanie przy zatwierdzaniu remanentu i bilansu otwarcia o towary na stanie, których
    /// dokument nie uwzględnia. Wynik: Yes - dodaj brakujące towary, OK - dodaj je również
    /// z ilościami ujemnymi, No - zatwierdź bez dodawania, Retry - pokaż listę brakujących
    /// towarów, Cancel - przerwij.
    /// </summary>
    public partial class frmApproveDocumentQuestion : SelvaRioForm
    {
        public frmApproveDocumentQuestion(string message)
        {
            InitializeComponent();
            T.Translate(this);
            lblMessage.Text = message;
        }

        /// <summary>
        /// The message is translated and @1 is replaced with the number of missing articles.
        /// Closing the window without a button counts as Cancel.
        /// </summary>
        public static DialogResult ShowQuestion(string message, int count)
        {
            using (var frm = new frmApproveDocumentQuestion(Str.FormatMessage(T.R(message), count)))
            {
                return frm.ShowDialog();
            }
        }
    }
}
