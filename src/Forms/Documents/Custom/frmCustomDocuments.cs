/*
 * Lists the documents of one custom document type for the current warehouse and lets the user add,
 * edit and delete them. The constructor rejects types that are not custom and takes a DAO for the
 * type. On load the form sets its title and icon, gives the grid a type-specific session key and
 * subscribes to the movement-data-changed event. It then binds the grid with SQL parameters. The
 * toolbar handlers open edit forms or delete the selected rows, and closing the form removes the
 * subscription.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using magazyn.Forms.Base;
using magazyn.DalnoZa.Utils;
using magazyn.Logika;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Managers;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Logika.Helpers;

namespace magazyn.Forms.Documents.Custom
{
    public partial class frmCustomDocuments : SelvaRioDocumentsForm
    {
        /// <summary>
        /// Comes from the factory cast to CustomDocDAO, so the constructor throws if the factory
        /// returns any other DAO type for this document type.
        /// </summary>
        private CustomDocDAO m_dao;

        public frmCustomDocuments( RRM docType )
        {
            // Checked first, so no DAO or controls are created for a type that is not custom.
            if( ! DocHlpr.IsCustom( docType ) )
                throw new Exception( "Wrong doc type: " + docType );

            m_documentType = docType;

            m_dao = (CustomDocDAO)DocumentDAOFactory.CreateDAO( docType );

            InitializeComponent();
            T.Translate( this );
        }

        private void frmCustomDocuments_Load( object sender , EventArgs e )
        {
            this.Text = T.R( DocumentTypeManager.Instance[ m_documentType ].Name ) + " - " + T.R( "lista dokumentów" );

            this.Icon = Commons.Utils.ResourcesUtils.GetIconForDocumentType( m_documentType );

            // The key mode is set to Predefined before the key is built. The key joins the strong
            // key with the type suffix, so lists of different custom types keep separate grid
            // sessions.
            dgDocuments.Session.KeyMode = SessionKeyModes.Predefined;
            dgDocuments.Session.Key = dgDocuments.GenerateSessionKey( SessionKeyModes.Strong ) + "_" + m_documentType.ToSessionKeyString();

            // The event is static. The handler added here is removed in
            // frmCustomDocuments_FormClosed so a closed form is not kept alive or reloaded.
            Magazyny.ZmodyfikowanoDaneRuchowEvent += new Magazyny.ZmodyfikowanoDaneRuchowDelegate( Magazyny_ZmodyfikowanoDaneRuchowEvent );
          
            DedicatedColumnHelper.HideLimitedDedicatedColumns( dgDocuments , m_documentType , "CustomDocuments" );
            WidocznoscKontrolek.UstawDlaObiektu( this, m_documentType );
            gridToolbar.ShowHintTextBox( "Numer Dokumentu" , 100 );
            gridToolbar.AddDateFilter( T.R( "Data dokumentu" ) + ": " , "Data" );

            // Bound last, after columns are hidden and filters added. The rows are limited to this
            // type, the current warehouse and the user-only permission flag.
            dgDocuments.BindFromFile( "CustomDocuments.Select.sql" , "IDCustomDocument" ,
                new SqlParameter( "@DocTypeID" , m_documentType ) ,
                new SqlParameter( "@WarehouseID" , Magazyny.AktualnyMagazyn.Id ),
                new SqlParameter( "@ShowUserDocsOnly" , PermissionsDAO.Instance.ShowUserDocsOnly)
            );
        }

        private void Magazyny_ZmodyfikowanoDaneRuchowEvent( object sender , ZmodyfikowanoDaneRuchowEventArgs e )
        {
            // Skips changes to other document types and events that arrive before the grid is
            // bound.
            if( ( e.RodzajRuchu == m_documentType ) && dgDocuments.IsBinded )
                dgDocuments.ReloadData( ReloadDataType.LeaveCurrentPageWithoutSelection );
        }

        private void gridToolbarCtrl1_BtnAddRowClicked( object sender , magazyn.GridToolbar.UI.GridToolbarEventArgs e )
        {
            // An ID of -1 opens the edit form for a new document of this type.
            Program.g_FormaGlowna.OtworzFormeMDI( new frmCustomDocumentEdit( -1 , m_documentType ) );
        }

        private void gridToolbarCtrl1_BtnDeleteRowClicked( object sender , magazyn.GridToolbar.UI.GridToolbarEventArgs e )
        {
            // With nothing selected, no confirmation is asked.
            if( e.SelectedRowsIDs.Count == 0 )
                return;

            if( MsgBox.ShowQuestion( "Czy na pewno usunąć wszystkie zaznaczone dokumenty?" ) != DialogResult.Yes )
                return;

            // IDs that are not int are skipped. Locked documents get a warning and are skipped. A
            // false result from the DAO shows db.LastError, and an LMException shows a warning
            // before the loop moves on.
            foreach( object docID in e.SelectedRowsIDs )
            {
                if( docID is int )
                {
                    int docId = (int)docID;

                    if( LocksDAO.Instance.IsLocked( docId , this.DocumentType ) )
                    {
                        MsgBox.ShowWarning( "Dokument @1 jest zablokowany." , new object[ ] { m_dao.GetNumber( docId ) } );
                        continue;
                    }

                    try
                    {
                        if( ! m_dao.DeleteDocument( (int)docID ) )
                            MsgBox.ShowError( "Nie można usunąć dokumentu, ze względu na zależności w bazie. Szczegóły błędu: @1" , new object[ ] { db.LastError } );
                    }
                    catch( LMException ex )
                    {
                        MsgBox.ShowWarning( "Błąd podczas usuwania dokumentu: @1" , new object[ ] { ex.Message } );
                    }
                }
            }

            // Runs even if some deletions failed, then reloads the current page with no selection.
            Magazyny.OdswiezDaneTowarow( this );
            dgDocuments.ReloadData( ReloadDataType.LeaveCurrentPageWithoutSelection );
        }

        private void gridToolbarCtrl1_BtnEditRowClicked( object sender , magazyn.GridToolbar.UI.GridToolbarEventArgs e )
        {
            // Only positive IDs open the edit form.
            if( e.SelectedRowID > 0 )
                Program.g_FormaGlowna.OtworzFormeMDI( new frmCustomDocumentEdit( e.SelectedRowID , m_documentType) );
        }

        private void frmCustomDocuments_FormClosed( object sender , FormClosedEventArgs e )
        {
            // Any exception from removing the handler is swallowed, so closing the form cannot
            // fail here.
            try
            {
                Magazyny.ZmodyfikowanoDaneRuchowEvent -= Magazyny_ZmodyfikowanoDaneRuchowEvent;
            }
            catch { }
        }
    }
}
