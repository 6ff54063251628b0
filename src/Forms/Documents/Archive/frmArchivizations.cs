/*
 * Shows a list of completed archivizations. The constructor builds and translates the form, and on
 * load the grid is bound to the rows of a SQL file, keyed by IDArchiveData.
 */
using System;
using System.Windows.Forms;
using magazyn.Logika;
using magazyn.Forms.Base;

namespace magazyn.Forms.Documents.Archive
{
    public partial class frmArchivizations : SelvaRioForm
    {
        public frmArchivizations( )
        {
            InitializeComponent( );
            T.Translate( this );
        }

        private void frmArchivizations_Load( object sender , EventArgs e )
        {
            dgArchivizations.BindFromFile( "ArchiveData.Select.sql" , "IDArchiveData" );
        }
    }
}
