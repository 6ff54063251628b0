/*
 * Lists the thresholds of one discount in a grid bound to an SQL file filtered by the discount ID,
 * and lets the toolbar add, edit and delete them. Add and edit open frmDiscountThresholdAdd,
 * passing -1 as the threshold ID for a new one, while delete removes each selected ID through the
 * DAO. After each change the grid is reloaded or the saved row is selected.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;

using magazyn.DynamicGrid.UI.Controls;
using magazyn.Logika.DAO;
using magazyn.GridToolbar.UI;
using magazyn.Forms.Base;

namespace magazyn.Forms.Discounts
{
    public partial class frmDiscountThresholds : SelvaRioForm
    {
        int m_discountID = -1;
        DiscountDAO m_dao = DiscountDAO.Instance;

        public frmDiscountThresholds( int discountID )           
        {
            m_discountID = discountID;

            InitializeComponent();

            T.Translate( this );
        }

        private void frmDiscountThresholds_Load( object sender, EventArgs e )
        {
            // IDDiscountThreshold is the key column, so the IDs the grid and toolbar report are
            // threshold IDs, which the handlers below cast to int.
            dgThresholds.BindFromFile( "Discounts.SelectThresholds.sql", "IDDiscountThreshold",
                new SqlParameter( "IDDiscount", m_discountID ) );
        }

        private void frmDiscountThresholds_ResizeEnd( object sender, EventArgs e )
        {
            // Reloads only once the grid has been bound, keeping the current page and selection.
            if( dgThresholds.IsBinded == true )
            {
                dgThresholds.ReloadData( ReloadDataType.LeaveCurrentPageWithSelection );
            }
        }

        private void frmDiscountThresholds_FormClosed( object sender, FormClosedEventArgs e )
        {
            if( gridToolbar != null && !gridToolbar.IsDisposed )
            {
                gridToolbar.Dispose();
            }
        }

        private void gridToolbar_BtnAddRowClicked( object sender, GridToolbarEventArgs e )
        {
            frmDiscountThresholdAdd f = new frmDiscountThresholdAdd( m_discountID, -1 );

            if( f.ShowDialog() == DialogResult.OK )
            {
                // Selects the row of the just-saved threshold, using the ID the dialog got back
                // from the DAO.
                dgThresholds.SelectRowWithID( f.ThresholdID );
            }
        }

        private void gridToolbar_BtnDeleteRowClicked( object sender, GridToolbarEventArgs e )
        {
            if( e.SelectedRowsIDs.Count == 0
                || MsgBox.ShowQuestion( "Czy na pewno chcesz usunąć zaznaczone wiersze?" ) != DialogResult.Yes )
            {
                return;
            }

            try
            {
                // Removals run one at a time; an exception stops the loop and skips the reload
                // below.
                foreach( object obj in e.SelectedRowsIDs )
                {
                    m_dao.RemoveThreshold( ( int )obj );
                }

                dgThresholds.ReloadData( ReloadDataType.LeaveCurrentPageWithoutSelection );
            }
            catch( Exception ex )
            {
                MsgBox.ShowError(ex, "Nie udało się usunąć towarów: @1", new string[] { ex.Message } );
            }
        }

        private void gridToolbar_BtnEditRowClicked( object sender, GridToolbarEventArgs e )
        {
            var selectedIDs = dgThresholds.GetSelectedRowsIDs();
            // Editing needs exactly one selected row; none or several do nothing.
            if( selectedIDs == null || selectedIDs.Count != 1 )
                return;

            int thID = ( int )selectedIDs[0];
            frmDiscountThresholdAdd f = new frmDiscountThresholdAdd( m_discountID, thID );
            f.ShowDialog();

            // Reloads whether the dialog was saved or cancelled.
            dgThresholds.ReloadData( ReloadDataType.LeaveCurrentPageWithSelection );
        }
    }
}
