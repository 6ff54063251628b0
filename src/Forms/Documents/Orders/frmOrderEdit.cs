/*
 * Edits the header and lines of an order-type document. The constructor records the document ID,
 * type and archive flag and creates the DAO. Load creates a new document in the database at once,
 * fills the combos, reads or initialises the header, binds the lines grid, and then makes the form
 * read-only for archives, time-blocked dates or a lock held by someone else. Every save goes
 * through SaveData: VerifyData, MyBinding.Save, the status update, then SaveCurrencies. Adding,
 * editing and printing save the header first, and Save/Cancel set SkipCloseEvent so the
 * FormClosing handler does not save or delete a second time.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.Forms.Base;
using magazyn.Logika.Binding;
using magazyn.Logika.Binding.Exceptions;
using magazyn.Logika.Exceptions;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Helpers;
using magazyn.Logika.Managers;
using magazyn.Logika.Accelerators;
using magazyn.Logika.NumberGenerators.DocumentNumeration;
using magazyn.Commons.Utils;
using magazyn.GridToolbar.UI;
using magazyn.DalnoZa.Utils;
using magazyn.MIRALIO.UI.Dialogs;
using magazyn.DynamicGrid.UI.Controls;

namespace magazyn.Forms.Documents.Orders
{
	/// <summary>
	/// Okno edycji zamówień do dostawców, zamówień od odbiorców i ofert: nagłówek (numer, data,
	/// kontrahent, firma, status, waluta i kurs, uwagi) oraz lista pozycji z tabeli OrderLines.
	/// </summary>
	public partial class frmOrderEdit : SelvaRioDocForm
	{
		/// <summary>
		/// Typed view of the base form's Dao; the cast holds because the constructor always assigns
		/// an OrderDAO.
		/// </summary>
		private OrderDAO DocDAO
		{
			get { return ( OrderDAO )Dao; }
		}

		/// <summary>
		/// Becomes true only at the end of a successful Load, so cmbCompany changes made while
		/// binding do not regenerate the number.
		/// </summary>
		private bool m_initialized = false;
		/// <summary>
		/// Starts true, so the form is editable until Load decides otherwise.
		/// </summary>
		private bool m_enableEdit = true;

		/// <summary>
		/// Turns every editing area on or off together.
		/// </summary>
		public bool EnableEdit
		{
			get { return m_enableEdit; }
			// Disabling pnlHeader also disables everything inside it, including the currency
			// panel; the grid itself stays enabled but its rows are locked.
			set
			{
				m_enableEdit = value;
				pnlHeader.Enabled = value;
				gridToolbar.Enabled = value;
				dgElements.BlockRowManipulation = !value;
				btnSave.Enabled = value;
			}
		}

		/// <summary>
		/// Konstruktor dla nowego dokumentu danego rodzaju.
		/// </summary>
		public frmOrderEdit( RRM docType )
			: this( docType, -1, false )
		{ }

		/// <summary>
		/// Konstruktor dla istniejącego dokumentu.
		/// </summary>
		public frmOrderEdit( RRM docType, int docID )
			: this( docType, docID, false )
		{ }

		/// <summary>
		/// Konstruktor dla istniejącego dokumentu, także z archiwum (wtedy tylko do odczytu).
		/// </summary>
		public frmOrderEdit( RRM docType, int docID, bool isArchive )
			: base( )
		{
			this.DocID = docID;
			this.DocType = docType;
			this.IsArchive = isArchive;
			// The factory result is cast to OrderDAO, so every DocType opened here must map to an
			// OrderDAO; the DAO must exist before the DocDAO line below uses it.
			this.Dao = ( OrderDAO )DocumentDAOFactory.CreateDAO( DocType );
			DocDAO.IsArchive = isArchive;
			// A DocID of -1 marks a new document; Load replaces it with the created ID.
			this.IsNew = DocID == -1;

			InitializeComponent( );
			T.Translate( this );
		}

		private void frmOrderEdit_Load( object sender, EventArgs e )
		{
			// In permissions design mode nothing is loaded, m_initialized stays false and no lock
			// is taken.
			if( IsPermissionsDesignMode ) return;

			try
			{
				Text = ( IsNew ? T.R( "Nowy dokument:" ) + " " : T.R( "Edycja dokumentu:" ) + " " )
					+ T.R( DocumentTypeManager.Instance[ DocType ].Name );
				this.Icon = ResourcesUtils.GetIconForDocumentType( DocType );

				// A new order is written to the database as soon as the form loads, so its lines
				// have a real DocID.
				if( IsNew )
				{
					// The record is created for the current store and user; a -1 result becomes an
					// exception, so the catch below shows it and closes the form.
					DocID = DocDAO.CreateDocument( DocType, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika );
					if( DocID == -1 )
						throw new Exception( Str.FormatMessage(
							T.R( "Nie udało się utworzyć dokumentu: @1" ), db.LastError ) );
				}
				ReloadTemplates( cmbTemplate, -1, TemplateType.Zamowienia );

				// Supplier orders list suppliers, customer orders and offers list customers.
				lormenexAccount.BindFromFile( "Kontrahent.ComboTyp.sql", "IDKontrahenta", "Nazwa",
					new SqlParameter( "@Odbiorcy", doctype.get( DocType ).AccCustomer ),
					new SqlParameter( "@Dostawcy", doctype.get( DocType ).AccSupplier ),
					new SqlParameter( "@Pracownicy", doctype.get( DocType ).AccWorker ),
					new SqlParameter( "@SelectedAccountID", DocDAO.GetAccountID( DocID ) ),
					new SqlParameter( "@Lang", T.Language ) );

				db.BindCombo( cmbStatus, "OrderStatus.ComboStatusNull.sql", "IDOrderStatus", "Name" );
				InitCurrencies( );

				// Passes the stored company ID and the default currency ID; the company must be
				// selected before a new number is generated below.
				ReloadCompanyAccounts( DocDAO.GetCompanyID( DocID ), cmbCompany, lblCompany, Ustawienia.DefaultCurrency.ID );

				if( IsNew )
				{
					// The number depends on the selected company, so it comes after the company combo.
					txtNumber.Text = DocumentNumberManager.Instance.GenerateNumber( DocType, ComboHelper.GetSelectedValueInt( cmbCompany ) );
					// A new document takes its date from the record just created rather than from
					// the picker's default.
					dtpDate.Value = DocDAO.GetDocumentDate( DocID );
				}
				else
					MyBinding.Read( this, "IDOrder=" + DocID.ToString( ) );

				Logika.Model.Documents.Order order = ( Logika.Model.Documents.Order )DocDAO.GetDocument( DocumentID );
				// A status of -1 is selected as 0. SaveData writes NULL for any value of 0 or
				// less, so "no status" survives a round trip: -1 → 0 → NULL.
				ComboHelper.SelectItemWithValue( cmbStatus, order.OrderStatus == -1 ? 0 : order.OrderStatus );

				// Must follow InitCurrencies, because it reads SelectedCurrencyID to decide
				// whether to hide the foreign-price columns.
				ReloadElements( );

				WidocznoscKontrolek.UstawDlaObiektu( this );
				WidocznoscKontrolek.UstawDlaObiektu( this, DocType, IsNew );
				m_initialized = true;
			}
			catch( Exception ex )
			{
				MsgBox.ShowError( ex, "Błąd: @1", ex.Message );
				// The early return skips the read-only check and the lock, so a failed load never
				// holds a lock.
				BeginClose( true );
				return;
			}

			// The time blockade is checked against the stored date and only for existing
			// documents; a new one is always editable here.
			if( IsArchive || ( !IsNew && DocDAO.IsTimeBlockadeForDocument( DocType, DocDAO.GetDocumentDate( DocID ) ) ) )
				EnableEdit = false;

			if( EnableEdit )
			{
				try
				{
					// A lock is taken only for an editable document. A LockException means another
					// user holds it; the form then turns read-only and names that user and
					// computer.
					LocksDAO.Instance.AcquireLock( DocType, DocID );
					Locked = true;
				}
				catch( LockException le )
				{
					EnableEdit = false;
					MsgBox.ShowWarning( "Dokument został otwarty w trybie tylko do odczytu ponieważ użytkownik @1 edytuje ten dokument na komputerze @2.",
						le.User, le.ComputerName );
				}
			}

			// Opens the add-line dialog at once for a new editable document when this setting is
			// on.
			if( Ustawienia.AddItemOnDocumentLoad && IsNew && EnableEdit )
			{
				this.BringToFront( );
				gridToolbar.BtnAddRow.PerformClick( );
			}
		}

		#region Waluty

		/// <summary>
		/// Fills the currency combo and selects the order's currency (the default one for a new
		/// order); the rates combo follows the currency.
		/// </summary>
		private void InitCurrencies( )
		{
			// Only the panel's visibility depends on the setting; the currency is still bound and
			// saved when the panel is hidden.
			pnlCurrency.Visible = Ustawienia.UseCurrenciesOnInvoicesAndOrders;
			db.BindCombo( cmbCurrency, "Currencies.SelectCurrencies.sql", "IDCurrency", "Kod waluty" );
			int currID = DocDAO.GetCurrencyID( DocID );
			// -1 means no currency is stored, so the default currency is selected.
			cmbCurrency.SelectedValue = currID == -1 ? Ustawienia.DefaultCurrency.ID : currID;
			// Rates are bound for the selected currency before the stored rate is chosen, so that
			// rate ID can be found in the list.
			ReloadCurrencyRates( );
			int rateID = DocDAO.GetCurrencyRateID( DocID );
			if( rateID != -1 )
				cmbCurrencyRates.SelectedValue = rateID;
			if( !IsNew && Ustawienia.AllowCurrencyChangeOnlyOnNewDocs )
				cmbCurrency.Enabled = false;
		}

		private int SelectedCurrencyID
		{
			// Anything other than an int, such as an empty selection, counts as the default
			// currency.
			get { return cmbCurrency.SelectedValue is int ? ( int )cmbCurrency.SelectedValue : Ustawienia.DefaultCurrency.ID; }
		}

		private int SelectedRateID
		{
			// -1 means no rate is selected; VerifyData rejects that for a foreign currency.
			get { return cmbCurrencyRates.SelectedValue is int ? ( int )cmbCurrencyRates.SelectedValue : -1; }
		}

		private void ReloadCurrencyRates( )
		{
			// The default currency has no rate, so the list is cleared and disabled and
			// SelectedRateID returns -1.
			if( SelectedCurrencyID == Ustawienia.DefaultCurrency.ID )
			{
				cmbCurrencyRates.DataSource = null;
				cmbCurrencyRates.Enabled = lblCurrencyRates.Enabled = false;
				return;
			}
			cmbCurrencyRates.Enabled = lblCurrencyRates.Enabled = true;
			db.BindCombo( cmbCurrencyRates, "Currencies.RatesForCurrency.sql", "IDCurrencyRate", "Kurs",
				new SqlParameter( "@IDBaseCurr", Ustawienia.DefaultCurrency.ID ),
				new SqlParameter( "@CurrID", SelectedCurrencyID ) );
		}

		private void cmbCurrency_SelectedIndexChanged( object sender, EventArgs e )
		{
			ReloadCurrencyRates( );
		}

		/// <summary>
		/// Stores the currency and its rate. When the order turns foreign the lines' foreign prices
		/// are computed from the base ones; when only the rate of a foreign order changes the base
		/// prices are computed from the foreign ones.
		/// </summary>
		private void SaveCurrencies( )
		{
			// The old values must be read before the Set calls below overwrite them, because the
			// branch at the end compares old with new.
			int oldCurrID = DocDAO.GetCurrencyID( DocID );
			int oldRateID = DocDAO.GetCurrencyRateID( DocID );
			int currID = SelectedCurrencyID;
			// Forces -1 for the default currency even if a stale rate is still selected.
			int rateID = currID == Ustawienia.DefaultCurrency.ID ? -1 : SelectedRateID;

			DocDAO.SetCurrencyID( DocID, currID );
			DocDAO.SetCurrencyRateID( DocID, rateID );

			// No recalculation for the default currency or an order without lines.
			if( rateID == -1 || DocDAO.GetElementsCount( DocID ) == 0 )
				return;
			bool wasForeign = oldCurrID != -1 && oldCurrID != Ustawienia.DefaultCurrency.ID;
			// Example: the old currency was -1 or the default and the new one is foreign, so the
			// true branch fills foreign prices from base prices. The same foreign currency with a
			// new rate takes the false branch. If nothing changed, neither branch runs.
			if( !wasForeign || oldCurrID != currID )
				DocDAO.RecalculateCurrencyPriceForElements( DocID, rateID, true );
			else if( oldRateID != rateID )
				DocDAO.RecalculateCurrencyPriceForElements( DocID, rateID, false );
		}

		#endregion

		/// <summary>
		/// Zapisuje nagłówek dokumentu.
		/// </summary>
		protected override bool SaveData( bool checkElements, bool reloadDocuments )
		{
			// A read-only form reports success without writing, so Save and closing go ahead.
			if( !EnableEdit ) return true;
			LocksDAO.Instance.RefreshLock( DocType, DocID );

			if( !VerifyData( checkElements ) )
				return false;

			try
			{
				// MyBinding.Save returns the ID that is kept as DocID; the status is written
				// separately because a value of 0 or less must become NULL.
				DocID = MyBinding.Save( this, "IDOrder", DocID );
				int statusID = ComboHelper.GetSelectedValueInt( cmbStatus );
				DocDAO.Update( DocID, "IDOrderStatus", statusID > 0 ? ( object )statusID : DBNull.Value );
				SaveCurrencies( );

				if( reloadDocuments )
					Magazyny.OdswiezDaneRuchowMagazynowych( this, DocType );
				return true;
			}
			catch( LMBindingException ex )
			{
				// A binding error tied to a control is shown next to that control; any other error
				// gets a message box. Both paths return false.
				if( ex.Control != null )
					errorProvider.SetError( ex.Control, ex.Message );
			}
			catch( Exception ex )
			{
				MsgBox.ShowError( ex, "Błąd: @1", ex.Message );
			}
			return false;
		}

		private bool VerifyData( bool checkElements )
		{
			// Clears earlier markers so only the current failure is shown.
			errorProvider.Clear( );

			if( !VerifyAccount( lormenexAccount.SelectedID ) )
				return false;

			if( txtNumber.Text.Trim( ).Length == 0 )
			{
				errorProvider.SetError( txtNumber, T.R( "Podaj numer dokumentu." ) );
				return false;
			}
			// A true result rejects the number as already used.
			if( DocDAO.VerifyDocumentNumber( txtNumber.Text, DocID ) )
			{
				errorProvider.SetError( txtNumber, T.R( "Dokument o takim numerze już istnieje." ) );
				return false;
			}
			if( !VerifyDocumentDate( DocType, dtpDate.Value ) )
				return false;
			// A foreign currency needs a rate, because SaveCurrencies recalculates prices with it.
			if( SelectedCurrencyID != Ustawienia.DefaultCurrency.ID && SelectedRateID == -1 )
			{
				errorProvider.SetError( cmbCurrencyRates, T.R( "Wybierz kurs waluty." ) );
				return false;
			}
			// Only the Save button and window closing pass true; adding, editing and printing save
			// a header that has no lines yet.
			if( checkElements && DocDAO.GetElementsCount( DocID ) == 0 )
			{
				MsgBox.ShowWarningT( T.R( "Dokument nie zawiera żadnych pozycji." ) );
				return false;
			}
			return true;
		}

		#region Pozycje

		private void ReloadElements( )
		{
			dgElements.HideColumn( "IDOrderLine" );
			dgElements.AddSummedColumn( "Ilość", T.R( "Ilość razem:" ) );
			if( SelectedCurrencyID == Ustawienia.DefaultCurrency.ID )
			{
				dgElements.HideColumn( "Cena Netto w walucie obcej" );
				dgElements.HideColumn( "Cena Brutto w walucie obcej" );
			}
			dgElements.Session.KeyMode = SessionKeyModes.Predefined;
			// A separate session key for each DocType keeps the grid session apart for each
			// document type.
			dgElements.Session.Key = dgElements.GenerateSessionKey( SessionKeyModes.Strong ) + "_" + DocType.ToString( );
			dgElements.BindFromFile( "Orders.OrderElementsDetailed.sql", "IDOrderLine",
				new SqlParameter( "@OrderID", DocID ) );
		}

		private void gridToolbar_BtnAddRowClicked( object sender, GridToolbarEventArgs e )
		{
			// The header (currency and rate above all) is saved first so the line editor sees it.
			if( !SaveData( false, false ) ) return;

			DialogResult diagRes = DialogResult.OK;
			// Keeps opening a fresh line editor after each OK when OtworzOknoDodawania is set.
			while( diagRes == DialogResult.OK )
			{
				frmOrderElementEdit frm = new frmOrderElementEdit( DocType, DocID );
				diagRes = frm.ShowDialog( );
				if( diagRes == DialogResult.OK )
				{
					// Reloads first so the new line exists in the grid before it is selected.
					dgElements.ReloadData( ReloadDataType.LeaveCurrentPageWithoutSelection );
					dgElements.SelectRowWithID( frm.ElementID );
				}
				if( !Ustawienia.OtworzOknoDodawania )
					break;
			}
		}

		private void gridToolbar_BtnEditRowClicked( object sender, GridToolbarEventArgs e )
		{
			int ID = e.SelectedRowID;
			// int.MinValue means no row is selected.
			if( ID == int.MinValue ) return;

			if( !SaveData( false, false ) ) return;

			frmOrderElementEdit frm = new frmOrderElementEdit( DocType, DocID, ID );
			if( frm.ShowDialog( ) == DialogResult.OK )
				dgElements.ReloadData( ReloadDataType.LeaveCurrentPageWithSelection );
		}

		private void gridToolbar_BtnDeleteRowClicked( object sender, GridToolbarEventArgs e )
		{
			List<object> del = dgElements.GetSelectedRowsIDs( );
			if( del == null || del.Count == 0 ) return;

			if( MsgBox.ShowQuestion( "Czy na pewno chcesz usunąć zaznaczone wiersze?" ) != DialogResult.Yes )
				return;

			try
			{
				// An exception stops the loop at the failing ID; earlier deletions remain and the
				// grid is reloaded anyway.
				foreach( object ID in del )
					DocDAO.DeleteElement( ( int )ID );
			}
			catch( Exception ex )
			{
				MsgBox.ShowError( ex, "Nie udało się usunąć wiersza: @1", ex.Message );
			}
			dgElements.ReloadData( ReloadDataType.LeaveCurrentPageWithoutSelection );
		}

		#endregion

		#region Pozostałe zdarzenia

		private void btnAddContractor_Click( object sender, EventArgs e )
		{
			// The dialog gets the document type's supplier, customer and worker flags; on OK the
			// new account is selected.
			frmEdytujKontrahenta frm = new frmEdytujKontrahenta(
				doctype.get( DocType ).AccSupplier, doctype.get( DocType ).AccCustomer, doctype.get( DocType ).AccWorker );
			if( frm.ShowDialog( ) == DialogResult.OK )
				lormenexAccount.SelectedID = frm.AccountID;
		}

		private void lormenexAccount_FocusLeave( object sender, EventArgs e )
		{
			// Passes true as the second argument only for ZamowienieDoDostawcy and true as the
			// third for every other type.
			OnLormenexAccountFocusLeave( lormenexAccount, DocType == RRM.ZamowienieDoDostawcy,
				DocType != RRM.ZamowienieDoDostawcy, false );
		}

		private void cmbCompany_SelectedValueChanged( object sender, EventArgs e )
		{
			// Ignored during Load, so a saved number is not replaced while the company combo is
			// being bound.
			if( m_initialized )
				UpdateNumberOnCmbCompanySelectedIndexChanged( cmbCompany, txtNumber );
		}

		private void btnPrint_Click( object sender, EventArgs e )
		{
			errorProvider.SetError( cmbTemplate, "" );
			int templateID = ComboHelper.GetSelectedValueInt( cmbTemplate );
			if( templateID == -1 )
			{
				errorProvider.SetError( cmbTemplate, T.R( "Proszę wybrać szablon wydruku." ) );
				return;
			}
			// Saves the header before printing, but does not require any lines.
			if( SaveData( false, false ) )
				PrintMiralioTemplate( TemplateType.Zamowienia, templateID );
		}

		private void btnSave_Click( object sender, EventArgs e )
		{
			// Set before Close so FormClosing skips its own save; reset on failure so closing with
			// X still saves or deletes.
			SkipCloseEvent = true;
			if( SaveData( true, true ) )
			{
				this.DialogResult = DialogResult.OK;
				this.Close( );
			}
			else
				SkipCloseEvent = false;
		}

		private void btnCancel_Click( object sender, EventArgs e )
		{
			SkipCloseEvent = true;
			// A read-only form closes directly; otherwise closing depends on DeleteNewDocument's
			// result.
			if( !EnableEdit || DeleteNewDocument( ) )
			{
				this.DialogResult = DialogResult.Cancel;
				this.Close( );
			}
		}

		/// <summary>
		/// Closing by the window's X: a document with lines is saved, an empty one is deleted.
		/// The lock is released by SelvaRioDocForm.OnFormClosing once the close goes ahead.
		/// </summary>
		private void frmOrderEdit_FormClosing( object sender, FormClosingEventArgs e )
		{
			if( SkipCloseEvent || !EnableEdit ) return;

			// A document with lines is saved with the line check on; an empty one goes to
			// DeleteNewDocument, and a false result from either keeps the form open.
			if( DocDAO.GetElementsCount( DocID ) > 0 )
				e.Cancel = !SaveData( true, true );
			else
				e.Cancel = !DeleteNewDocument( );
		}

		#endregion
	}
}
