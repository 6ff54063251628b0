using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.Controls;
using magazyn.Logika.Binding;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Model.Documents.Invoices;

namespace magazyn.Forms.Documents.Invoices {
	/// <summary>
	/// Edytor statusów faktur; zawiera pola odpowiedzialne za flagi ustawiane w zależności od typu przeliczenia kwoty zapłaconej
	/// </summary>
	public partial class frmInvoiceStatusEdit : Form {
		/// <summary>
		/// ID of the edited status. 0 means a new one; after a successful save it holds the ID
		/// returned by MyBinding.Save.
		/// </summary>
		int m_statusID;
		/// <summary>
		/// Checkboxes whose Tag holds a bit of SetUpAction. chkNone has Tag 0, so it never adds a
		/// bit.
		/// </summary>
		List<CheckBox> m_checks = new List<CheckBox>();
		InvoiceDAO m_dao;

		/// <summary>
		/// Inicjuje instancję klasy
		/// </summary>
		/// <param name="statusID">ID edytowanego statusu (0 gdy tworzony jest nowy)</param>
		public frmInvoiceStatusEdit( int statusID ) {
			m_statusID = statusID;
			m_dao = (InvoiceDAO)DocumentDAOFactory.CreateDAO( RRM.Faktura );
			InitializeComponent();
			T.Translate( this );

			// check boxy dla wartości flag:
			m_checks.Add( chkDefault );
			m_checks.Add( chkNone );
			m_checks.Add( chkOverPaid );
			m_checks.Add( chkFullyPaid );
			m_checks.Add( chkPartlialyPaid );
			m_checks.Add( chkSellDocGenerated );


			if ( statusID == 0 ) {
				this.Text = T.R( "Nowy status faktury" );
				chkNone.Checked = true;
			} else {
				this.Text = T.R( "Edycja statusu faktury" );
				// Binding runs before SetActionValue and RefreshCheckes, so their checkbox changes
				// are applied on top of the loaded data.
				MyBinding.Read( this, "IDInvoiceStatus = " + statusID );
				// wartość akcji bitowej:
				SetActionValue( db.SqlIntQ( "SELECT SetUpAction FROM dbo.InvoiceStatus WHERE IDInvoiceStatus = " + statusID ) );
				// inne flagi:
				chkIsPaid.Checked = m_dao.IsStatusFlagSet( statusID, InvoiceStatusFlags.IsPaid );
				chkIgnoreBlockingItems.Checked = m_dao.IsStatusFlagSet( statusID, InvoiceStatusFlags.IgnoreBlockingItems );
			}

			// A new status starts with chkNone checked, so every action checkbox is cleared.
			RefreshCheckes();
		}

		#region Event Handlers

		private void btnOK_Click( object sender, EventArgs e ) {
			Save();
		}

		private void txtValue_KeyPress( object sender, KeyPressEventArgs e ) {
			if ( e.KeyChar == (char)Keys.Enter ) {
				Save();
			}
		}

		private void chkNone_CheckedChanged( object sender, EventArgs e ) {
			RefreshCheckes();
		}

		private void allChecksButEmpty_CheckedChanged( object sender, EventArgs e ) {
			// Only checking clears chkNone. Unchecking never re-selects it.
			if ( ( (CheckBox)sender ).Checked )
				chkNone.Checked = false; // dowolnie zaznaczony check oznacza inną flagę akcji para/faktury niż brak (0)
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Zapisuje dane i kończy działanie formatki
		/// </summary>
		private void Save() {
			if ( string.IsNullOrEmpty( txtValue.Text ) ) {
				MsgBox.ShowWarning( "Wprowadź niepustą nazwę statusu." );
				return;
			}

			// The script returns 0 when another status (ID other than @ID) already has this name.
			if ( db.SqlInt( "Invoices.TestStatusNameUnique.sql", new SqlParameter( "@ID", m_statusID ), new SqlParameter( "@Name", txtValue.Text ) ) == 0 ) {
				MsgBox.ShowWarning( "Status o nazwie '@1' już istnieje. Proszę podać inną nazwę.", txtValue.Text );
				return;
			}

			// Only one status may use a given action value. A non-empty result is the name of the
			// status that already has it.
			string otherStatusName = db.SqlString( "Invoices.TestStatusActionUnique.sql", new SqlParameter( "@ID", m_statusID ), new SqlParameter( "@Action", GetActionValue() ) );
			if ( !string.IsNullOrEmpty( otherStatusName ) ) {
				MsgBox.ShowWarning( "W bazie danych już istnieje status o podanej akcji: @1", otherStatusName );
				return;
			}

			// The flags below need the status ID, so they are written after this save, which
			// creates the row for a new status. -1 means the save failed and the dialog stays
			// open.
			int savedID = MyBinding.Save( this, "IDInvoiceStatus", m_statusID, "SetUpAction", GetActionValue().ToString() );

			if ( savedID != -1 ) {
				m_statusID = savedID;
				// inne flagi:
				m_dao.UpdateStatusFlag( m_statusID, InvoiceStatusFlags.IsPaid, chkIsPaid.Checked );
				m_dao.UpdateStatusFlag( m_statusID, InvoiceStatusFlags.IgnoreBlockingItems, chkIgnoreBlockingItems.Checked );
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}

		/// <summary>
		/// Odświeża stan check-boxów w zależności od zaznaczonej flagi akcji
		/// </summary>
		private void RefreshCheckes() {
			if ( chkNone.Checked ) {
				// "None" means action 0, so it excludes the payment bits. chkSellDocGenerated is
				// not touched here.
				chkDefault.Checked = chkFullyPaid.Checked = chkOverPaid.Checked = chkPartlialyPaid.Checked = false;
			}
		}

		/// <summary>
		/// Pobiera wartość akcji z zaznaczonych check-boxów
		/// </summary>
		/// <returns>Wartośc akcji</returns>
		private int GetActionValue() {
			// Tags are single bits (1, 2, 4, 8, 16). For example, fully paid plus overpaid gives 4
			// | 8 = 12. Disabled checkboxes are skipped.
			int result = 0;
			foreach ( CheckBox check in m_checks ) {
				if ( check.Enabled && check.Checked ) {
					result |= int.Parse( check.Tag?.ToString() ?? "" );
				}
			}
			return result;
		}

		/// <summary>
		/// Ustawia check-boxy akcji na podstawie danej bitowej
		/// </summary>
		/// <param name="action">Bitowa wartość akcji</param>
		private void SetActionValue( int action ) {
			// Both 0 and -1 are shown as no action.
			if ( action == 0 || action == -1 ) {
				chkNone.Checked = true;
				return;
			}

			foreach ( CheckBox check in m_checks ) {
				// Each checkbox reflects its own bit. For example, action 12 checks chkFullyPaid
				// and chkOverPaid.
				check.Checked = ( int.Parse( check.Tag?.ToString() ?? "" ) & action ) != 0;
			}
		}

		#endregion
	}
}
