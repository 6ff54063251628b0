using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.Forms.Base;

namespace magazyn
{
    /// <summary>
    /// Klasa okna aktualnie zalogowanych uzytkownikow.
    /// </summary>
    public partial class frmActiveUsers : SelvaRioForm
    {
        /// <summary>
        /// Konstruktor.
        /// </summary>
        public frmActiveUsers()
        {
            InitializeComponent();
            T.Translate(this);
            dgcUsers.BindFromFile("AktywnaLicencja.ListaUzytkownikow.sql", "IDAktywnejLicencji");
        }

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="title">Tytuł okna.</param>
        public frmActiveUsers(string title) : this()
        {
            // this() runs first, so the grid is bound and the form translated before the caller's
            // title replaces the translated designer text.
            Text = title;
        }


        /// <summary>
        /// Event wyłączenia okna. Zwalnia zasoby.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmActiveUsers_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Checked so a toolbar already released is not disposed again.
            if (mnuUsers != null && !mnuUsers.IsDisposed)
                mnuUsers.Dispose();
        }
    }
}
