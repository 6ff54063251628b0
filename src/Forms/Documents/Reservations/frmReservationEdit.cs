/*
 * Edits a single warehouse reservation document and its lines. On load, an ID of -1 makes it
 * create the document row first. It then fills the account picker, company list, number and end
 * date, binds the line grid, and takes an edit lock, unless a time blockade or another user's lock
 * puts the form into read-only mode. SaveData validates the account and the date range, then
 * writes the bound fields with the end date supplied explicitly. It runs before every line add or
 * edit, before generating follow-up documents and when closing. Accepting or rolling back through
 * the status strip, and each generation, refresh the strip and rebuild the Generate menu.
 * FormClosed releases the lock only if it was acquired.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using magazyn.Forms.Base;
using magazyn.Logika.Managers;
using magazyn.Logika.Binding;
using magazyn.Logika.Binding.Exceptions;
using magazyn.Logika.Exceptions;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Model.Documents;
using magazyn.Commons.Utils;
using magazyn.Logika.Helpers;
using magazyn.Logika.DAO;
using magazyn.GridToolbar.UI;
using magazyn.Logika.NumberGenerators.DocumentNumeration;
using magazyn.MIRALIO;
using magazyn.MIRALIO.UI.Dialogs;
using magazyn.DalnoZa.Utils;
using System.Data.SqlClient;
using System.Drawing;
using magazyn.Controls.StatusStrips;
using magazyn.Controls.DedicatedColumns;
using magazyn.Controls;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Logika.Accelerators;

namespace magazyn.Forms.Documents.Reservations
{
	/// <summary>
	/// Okno edycji rezerwacji magazynowych.
	/// </summary>
	public class frmReservationEdit : SelvaRioDocForm
	{

		#region Componenets

		/// <summary>
		/// DAO of reservation document type
		/// </summary>
		private ReservationsDAO DocDAO
		{
			// The cast holds because the constructor creates Dao through DocumentDAOFactory for
			// RRM.Rezerwacja.
			get { return (ReservationsDAO)Dao; }
		}

		#endregion //Componenets

		/// <summary>
		/// Becomes true only at the very end of the successful part of frmReservationEdit_Load. It
		/// stays false if loading threw, because that path closes the form.
		/// </summary>
		private bool m_initialized=false;

		/// <summary>
		/// Konstruktor rezerwacji magazynowych dla nowego dokumentu.
		/// </summary>
		public frmReservationEdit( RRM docType )
			: this( -1 )
		{ }

		/// <summary>
		/// Starts editable. Load switches it off for a time blockade or a lock held elsewhere.
		/// </summary>
		private bool m_enableEdit = true;
		/// <summary>
		/// A false value makes SaveData report success without writing, and makes FormClosing skip
		/// both saving and deleting.
		/// </summary>
		public bool EnableEdit
		{
			get { return m_enableEdit; }
			set
			{
				m_enableEdit = value;
				
				pnlAccount.Enabled = value;
				pnlButtons.Enabled = value;
				pnlProperies.Enabled = value;
				gridToolbar.Enabled = value;
				// The grid stays visible in read-only mode, but its rows can no longer be added,
				// removed or reordered.
				dgElements.BlockRowManipulation = !value;
				docStatusStrip.Enabled = value;
				pnlRemarks.Enabled = value;
				btnImport.Enabled = value;
				ucDedFields.Enabled = value;
			}
		}

		/// <summary>
		/// Konstruktor rezerwacji magazynowych dla istniejącego dokumentu.
		/// </summary>
		public frmReservationEdit( int docID )
			: base( )
		{
			// Przypisania i inicjalizacje:
			this.DocID = docID;
			// The document type is fixed to reservations regardless of which constructor was used.
			this.DocType = RRM.Rezerwacja;
			this.Dao = ( ReservationsDAO )DocumentDAOFactory.CreateDAO( DocType );
			// IsNew must be taken from the -1 here, because Load later overwrites DocID with the
			// ID of the created row.
			this.IsNew = DocID == -1;

			// ucDedFields only exists after InitializeComponent, so it must run before
			// DocumentType is assigned below.
			InitializeComponent( );
			T.Translate( this );
			ucDedFields.DocumentType = this.DocType;
		}

		/// <summary>
		/// Metoda wykonywana przy wczytaniu okna.
		/// </summary>
		private void frmReservationEdit_Load( object sender, EventArgs e )
		{
			// Returns before any database access or document creation when the form is opened only
			// to design permissions.
			if( IsPermissionsDesignMode ) return;

			try
			{
				// The title prefix depends on IsNew and is followed by the translated name of the
				// document type.
				Text = ( IsNew ? T.R( "Nowy dokument:" ) + " " : T.R( "Edycja dokumentu:" ) + " " )
					+ T.R( DocumentTypeManager.Instance[ DocType ].Name );
				this.Icon = ResourcesUtils.GetIconForDocumentType( DocType );

				// Tworzenie nowego document (jeżeli to właśnie ono jest tworzone):
				if( IsNew )
				{
					// The row is created as soon as the form loads, so the grid binding and later
					// line edits always have a real DocID. A -1 result becomes an exception, which
					// the catch below shows before closing the form.
					DocID = DocDAO.CreateDocument( DocType, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika );
					if( DocID == -1 )
						throw new Exception( Str.FormatMessage(
							T.R( "Nie udało się utworzyć dokumentu: @1" ), db.LastError ) );
					// The date picker takes the date stored on the freshly created row rather than
					// its designer value.
					dtpDate.Value = DocDAO.GetDocumentDate( DocID );
				}
				ReloadTemplates( cmbTemplate, -1, TemplateType.Rezerwacje );

				// Uzupełnienie pola HintTextBox klienta/odbiorcy:
				if( Ustawienia.KontrahenciOdbiorcy )
				{
					lormenexAccount.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.OnlyLike;
					// The search is filled only when Ustawienia.KontrahenciOdbiorcy is set. The
					// query receives the customer, supplier and worker flags of this document type
					// and the document's stored account ID. Without the setting, the whole account
					// panel is hidden.
					lormenexAccount.BindFromFile( "Kontrahent.ComboTyp.sql", "IDKontrahenta", "Nazwa",
						new SqlParameter( "@Odbiorcy", doctype.get( DocType ).AccCustomer ),
						new SqlParameter( "@Dostawcy", doctype.get( DocType ).AccSupplier ),
						new SqlParameter( "@Pracownicy", doctype.get( DocType ).AccWorker ),
						new SqlParameter( "@SelectedAccountID", DocDAO.GetAccountID( DocID ) ),
						new SqlParameter( "@Lang", T.Language ) );
				}
				else
					pnlAccount.Visible = false;

				dgElements.Session.KeyMode = SessionKeyModes.Predefined;
				// Mode is set to Predefined before the key is assigned. The key is a strong key
				// with the document type appended, so grid settings are kept per document type.
				dgElements.Session.Key = dgElements.GenerateSessionKey( SessionKeyModes.Strong ) + "_" + DocType.ToString();

				// Uzupełnienie pola ComboBox z firmami:
				ReloadCompanyAccounts( DocDAO.GetCompanyID( DocID ), cmbCompany, lblCompany, Ustawienia.DefaultCurrency.ID );

				// jeżeli tworzymy nowy dokument to wpisujemy takie domyślne wartości:
				if( this.IsNew )
				{
					// The number is generated for the company selected in cmbCompany, so
					// ReloadCompanyAccounts has to run first.
					txtNumber.Text = DocumentNumberManager.Instance.GenerateNumber( DocType, ComboHelper.GetSelectedValueInt( cmbCompany ) );
					// New reservations start without an end date.
					dtpEndDate.NullableValue = null;
				}
				else
					MyBinding.Read( this, "IDReservation=" + DocID.ToString( ) );

				// The checkbox and picker follow whether an end date exists after the read.
				// Because Checked is set to match a non-null value, chkEndDate_CheckedChanged
				// never needs to invent a date here.
				dtpEndDate.Enabled = chkEndDate.Checked = ( dtpEndDate.NullableValue != null );

				// Binds the grid with DocID, so it must run after the document has been created or
				// read.
				ReloadElements( );

				// Ustawianie widoczność kontrolek:
				WidocznoscKontrolek.UstawDlaObiektu( this );
				// Visibility rules are applied twice: first the general rules for the form, then
				// those for this document type and new or existing state.
				WidocznoscKontrolek.UstawDlaObiektu( this, DocType, IsNew );

				// The add-contractor button is hidden when the current user lacks the "Dodaj
				// kontrahenta" permission.
				if( !PermissionsDAO.Instance.IsOperationAllowed( "Dodaj kontrahenta", Ustawienia.IdUzytkownika ) )
				{
					btnAddContractor.Visible = false;
				}

				// Relies on the visibility rules applied just above. A hidden Generate button
				// never gets its menu built at load.
				if( pbtnGenerate.Visible )
					PrepareGenerateButton( );

				// The generic accept and rollback wording of the status strip is replaced with
				// activate and deactivate texts for reservations. RefreshStripControls then
				// applies them.
				docStatusStrip.LabelAcceptedText = T.R( "Rezerwacja aktywna" );
				docStatusStrip.LabelNotAcceptedText = T.R( "Rezerwacja nieaktywna" );
				docStatusStrip.BtnAcceptText = T.R( "Aktywuj" );
				docStatusStrip.BtnRollbackText = T.R( "Dezaktywuj" );
				docStatusStrip.RefreshStripControls();
				// Set last so lormenexAccount_SelectedItemChanged ignores selection changes made while
				// the form is filling in.
				m_initialized = true;
			}
			catch( Exception ex )
			{
				// Any load failure shows the error and starts closing the form. Returning here
				// skips the blockade and lock logic, so no lock is taken.
				MsgBox.ShowError( ex, "Błąd: @1", ex.Message );
				BeginClose( true );
				return;
			}
			// The time blockade is checked against the stored document date, and only for existing
			// documents. New ones are always editable.
			if(!IsNew && DocDAO.IsTimeBlockadeForDocument(DocType, DocDAO.GetDocumentDate(DocID)))
			{
				EnableEdit = false;
			}
			
			if( EnableEdit )
			{
				// A lock is requested only while still editable. Locked records success so that
				// FormClosed knows to release it.
				try
				{
					LocksDAO.Instance.AcquireLock( DocType, DocID );
					Locked = true;
				}
				catch( LockException le )
				{
					// Another user holds the lock: the form becomes read-only and the warning
					// names that user and their computer from the exception.
					EnableEdit = false;
					MsgBox.ShowWarning( "Dokument został otwarty w trybie tylko do odczytu ponieważ użytkownik @1 edytuje ten dokument na komputerze @2.",
						le.User, le.ComputerName );
				}
			}

			// With the setting enabled, a new document immediately opens the add-line dialog by
			// simulating a click on the toolbar's Add button.
			if( Ustawienia.AddItemOnDocumentLoad && IsNew )
			{
				this.BringToFront();
				gridToolbar.BtnAddRow.PerformClick();
			}
		}

		/// <summary>
		/// Metoda zapisująca dane dokumentu pod guzikiem btnSave_Click.
		/// </summary>
		protected override bool SaveData( bool checkElements, bool reloadDocuments )
		{
			// In read-only mode, callers such as the close and generate paths are told the save
			// succeeded, although nothing is written.
			if( !EnableEdit ) return true;
			// The lock is refreshed before validation, so it is renewed even when validation then
			// fails.
			LocksDAO.Instance.RefreshLock( DocType, DocID );

			// Sprawdzanie poprawności danych - część wspólna dla wybranej zakładki:
			if( !VerifyData( checkElements ) )
				return false;

			// Zapisywanie danych dokumentu:
			try
			{
				// The bound controls are saved with EndDate given explicitly. It is the picker's
				// value as an SQL string when the checkbox is ticked, otherwise NULL. The returned
				// ID replaces DocID.
				DocID = MyBinding.Save( this, "IDReservation", DocID,
					new string[]{ "EndDate", chkEndDate.Checked ? SqlUtils.ToSQLString(
						dtpEndDate.Value ) : "NULL" } );

				// Only the save-and-close and closing paths pass true. Line edits and generation
				// save without refreshing warehouse movement data.
				if( reloadDocuments )
					Magazyny.OdswiezDaneRuchowMagazynowych( this, DocType );

				return true;
			}
			catch( LMBindingException ex )
			{
				// A binding error is marked on the control it names instead of being shown in a
				// message box.
				if( ex.Control != null )
					errorProvider.SetError( ex.Control, ex.Message );
			}
			catch( Exception ex )
			{
				MsgBox.ShowError( ex, "Błąd: @1", ex.Message );
			}
			// A false result makes FormClosing cancel the close and stops line edits and
			// generation.
			return false;
		}

		/// <summary>
		/// Sprawdza poprawność danych w tej zakładce.
		/// </summary>
		private bool VerifyData( object CheckElements )
		{
			// Clears marks from any earlier attempt, so only the current errors remain.
			errorProvider.Clear( );

			// Sprawdzenie konrtrahenta:
			if( !VerifyAccount( lormenexAccount.SelectedID ) )
				return false;

			// Sprawdzanie pozostałych pól:
			if( chkEndDate.Checked && dtpDate.Value > dtpEndDate.Value )
			{
				// Only a start strictly after the end fails. For example, a start on 10 March with
				// an end on 9 March is rejected, while equal date-times pass. The unchecked state
				// is never compared.
				string msg = T.R( "Data początkowa musi być wcześniejsza niż data końcowa." );
				errorProvider.SetError( dtpEndDate, msg );
				errorProvider.SetError( dtpDate, msg );
				MsgBox.ShowWarningT( msg ); // jak mamy dwa pola z błędem to wyświetlamy informację
				return false;
			}

			return true;
		}

		/// <summary>
		/// Przygotowuje wygląd przycisku btnGenerate przed wyświetleniem całej rezerwacji. UWAGA: trzeba to wykonać po wczytaniu danych w zakładce.
		/// </summary>
		private void PrepareGenerateButton( )
		{
			// The menu is rebuilt from empty on every call. Repeated calls after accepting,
			// rolling back or generating therefore never duplicate items.
			ctxGenerate.Items.Clear( );
			// Items are added only when GetDocumentOperator returns a positive value. Otherwise
			// the menu stays empty.
			if( DocDAO.GetDocumentOperator( DocID ) > 0 )
			{
				// Each target document type is gated by its own permission. The first three share
				// the warehouse-transfer handler, which reads its target from the clicked item,
				// while the rental type has its own handler.
				if( PermissionsDAO.Instance.IsOperationAllowed( "Dodaj WZ" ) )
					AddGenerateMenuItem( ctxGenerate, RRM.Sprzedaz, ctxGenerateWarehouseTransfer_Click );
				if( PermissionsDAO.Instance.IsOperationAllowed( "Dodaj RW" ) )
					AddGenerateMenuItem( ctxGenerate, RRM.RozchodWewnetrzny, ctxGenerateWarehouseTransfer_Click );
				if( PermissionsDAO.Instance.IsOperationAllowed( "Dodaj KM" ) )
					AddGenerateMenuItem( ctxGenerate, RRM.Kompletacja, ctxGenerateWarehouseTransfer_Click );
				if( PermissionsDAO.Instance.IsOperationAllowed( "Dodaj WY" ) )
					AddGenerateMenuItem( ctxGenerate, RRM.Wypozyczenie, ctxGenerateRentalDocument_Click );
			}
			// With no permitted items, or no positive operator, the Generate button is disabled.
			pbtnGenerate.Enabled = ctxGenerate.Items.Count > 0;
			pbtnGenerate.PrepareButton( );
		}

		#region Generacja dokumentów

		/// <summary>
		/// Generuje dokument magazynowy na podstawie rezerwacji.
		/// </summary>
		private void ctxGenerateWarehouseTransfer_Click( object sender, EventArgs e )
		{
			// The target type comes from the clicked menu item, with RRM.RozchodWewnetrzny as the
			// fallback.
			RRM dstDocType = GetMenuItemDstDocumentType( sender, RRM.RozchodWewnetrzny );
			// Items that exceed stock are listed first. Answering No stops here, before anything
			// is saved or generated.
			List<string> stockWarnings = DocDAO.GetItemsExceedingStock( DocID );
			if( stockWarnings.Count > 0 &&
				MsgBox.ShowQuestion( "Uwaga: brak jest stanów magazynowych dla następujących towarów: \n @1. \n Czy generować dokument ze zmniejszonymi ilościami?",
				ListHelper.ToString<string>( stockWarnings ) ) == DialogResult.No )
				return;

			try
			{
				// Przed przekazaniem zapisujemy aktualny stan dokumentu:
				if( !SaveData( true, false ) ) return;

				// After generation, the strip and the Generate menu are refreshed to reflect the
				// reservation's current state in the database.
				int newDocID = DocDAO.GenerateWarehouseTransferFromReservation( DocID, dstDocType );

				docStatusStrip.RefreshStripControls( );
				PrepareGenerateButton( );

				// The new document is opened with DeleteIfCancel.
				Program.g_FormaGlowna.OtworzDokument( newDocID, dstDocType,
					frmMain.OpenDocumentFlags.DeleteIfCancel );
			}
			catch( StockException ex )
			{
				// The exception carries the name of the item that lacked stock.
				MsgBox.ShowWarning( "Brak wystarczającej ilości towaru @1 do dokonania wydania.", ex.ItemName );
			}
			catch( Exception ex )
			{
				MsgBox.ShowError( ex, "Nieoczekiwany wyjątek podczas generowania dokumentu: @1", ex.Message );
			}
		}

		/// <summary>
		/// Generuje dokument wypożyczenia na podstawie rezerwacji.
		/// </summary>
		private void ctxGenerateRentalDocument_Click( object sender, EventArgs e )
		{
			try
			{
				// Przed przekazaniem zapisujemy aktualny stan dokumentu:
				if( !SaveData( true, false ) ) return;
				// Unlike the warehouse transfer, the rental path runs no stock pre-check and asks
				// no question before saving.
				int newDocID = DocDAO.GenerateRentalDocumentFromReservation( DocID );

				docStatusStrip.RefreshStripControls( );
				PrepareGenerateButton( );

				Program.g_FormaGlowna.OtworzDokument( newDocID, RRM.Wypozyczenie, frmMain.OpenDocumentFlags.DeleteIfCancel );
			}
			catch( StockException ex )
			{
				MsgBox.ShowWarning( "Brak wystarczającej ilości towaru @1 do dokonania wydania.", ex.ItemName );
			}
			catch( Exception ex )
			{
				MsgBox.ShowError( ex, "Nieoczekiwany wyjątek podczas generowania dokumentu: @1", ex.Message );
			}
		}

		#endregion


		#region DynamicGrid

		/// <summary>
		/// Odświeżenie tabelki z elementami dokumentu.
		/// </summary>
		private void ReloadElements( )
		{
			// The columns are configured before binding. This method runs both at load and after
			// an import.
			dgElements.HideColumn( "IDOrderLine" );

			//ustawienie podsumowania
			dgElements.AddSummedColumn( "Ilość", T.R( "Ilość razem:" ) );
			gridToolbar.ShowHintTextBox( "Nazwa", 100 );

			// The serial-number and location columns are shown only when those features are
			// enabled in Ustawienia.
			if( !Ustawienia.NumerySeryjne )
				dgElements.HideColumn( "Numery seryjne" );
			if( !Ustawienia.WarehouseLocations )
				dgElements.HideColumn( "Lokalizacje" );

			// Rows are keyed by IDReservationLine. SelectRowWithID and GetSelectedRowsIDs work
			// with these keys.
			dgElements.BindFromFile( "Reservations.ReservationLines.sql", "IDReservationLine",
				new SqlParameter( "@DocID", DocID ) );
		}
		#endregion // DynamicGrid

		#region Pozostałe zdarzenia

		/// <summary>
		/// Otwiera okno dodawania kontrahenta.
		/// </summary>
		private void btnAddContractor_Click( object sender, EventArgs e )
		{
			// The new-contractor dialog receives this document type's supplier, customer and
			// worker flags. On OK, the created account becomes the selection.
			frmEdytujKontrahenta frm = new frmEdytujKontrahenta(
				doctype.get(DocType).AccSupplier, doctype.get(DocType).AccCustomer, doctype.get(DocType).AccWorker );
			if( frm.ShowDialog( ) == DialogResult.OK )
				lormenexAccount.SelectedID = frm.AccountID;
		}

		/// <summary>
		/// Otwiera okno generowania etykiety adresowej.
		/// </summary>
		private void btnLabel_Click( object sender, EventArgs e )
		{
			// The base-class helper works from the account currently chosen in lormenexAccount.
			BtnContractorLabelClicked( lormenexAccount );
		}

		/// <summary>
		/// Tworzy szablon PDF.
		/// </summary>
		private void btnPDF_Click( object sender, EventArgs e )
		{
			// A -1 means no template is chosen. GetTemplateID has already marked the combo, so
			// nothing is exported.
			int templateID = GetTemplateID( );
			if( templateID != -1 )
				ExportToPdfMiralioTemplate( TemplateType.Rezerwacje, templateID );
		}

		/// <summary>
		/// Otwiera szablon do wydruku.
		/// </summary>
		private void btnPrint_Click( object sender, EventArgs e )
		{
			int templateID = GetTemplateID( );
			if( templateID != -1 )
				PrintMiralioTemplate( TemplateType.Rezerwacje, templateID );
		}

		private void btnSettings_Click( object sender, EventArgs e )
		{
			// The settings window opens even when no template is chosen. A true result reloads the
			// list, keeping the same template selected.
			int templateID = GetTemplateID( );
			if( ShowMiralioSettingsWindow( TemplateType.Rezerwacje, templateID ) )
				ReloadTemplates( cmbTemplate, templateID, TemplateType.Rezerwacje );
		}

		/// <summary>
		/// Eksportuje dokument do pliku PDF oraz otwiera okno pocztowe
		/// aplikacji domyślnej dla wysyłania wiadomości email.
		/// </summary>
		private void btnEmail_Click( object sender, EventArgs e )
		{
			int templateID = GetTemplateID( );
			if( templateID != -1 )
				ExportToPdfAndSendByEmail( TemplateType.Rezerwacje, templateID );
		}

		/// <summary>
		/// Pobiera ID szablonu z comboboxa.
		/// Jeżeli szablon nie jest wybrany ustawiane jest powiadomienie.
		/// </summary>
		/// <returns>-1 - szablon nie wybrany, pozostałe wartości - ID wybranego szablonu</returns>
		private int GetTemplateID( )
		{
			// Clears any earlier mark first, so a valid selection leaves no stale error.
			errorProvider.SetError( cmbTemplate, "" );
			int templateID = ComboHelper.GetSelectedValueInt( cmbTemplate );
			if( templateID == -1 )
			{
				errorProvider.SetError( cmbTemplate, T.R( "Proszę wybrać szablon wydruku." ) );
				return -1;
			}
			return templateID;
		}

		/// <summary>
		/// Ukrywa okno i wykonuje zapis dokumentu do bazy.
		/// </summary>
		private void btnSave_Click( object sender, EventArgs e )
		{
			// The flag stops FormClosing from saving a second time. It is reset after a failed
			// save so that a later close runs the normal checks.
			SkipCloseEvent = true;
			if( SaveData( true, true ) )
			{
				this.DialogResult = DialogResult.OK;
				this.Close( );
			}
			else
				SkipCloseEvent = false;
		}

		/// <summary>
		/// Zamyka okno przy jednoczesnym usunięciu właśnie tworzonego dokumentu.
		/// </summary>
		private void btnCancel_Click( object sender, EventArgs e )
		{
			SkipCloseEvent = true;
			// The window closes only when DeleteNewDocument returns true.
			if( DeleteNewDocument( ) )
			{
				this.DialogResult = DialogResult.Cancel;
				this.Close( );
			}
		}

		/// <summary>
		/// Obsługa zamykania okna.
		/// Jeżeli dokument ma elementy to zostaje zapisany.
		/// W przeciwnym razie nowy dokument jest usuwany.
		/// </summary>
		private void frmReservationEdit_FormClosing( object sender, FormClosingEventArgs e )
		{
			// The close was already handled by a button, or the form is read-only.
			if( SkipCloseEvent || !EnableEdit ) return;

			// A document with lines is saved, and the close is cancelled if the save fails.
			// Without lines, DeleteNewDocument decides whether the close proceeds.
			if( DocDAO.GetElementsCount( DocID ) > 0 )
				e.Cancel = !SaveData( true, true );
			else
				e.Cancel = !DeleteNewDocument( );
		}
		
		private void frmReservationEdit_FormClosed( object sender, FormClosedEventArgs e )
		{
			// The toolbar is disposed explicitly, unless it has already been disposed.
			if( gridToolbar != null && !gridToolbar.IsDisposed )
				gridToolbar.Dispose( );
			// The lock is released only if Load acquired it.
			if( Locked )
				LocksDAO.Instance.ReleaseLock( DocType, DocID );
		}

		#endregion // Pozostałe zdarzenia

		#region Pozostałe zdarzenia obsługi kontrolek

		/// <summary>
		/// Zmienia rozmiar kontrolki z uwagami w zależności od ilości widocznych linii tekstu w środku.
		/// </summary>
		private void txtComment_KeyPress( object sender, KeyPressEventArgs e )
		{
			// The box is resized only on Enter, Backspace or a full stop. The height is 15 pixels
			// per line plus two extra lines, capped at 100. For example, 3 lines give 75 pixels,
			// while 6 lines would give 120 and are capped to 100. The panel stays 4 pixels taller
			// than the box.
			if( e.KeyChar == '\r' || e.KeyChar == (char)Keys.Back || e.KeyChar == '.' )
			{
				const int MAX_HEIGHT = 100;
				int height = 15 * ( txtComment.Lines.Length + 2 );
				if( height > MAX_HEIGHT )
					height = MAX_HEIGHT;
				txtComment.Height = height; // aktualizuj wielkość kontrolki uwag
				pnlRemarks.Height = txtComment.Height + 4;
			}
		}

		/// <summary>
		/// Otwiera zaznaczoną kartę kontrahenta.
		/// </summary>
		private void btnAccountEdit_Click( object sender, EventArgs e )
		{
			// Nothing opens while no account is selected.
			if( !lormenexAccount.NothingSelected )
				FormDispatcher.OpenAccountForm( lormenexAccount.SelectedID );
		}

		/// <summary>
		/// Obsługa zmiany stanu zaznaczenia checkboxa chkEndDate.
		/// </summary>
		private void chkEndDate_CheckedChanged( object sender, EventArgs e )
		{
			// Ticking the box with no date fills in the current time. Unticking keeps the value,
			// but SaveData then writes NULL.
			dtpEndDate.Enabled = chkEndDate.Checked;
			if( chkEndDate.Checked && dtpEndDate.NullableValue == null )
				dtpEndDate.NullableValue = DateTime.Now;
		}

		#endregion // Pozostałe zdarzenia'

		#region Aktywacja i dezaktywacja rezerwacji

		/// <summary>
		/// Aktywuje dokument.
		/// </summary>
		private void docStatusStrip_AcceptDocumentEventHandler( object sender, EventArgs e )
		{
			// Only a Yes answer continues. After AcceptDocument, the strip and the Generate menu
			// are refreshed, and errors are shown without being rethrown.
			if( MsgBox.ShowQuestion( "Czy na pewno chcesz aktywować rezerwację?" ) != DialogResult.Yes )
				return;

			try
			{
				DocDAO.AcceptDocument( DocID, DocType );
				docStatusStrip.RefreshStripControls( );
				PrepareGenerateButton( );
			}
			catch( Exception ex )
			{
				MsgBox.ShowError( ex, "Błąd: @1", ex.Message );
			}
		}

		/// <summary>
		/// Dezaktywuje dokument.
		/// </summary>
		private void docStatusStrip_RollbackDocumentEventHandler( object sender, EventArgs e )
		{
			if( MsgBox.ShowQuestion( "Czy na pewno chcesz dezaktywować rezerwację?" ) != DialogResult.Yes )
				return;

			try
			{
				// Mirrors activation: the document is rolled back, then the strip and menu are
				// refreshed.
				DocDAO.RollbackDocument( DocID, DocType );
				docStatusStrip.RefreshStripControls( );
				PrepareGenerateButton( );
			}
			catch( Exception ex )
			{
				MsgBox.ShowError( ex, "Błąd: @1", ex.Message );
			}
		}

		#endregion

		#region Obsługa zdarzeń GridToolbar'a

		private void gridToolbar_BtnAddRowClicked( object sender, GridToolbarEventArgs e )
		{
			// The header is saved before the line dialog opens. A failed validation or save means
			// no dialog appears.
			if( !SaveData( false, false ) ) return;

			frmReservationElementEdit frm;
			DialogResult diagRes = DialogResult.OK;
			// With Ustawienia.OtworzOknoDodawania, the dialog reopens after every OK and stops at
			// the first other result. Without it, only one dialog is shown. Each added line is
			// selected by its ElementID.
			while( diagRes == DialogResult.OK )
			{
				frm = new frmReservationElementEdit( DocID, -1 );
				diagRes = frm.ShowDialog( );
				if( diagRes == DialogResult.OK )
				{
					dgElements.SelectRowWithID( frm.ElementID );
				}
				if( !Ustawienia.OtworzOknoDodawania )
					break;
			}
		}

		private void gridToolbar_BtnDeleteRowClicked( object sender, GridToolbarEventArgs e )
		{
			List<object> del = dgElements.GetSelectedRowsIDs( );
			// An empty or missing selection returns before the confirmation question.
			if( del == null || del.Count == 0 ) return;

			if( MsgBox.ShowQuestion( "Czy na pewno chcesz usunąć zaznaczone wiersze?" ) != DialogResult.Yes )
				return;

			try
			{
				// Deletion stops at the first failure. Rows removed before it stay removed, and
				// the grid is reloaded in both cases.
				foreach( object ID in del )
				{
					DocDAO.DeleteElement( ( int )ID );
				}
			}
			catch( Exception ex )
			{
				MsgBox.ShowError( ex, "Nie udało się usunąć wiersza: @1", ex.Message );
			}
			dgElements.ReloadData( ReloadDataType.LeaveCurrentPageWithoutSelection );
		}

		private void gridToolbar_BtnEditRowClicked( object sender, GridToolbarEventArgs e )
		{
			int ID = e.SelectedRowID;
			// int.MinValue means no row is selected.
			if( ID == int.MinValue ) return;

			// The header is saved before the existing line is edited. The grid reloads only when
			// the dialog returns OK.
			if( !SaveData( false, false ) ) return;

			frmReservationElementEdit frm = new frmReservationElementEdit( DocID, ID );
			if( frm.ShowDialog( ) == DialogResult.OK )
				dgElements.ReloadData( ReloadDataType.LeaveCurrentPageWithSelection );
		}
		#endregion // Obsługa zdarzeń GridToolbar'a

		private void btnRelations_Click( object sender, EventArgs e )
		{
			// The relations view opens as an MDI child. Its FormClosed reloads this grid, keeping
			// the selection.
			var formRelation = new magazyn.Forms.Documents.Relations.frmRelationsVisualization( DocID, DocType );
			formRelation.FormClosed += frmRelationsVisualization_FormClosed;
			Program.g_FormaGlowna.OtworzFormeMDI( formRelation );
		}

		private void frmRelationsVisualization_FormClosed( object sender, FormClosedEventArgs e )
		{
			dgElements.ReloadData( ReloadDataType.LeaveCurrentPageWithSelection );
		}

		/// <summary>
		/// Aktualizuje tooltip kontrolki wyboru kontrahenta i wykonuje akcję dodawania towaru, jeżeli jest tak ustawiona w ustawieniach.
		/// </summary>
		private void lormenexAccount_SelectedItemChanged( object sender, EventArgs e )
		{
			// Ignores selection changes made while Load is still filling the form.
			if( !m_initialized ) return;

			// Sprawdź, czy włączone jest dodawanie towaru po wyborze kontrahenta:
			if( !Ustawienia.AddItemAfterAccountSelect ) return;

			// int.MinValue means the selection was cleared. The tooltip is removed and no line is
			// added.
			if( lormenexAccount.SelectedID == int.MinValue )
			{
				lormenexAccount.ClearToolTip( );
				return;
			}

			// Jeżeli tak – dodaj artykuł, ustaw podpowiedź:
			SetToolTipForAccount( lormenexAccount );
			// The simulated click runs gridToolbar_BtnAddRowClicked, which saves the document
			// before opening the line dialog.
			gridToolbar.BtnAddRow.PerformClick( );
		}
		
		private void btnTemplates_Click( object sender, EventArgs e )
		{
			// The current selection is remembered before the dialog opens, so the reloaded list
			// can restore it.
			int templateID = ComboHelper.GetSelectedValueInt( cmbTemplate );
			magazyn.MIRALIO.UI.Dialogs.frmTemplates frmTemplates = new magazyn.MIRALIO.UI.Dialogs.frmTemplates( magazyn.MIRALIO.UI.Dialogs.TemplateMode.View, TemplateType.Rezerwacje );
            frmTemplates.ShowDialog( this );

            // Zaktualizowanie zawartości listy szablonów:
            ReloadTemplates( cmbTemplate, templateID, TemplateType.Rezerwacje );
        }
		
		private void cmbCompany_SelectedValueChanged( object sender, EventArgs e )
		{
			// Passes the company combo and the number box to the base-class helper whenever the
			// company changes.
			UpdateNumberOnCmbCompanySelectedIndexChanged( cmbCompany, txtNumber );
		}

		private void lormenexAccount_FocusLeave( object sender, EventArgs e )
		{
			OnLormenexAccountFocusLeave( lormenexAccount, false,
				Ustawienia.KontrahenciOdbiorcy, false );
		}

		private void btnImport_Click( object sender, EventArgs e )
		{
			// The import receives the document ID, its type and the reservation date. Lines are
			// reloaded afterwards, whatever the dialog returned.
			frmReservationImport frmReservationImport = new frmReservationImport( DocID, DocType, dtpDate.Value );
			frmReservationImport.ShowDialog( );

			ReloadElements( );
		}

		/// <summary>
		/// Reacts only when the account field changed. A -1 from the DAO becomes int.MinValue, the
		/// value this form treats as no selection.
		/// </summary>
		protected override void OnFieldChanged( magazyn.Logika.DocumentEvents.EventArg.DocumentFields fields, DocumentID docID )
		{
			if( fields.HasFlag( magazyn.Logika.DocumentEvents.EventArg.DocumentFields.Account ) )
			{
				int accountID = Dao.GetAccountID( docID.ID );
				lormenexAccount.SelectedID = accountID == -1 ? int.MinValue : accountID;
			}
		}

		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components = null;
		private DocStatusStrip docStatusStrip;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Panel pnlProperies;
		private System.Windows.Forms.Panel pnlButtons;
		private DynamicGridCtrl dgElements;
		private magazyn.GridToolbar.GridToolbarCtrl gridToolbar;
		private System.Windows.Forms.CheckBox chkEndDate;
		private LMDateTimePicker dtpEndDate;
		private LMTextBox txtNumber;
		private System.Windows.Forms.DateTimePicker dtpDate;
		private PopupButton pbtnGenerate;
		private System.Windows.Forms.Button btnEmail;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnSettings;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnPDF;
		private System.Windows.Forms.Button btnPrint;
		private System.Windows.Forms.Panel pnlAccount;
		private System.Windows.Forms.ComboBox cmbCompany;
		private System.Windows.Forms.Label lblCompany;
		private System.Windows.Forms.Button btnLabel;
		private magazyn.HintTextBoxNS.HintTextBox lormenexAccount;
		private System.Windows.Forms.Button btnAddContractor;
		private System.Windows.Forms.Label lblContractor;
		private System.Windows.Forms.ComboBox cmbTemplate;
		private System.Windows.Forms.Label lblTemplate;
		private System.Windows.Forms.Panel pnlRemarks;
		private System.Windows.Forms.RichTextBox txtComment;
		private System.Windows.Forms.ErrorProvider errorProvider;
		private System.Windows.Forms.ContextMenuStrip ctxGenerate;
		private System.Windows.Forms.ToolStripButton btnRelations;
		private System.Windows.Forms.Button btnTemplates;
		private System.Windows.Forms.Button btnAccountEdit;
		private System.Windows.Forms.ToolStripButton btnImport;
		private ucDedicatedFields ucDedFields;

		/// <summary>
		/// Disposes the designer container, then lets the base class dispose the rest.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose( );
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Designer layout. The control Tags, such as EndDate, match the column name passed
		/// explicitly to MyBinding.Save.
		/// </summary>
		private void InitializeComponent( )
		{
			this.components = new System.ComponentModel.Container( );
			System.Windows.Forms.Label lblNumber;
			System.Windows.Forms.Label lblDate;
			System.Windows.Forms.Label lblComment;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( frmReservationEdit ) );
			magazyn.DalnoZa.Utils.Session session1 = new magazyn.DalnoZa.Utils.Session( );
			this.docStatusStrip = new DocStatusStrip( );
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel( );
			this.pnlProperies = new System.Windows.Forms.Panel( );
			this.btnTemplates = new System.Windows.Forms.Button( );
			this.cmbTemplate = new System.Windows.Forms.ComboBox( );
			this.lblTemplate = new System.Windows.Forms.Label( );
			this.chkEndDate = new System.Windows.Forms.CheckBox( );
			this.dtpEndDate = new LMDateTimePicker( );
			this.txtNumber = new LMTextBox( );
			this.dtpDate = new System.Windows.Forms.DateTimePicker( );
			this.pnlButtons = new System.Windows.Forms.Panel( );
			this.pbtnGenerate = new PopupButton( );
			this.ctxGenerate = new System.Windows.Forms.ContextMenuStrip( this.components );
			this.btnEmail = new System.Windows.Forms.Button( );
			this.btnCancel = new System.Windows.Forms.Button( );
			this.btnSettings = new System.Windows.Forms.Button( );
			this.btnSave = new System.Windows.Forms.Button( );
			this.btnPDF = new System.Windows.Forms.Button( );
			this.btnPrint = new System.Windows.Forms.Button( );
			this.dgElements = new DynamicGridCtrl( );
			this.gridToolbar = new magazyn.GridToolbar.GridToolbarCtrl( );
			this.btnImport = new System.Windows.Forms.ToolStripButton( );
			this.btnRelations = new System.Windows.Forms.ToolStripButton( );
			this.pnlAccount = new System.Windows.Forms.Panel( );
			this.btnAccountEdit = new System.Windows.Forms.Button( );
			this.cmbCompany = new System.Windows.Forms.ComboBox( );
			this.lblCompany = new System.Windows.Forms.Label( );
			this.btnLabel = new System.Windows.Forms.Button( );
			this.lormenexAccount = new magazyn.HintTextBoxNS.HintTextBox( );
			this.btnAddContractor = new System.Windows.Forms.Button( );
			this.lblContractor = new System.Windows.Forms.Label( );
			this.pnlRemarks = new System.Windows.Forms.Panel( );
			this.txtComment = new System.Windows.Forms.RichTextBox( );
			this.ucDedFields = new ucDedicatedFields( );
			this.errorProvider = new System.Windows.Forms.ErrorProvider( this.components );
			lblNumber = new System.Windows.Forms.Label( );
			lblDate = new System.Windows.Forms.Label( );
			lblComment = new System.Windows.Forms.Label( );
			this.tableLayoutPanel1.SuspendLayout( );
			this.pnlProperies.SuspendLayout( );
			this.pnlButtons.SuspendLayout( );
			this.gridToolbar.SuspendLayout( );
			this.pnlAccount.SuspendLayout( );
			this.pnlRemarks.SuspendLayout( );
			( ( System.ComponentModel.ISupportInitialize )( this.errorProvider ) ).BeginInit( );
			this.SuspendLayout( );
			// 
			// lblNumber
			// 
			lblNumber.Location = new System.Drawing.Point( 3, 32 );
			lblNumber.Name = "lblNumber";
			lblNumber.Size = new System.Drawing.Size( 94, 13 );
			lblNumber.TabIndex = 196;
			lblNumber.Text = "Numer dokumentu";
			lblNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblDate
			// 
			lblDate.Location = new System.Drawing.Point( 3, 6 );
			lblDate.Name = "lblDate";
			lblDate.Size = new System.Drawing.Size( 95, 13 );
			lblDate.TabIndex = 195;
			lblDate.Text = "Data rezerwacji";
			lblDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblComment
			// 
			lblComment.Location = new System.Drawing.Point( 0, 5 );
			lblComment.Name = "lblComment";
			lblComment.Size = new System.Drawing.Size( 98, 13 );
			lblComment.TabIndex = 0;
			lblComment.Text = "Uwagi";
			lblComment.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// docStatusStrip
			// 
			this.docStatusStrip.AllowStatusChange = true;
			this.docStatusStrip.BtnAcceptText = "Zaakceptuj Dokument";
			this.docStatusStrip.BtnRollbackText = "Wycofaj Dokument";
			this.docStatusStrip.Dock = System.Windows.Forms.DockStyle.Top;
			this.docStatusStrip.LabelAcceptedText = "Document zaakceptowany - modyfikuje stany magazynowe.";
			this.docStatusStrip.LabelNotAcceptedText = "Document niezaakceptowany - nie zmienia stanów magazynowych.";
			this.docStatusStrip.Location = new System.Drawing.Point( 0, 0 );
			this.docStatusStrip.Name = "docStatusStrip";
			this.docStatusStrip.ShowBtnRollback = true;
			this.docStatusStrip.Size = new System.Drawing.Size( 784, 22 );
			this.docStatusStrip.TabIndex = 0;
			this.docStatusStrip.Text = "docStatusStrip1";
			this.docStatusStrip.AcceptDocumentEventHandler += new System.EventHandler<System.EventArgs>( this.docStatusStrip_AcceptDocumentEventHandler );
			this.docStatusStrip.RollbackDocumentEventHandler += new System.EventHandler<System.EventArgs>( this.docStatusStrip_RollbackDocumentEventHandler );
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
			this.tableLayoutPanel1.Controls.Add( this.pnlProperies, 0, 1 );
			this.tableLayoutPanel1.Controls.Add( this.pnlButtons, 0, 4 );
			this.tableLayoutPanel1.Controls.Add( this.dgElements, 0, 6 );
			this.tableLayoutPanel1.Controls.Add( this.gridToolbar, 0, 5 );
			this.tableLayoutPanel1.Controls.Add( this.pnlAccount, 0, 0 );
			this.tableLayoutPanel1.Controls.Add( this.pnlRemarks, 0, 2 );
			this.tableLayoutPanel1.Controls.Add( this.ucDedFields, 0, 3 );
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point( 0, 22 );
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 7;
			this.tableLayoutPanel1.RowStyles.Add( new System.Windows.Forms.RowStyle( ) );
			this.tableLayoutPanel1.RowStyles.Add( new System.Windows.Forms.RowStyle( ) );
			this.tableLayoutPanel1.RowStyles.Add( new System.Windows.Forms.RowStyle( ) );
			this.tableLayoutPanel1.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 21F ) );
			this.tableLayoutPanel1.RowStyles.Add( new System.Windows.Forms.RowStyle( ) );
			this.tableLayoutPanel1.RowStyles.Add( new System.Windows.Forms.RowStyle( ) );
			this.tableLayoutPanel1.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 20F ) );
			this.tableLayoutPanel1.Size = new System.Drawing.Size( 784, 540 );
			this.tableLayoutPanel1.TabIndex = 1;
			// 
			// pnlProperies
			// 
			this.pnlProperies.Controls.Add( this.btnTemplates );
			this.pnlProperies.Controls.Add( this.cmbTemplate );
			this.pnlProperies.Controls.Add( this.lblTemplate );
			this.pnlProperies.Controls.Add( this.chkEndDate );
			this.pnlProperies.Controls.Add( this.dtpEndDate );
			this.pnlProperies.Controls.Add( this.txtNumber );
			this.pnlProperies.Controls.Add( lblNumber );
			this.pnlProperies.Controls.Add( lblDate );
			this.pnlProperies.Controls.Add( this.dtpDate );
			this.pnlProperies.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlProperies.Location = new System.Drawing.Point( 3, 43 );
			this.pnlProperies.Name = "pnlProperies";
			this.pnlProperies.Size = new System.Drawing.Size( 778, 65 );
			this.pnlProperies.TabIndex = 1;
			// 
			// btnTemplates
			// 
			this.btnTemplates.Image = global::magazyn.Properties.Resources.szablony;
			this.btnTemplates.Location = new System.Drawing.Point( 745, 32 );
			this.btnTemplates.Name = "btnTemplates";
			this.btnTemplates.Size = new System.Drawing.Size( 24, 21 );
			this.btnTemplates.TabIndex = 203;
			this.btnTemplates.Tag = "";
			this.btnTemplates.UseVisualStyleBackColor = true;
			this.btnTemplates.Click += new System.EventHandler( this.btnTemplates_Click );
			// 
			// cmbTemplate
			// 
			this.cmbTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTemplate.FormattingEnabled = true;
			this.cmbTemplate.Location = new System.Drawing.Point( 551, 32 );
			this.cmbTemplate.Name = "cmbTemplate";
			this.cmbTemplate.Size = new System.Drawing.Size( 190, 21 );
			this.cmbTemplate.TabIndex = 4;
			// 
			// lblTemplate
			// 
			this.lblTemplate.Location = new System.Drawing.Point( 455, 36 );
			this.lblTemplate.Name = "lblTemplate";
			this.lblTemplate.Size = new System.Drawing.Size( 90, 13 );
			this.lblTemplate.TabIndex = 202;
			this.lblTemplate.Text = "Wydruk";
			this.lblTemplate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// chkEndDate
			// 
			this.chkEndDate.AutoSize = true;
			this.chkEndDate.Location = new System.Drawing.Point( 376, 8 );
			this.chkEndDate.Name = "chkEndDate";
			this.chkEndDate.Size = new System.Drawing.Size( 162, 17 );
			this.chkEndDate.TabIndex = 1;
			this.chkEndDate.Text = "Data zakończenia rezerwacji";
			this.chkEndDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkEndDate.UseVisualStyleBackColor = true;
			this.chkEndDate.CheckedChanged += new System.EventHandler( this.chkEndDate_CheckedChanged );
			// 
			// dtpEndDate
			// 
			this.dtpEndDate.BindIfNotEnabled = true;
			this.dtpEndDate.BindingMode = magazyn.Logika.Binding.BindingModes.OnlyRead;
			this.dtpEndDate.CustomBinder = null;
			this.dtpEndDate.CustomFormat = "dd MMMM yyyy HH:mm:ss";
			this.dtpEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpEndDate.Location = new System.Drawing.Point( 551, 6 );
			this.dtpEndDate.Mandatory = false;
			this.dtpEndDate.Name = "dtpEndDate";
			this.dtpEndDate.NullableValue = new System.DateTime( 2008, 3, 7, 0, 0, 0, 0 );
			this.dtpEndDate.Size = new System.Drawing.Size( 190, 20 );
			this.dtpEndDate.TabIndex = 2;
			this.dtpEndDate.Tag = "EndDate";
			this.dtpEndDate.Value = new System.DateTime( 2008, 3, 7, 0, 0, 0, 0 );
			// 
			// txtNumber
			// 
			this.txtNumber.BackColor = System.Drawing.Color.MistyRose;
			this.txtNumber.BindIfNotEnabled = true;
			this.txtNumber.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
			this.txtNumber.CustomBinder = null;
			this.txtNumber.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte )( 238 ) ) );
			this.txtNumber.FormatError = false;
			this.txtNumber.Location = new System.Drawing.Point( 104, 28 );
			this.txtNumber.Mandatory = true;
			this.txtNumber.MaxValue = new decimal( new int[] { -1, -1, -1, 0 } );
			this.txtNumber.MinValue = new decimal( new int[] { -1, -1, -1, -2147483648 } );
			this.txtNumber.Name = "txtNumber";
			this.txtNumber.Precision = 0;
			this.txtNumber.PrecisionType = PrecisionTypes.Custom;
			this.txtNumber.Size = new System.Drawing.Size( 192, 20 );
			this.txtNumber.TabIndex = 3;
			this.txtNumber.Tag = "Number";
			this.txtNumber.ToolTip = null;
			this.txtNumber.ToolTipDuration = 3000;
			this.txtNumber.Value = new decimal( new int[] { 0, 0, 0, 0 } );
			this.txtNumber.ValueType = ValueTypes.String;
			// 
			// dtpDate
			// 
			this.dtpDate.CustomFormat = "dd MMMM yyyy HH:mm:ss";
			this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpDate.Location = new System.Drawing.Point( 104, 3 );
			this.dtpDate.Name = "dtpDate";
			this.dtpDate.Size = new System.Drawing.Size( 193, 20 );
			this.dtpDate.TabIndex = 0;
			this.dtpDate.Tag = "Date";
			this.dtpDate.Value = new System.DateTime( 2008, 3, 7, 0, 0, 0, 0 );
			// 
			// pnlButtons
			// 
			this.pnlButtons.Controls.Add( this.pbtnGenerate );
			this.pnlButtons.Controls.Add( this.btnEmail );
			this.pnlButtons.Controls.Add( this.btnCancel );
			this.pnlButtons.Controls.Add( this.btnSettings );
			this.pnlButtons.Controls.Add( this.btnSave );
			this.pnlButtons.Controls.Add( this.btnPDF );
			this.pnlButtons.Controls.Add( this.btnPrint );
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlButtons.Location = new System.Drawing.Point( 3, 181 );
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size( 778, 34 );
			this.pnlButtons.TabIndex = 3;
			// 
			// pbtnGenerate
			// 
			this.pbtnGenerate.ButtonText = "Generuj";
			this.pbtnGenerate.ButtonTextAlwaysVisisble = false;
			this.pbtnGenerate.ContextMenuStrip = this.ctxGenerate;
			this.pbtnGenerate.Image = global::magazyn.Properties.Resources.zestaw_161;
			this.pbtnGenerate.IsTextVisible = true;
			this.pbtnGenerate.Location = new System.Drawing.Point( 365, 4 );
			this.pbtnGenerate.Name = "pbtnGenerate";
			this.pbtnGenerate.Permitted = true;
			this.pbtnGenerate.PersistLastSelectedItem = true;
			this.pbtnGenerate.Size = new System.Drawing.Size( 126, 23 );
			this.pbtnGenerate.TabIndex = 4;
			// 
			// ctxGenerate
			// 
			this.ctxGenerate.Name = "ctxGenerate";
			this.ctxGenerate.Size = new System.Drawing.Size( 61, 4 );
			// 
			// btnEmail
			// 
			this.btnEmail.Image = global::magazyn.Properties.Resources.email20;
			this.btnEmail.Location = new System.Drawing.Point( 334, 4 );
			this.btnEmail.Name = "btnEmail";
			this.btnEmail.Size = new System.Drawing.Size( 25, 24 );
			this.btnEmail.TabIndex = 3;
			this.btnEmail.UseVisualStyleBackColor = true;
			this.btnEmail.Click += new System.EventHandler( this.btnEmail_Click );
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Image = global::magazyn.Properties.Resources.Usun;
			this.btnCancel.Location = new System.Drawing.Point( 615, 4 );
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size( 126, 24 );
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "&Anuluj i zamknij";
			this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler( this.btnCancel_Click );
			// 
			// btnSettings
			// 
			this.btnSettings.Image = global::magazyn.Properties.Resources.PrinterSettings;
			this.btnSettings.Location = new System.Drawing.Point( 303, 4 );
			this.btnSettings.Name = "btnSettings";
			this.btnSettings.Size = new System.Drawing.Size( 25, 24 );
			this.btnSettings.TabIndex = 2;
			this.btnSettings.UseVisualStyleBackColor = true;
			this.btnSettings.Click += new System.EventHandler( this.btnSettings_Click );
			// 
			// btnSave
			// 
			this.btnSave.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnSave.Image = global::magazyn.Properties.Resources.save;
			this.btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnSave.Location = new System.Drawing.Point( 497, 4 );
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size( 115, 24 );
			this.btnSave.TabIndex = 5;
			this.btnSave.Text = "&Zapisz i zamknij";
			this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler( this.btnSave_Click );
			// 
			// btnPDF
			// 
			this.btnPDF.Image = global::magazyn.Properties.Resources.pdf;
			this.btnPDF.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnPDF.Location = new System.Drawing.Point( 65, 4 );
			this.btnPDF.Name = "btnPDF";
			this.btnPDF.Size = new System.Drawing.Size( 113, 24 );
			this.btnPDF.TabIndex = 0;
			this.btnPDF.Text = "Zapisz jako &PDF";
			this.btnPDF.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnPDF.UseVisualStyleBackColor = true;
			this.btnPDF.Click += new System.EventHandler( this.btnPDF_Click );
			// 
			// btnPrint
			// 
			this.btnPrint.Image = global::magazyn.Properties.Resources.printer;
			this.btnPrint.Location = new System.Drawing.Point( 183, 4 );
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size( 114, 24 );
			this.btnPrint.TabIndex = 1;
			this.btnPrint.Text = "Drukuj d&okument";
			this.btnPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnPrint.UseVisualStyleBackColor = true;
			this.btnPrint.Click += new System.EventHandler( this.btnPrint_Click );
			// 
			// dgElements
			// 
			this.dgElements.AllowDescriptionRows = false;
			this.dgElements.AllowUpDownItemsOrdering = false;
			this.dgElements.AutoLinkItemAndAccountColumns = false;
			this.dgElements.BackColor = System.Drawing.SystemColors.Window;
			this.dgElements.BlockDataReloading = false;
			this.dgElements.BlockRowManipulation = false;
			this.dgElements.BlockSaveSettings = false;
			this.dgElements.BoldColumn = null;
			this.dgElements.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dgElements.ColumnsToHide = ( ( System.Collections.Generic.List<string> )( resources.GetObject( "dgElements.ColumnsToHide" ) ) );
			this.dgElements.ConnectionString = null;
			this.dgElements.DescRowNrColumn = null;
			this.dgElements.DescRowsNullColumn = null;
			this.dgElements.DescRowTextColumn = null;
			this.dgElements.DescRowTextMaxLength = 100;
			this.dgElements.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgElements.FiltersTable = "Filters";
			this.dgElements.GridSettingsTable = "GridSettings";
			this.dgElements.HeavyColumns = ( ( System.Collections.Generic.List<string> )( resources.GetObject( "dgElements.HeavyColumns" ) ) );
			this.dgElements.HiddenColumnsThreshold = 8;
			this.dgElements.IsBinded = false;
			this.dgElements.IsWarehouseIndependent = false;
			this.dgElements.LinkAccountIDColumn = "IDKontrahenta";
			this.dgElements.LinkAccountNameColumn = "Kontrahent";
			this.dgElements.LinkItemIdColumn = "ID towaru";
			this.dgElements.LinkItemNameColumn = "Nazwa";
			this.dgElements.Location = new System.Drawing.Point( 3, 246 );
			this.dgElements.MultiSelect = false;
			this.dgElements.Name = "dgElements";
			this.dgElements.NoLock = false;
			this.dgElements.NoRowsLabel = "Brak pasujących wierszy";
			this.dgElements.NoSelectionAtFirstLoad = false;
			this.dgElements.PagingMode = true;
			this.dgElements.PagingModeSwithingEnabled = true;
			this.dgElements.ResizeAllRows = true;
			session1.Key = "__DynamicGridCtrl";
			session1.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
			session1.UserID = -1;
			this.dgElements.Session = session1;
			this.dgElements.SettingsLoaded = false;
			this.dgElements.ShowCloseButton = false;
			this.dgElements.Size = new System.Drawing.Size( 778, 291 );
			this.dgElements.SortAscending = true;
			this.dgElements.SortedColumn = null;
			this.dgElements.SqlParameters = null;
			this.dgElements.SqlQuery = null;
			this.dgElements.TabIndex = 5;
			// 
			// gridToolbar
			// 
			this.gridToolbar.BtnAddRowName = "&Dodaj";
			this.gridToolbar.BtnDeleteRowRowName = "&Usuń";
			this.gridToolbar.BtnEditRowName = "&Edytuj";
			this.gridToolbar.BtnExportToExcelName = "Eksport do E&xcela";
			this.gridToolbar.BtnHistoryName = "&Historia";
			this.gridToolbar.BtnOpenName = "&Otwórz";
			this.gridToolbar.BtnPrintName = "D&rukuj";
			this.gridToolbar.ClipboardSupport = false;
			this.gridToolbar.DeleteRowDelegateMethod = null;
			this.gridToolbar.DynamicGrid = this.dgElements;
			this.gridToolbar.EditOnDblClick = true;
			this.gridToolbar.IsPermissionsDesignMode = false;
			this.gridToolbar.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
			this.btnImport,
			this.btnRelations} );
			this.gridToolbar.Location = new System.Drawing.Point( 0, 218 );
			this.gridToolbar.Name = "gridToolbar";
			this.gridToolbar.ShowBtnAddRow = true;
			this.gridToolbar.ShowBtnDeleteRow = true;
			this.gridToolbar.ShowBtnDropDownPrint = false;
			this.gridToolbar.ShowBtnEditRow = true;
			this.gridToolbar.ShowBtnExportToExcel = true;
			this.gridToolbar.ShowBtnHistory = false;
			this.gridToolbar.ShowBtnOpen = false;
			this.gridToolbar.ShowBtnPrint = true;
			this.gridToolbar.Size = new System.Drawing.Size( 784, 25 );
			this.gridToolbar.TabIndex = 4;
			this.gridToolbar.Text = "gridToolbarCtrl1";
			this.gridToolbar.BtnDeleteRowClicked += new System.EventHandler<GridToolbarEventArgs>( this.gridToolbar_BtnDeleteRowClicked );
			this.gridToolbar.BtnEditRowClicked += new System.EventHandler<GridToolbarEventArgs>( this.gridToolbar_BtnEditRowClicked );
			this.gridToolbar.BtnAddRowClicked += new System.EventHandler<GridToolbarEventArgs>( this.gridToolbar_BtnAddRowClicked );
			// 
			// btnImport
			// 
			this.btnImport.Image = global::magazyn.Properties.Resources.ExcelImport;
			this.btnImport.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnImport.Name = "btnImport";
			this.btnImport.Size = new System.Drawing.Size( 63, 22 );
			this.btnImport.Text = "Import";
			this.btnImport.Click += new System.EventHandler( this.btnImport_Click );
			// 
			// btnRelations
			// 
			this.btnRelations.Image = global::magazyn.Properties.Resources.link;
			this.btnRelations.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnRelations.Name = "btnRelations";
			this.btnRelations.Size = new System.Drawing.Size( 86, 22 );
			this.btnRelations.Text = "Powiązania";
			this.btnRelations.Click += new System.EventHandler( this.btnRelations_Click );
			// 
			// pnlAccount
			// 
			this.pnlAccount.Controls.Add( this.btnAccountEdit );
			this.pnlAccount.Controls.Add( this.cmbCompany );
			this.pnlAccount.Controls.Add( this.lblCompany );
			this.pnlAccount.Controls.Add( this.btnLabel );
			this.pnlAccount.Controls.Add( this.lormenexAccount );
			this.pnlAccount.Controls.Add( this.btnAddContractor );
			this.pnlAccount.Controls.Add( this.lblContractor );
			this.pnlAccount.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlAccount.Location = new System.Drawing.Point( 3, 3 );
			this.pnlAccount.Name = "pnlAccount";
			this.pnlAccount.Size = new System.Drawing.Size( 778, 34 );
			this.pnlAccount.TabIndex = 0;
			// 
			// btnAccountEdit
			// 
			this.btnAccountEdit.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.btnAccountEdit.Image = global::magazyn.Properties.Resources.Edit;
			this.btnAccountEdit.Location = new System.Drawing.Point( 467, 5 );
			this.btnAccountEdit.Name = "btnAccountEdit";
			this.btnAccountEdit.Size = new System.Drawing.Size( 30, 24 );
			this.btnAccountEdit.TabIndex = 82;
			this.btnAccountEdit.UseVisualStyleBackColor = true;
			this.btnAccountEdit.Click += new System.EventHandler( this.btnAccountEdit_Click );
			// 
			// cmbCompany
			// 
			this.cmbCompany.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.cmbCompany.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCompany.FormattingEnabled = true;
			this.cmbCompany.Location = new System.Drawing.Point( 560, 7 );
			this.cmbCompany.Name = "cmbCompany";
			this.cmbCompany.Size = new System.Drawing.Size( 181, 21 );
			this.cmbCompany.TabIndex = 3;
			this.cmbCompany.Tag = "IDCompany";
			this.cmbCompany.SelectedValueChanged += new System.EventHandler( this.cmbCompany_SelectedValueChanged );
			// 
			// lblCompany
			// 
			this.lblCompany.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.lblCompany.Location = new System.Drawing.Point( 510, 11 );
			this.lblCompany.Name = "lblCompany";
			this.lblCompany.Size = new System.Drawing.Size( 44, 13 );
			this.lblCompany.TabIndex = 81;
			this.lblCompany.Text = "Firma:";
			this.lblCompany.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnLabel
			// 
			this.btnLabel.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.btnLabel.Image = global::magazyn.Properties.Resources.letter;
			this.btnLabel.Location = new System.Drawing.Point( 431, 5 );
			this.btnLabel.Name = "btnLabel";
			this.btnLabel.Size = new System.Drawing.Size( 30, 24 );
			this.btnLabel.TabIndex = 2;
			this.btnLabel.UseVisualStyleBackColor = true;
			this.btnLabel.Click += new System.EventHandler( this.btnLabel_Click );
			// 
			// lormenexAccount
			// 
			this.lormenexAccount.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
			| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.lormenexAccount.AutoLinkItemAndAccountColumns = false;
			this.lormenexAccount.BindIfNotEnabled = true;
			this.lormenexAccount.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
			this.lormenexAccount.CustomBinder = null;
			this.lormenexAccount.DynamicGrid = null;
			this.lormenexAccount.FiltersTable = "Filters";
			this.lormenexAccount.GridSettingsTable = "GridSettings";
			this.lormenexAccount.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
			this.lormenexAccount.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
			this.lormenexAccount.IdColumn = null;
			this.lormenexAccount.Location = new System.Drawing.Point( 104, 7 );
			this.lormenexAccount.Mandatory = false;
			this.lormenexAccount.Name = "lormenexAccount";
			this.lormenexAccount.NameColumn = null;
			this.lormenexAccount.ReadOnly = false;
			this.lormenexAccount.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
			this.lormenexAccount.SelectedID = -2147483648;
			this.lormenexAccount.Size = new System.Drawing.Size( 285, 20 );
			this.lormenexAccount.SqlConnectionString = null;
			this.lormenexAccount.SqlParameters = null;
			this.lormenexAccount.SqlQuery = null;
			this.lormenexAccount.TabIndex = 0;
			this.lormenexAccount.Tag = "IDAccount";
			this.lormenexAccount.SelectedItemChanged += new System.EventHandler<System.EventArgs>( this.lormenexAccount_SelectedItemChanged );
			this.lormenexAccount.FocusLeave += new System.EventHandler<System.EventArgs>( this.lormenexAccount_FocusLeave );
			// 
			// btnAddContractor
			// 
			this.btnAddContractor.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.btnAddContractor.Image = global::magazyn.Properties.Resources.Dodaj;
			this.btnAddContractor.Location = new System.Drawing.Point( 395, 5 );
			this.btnAddContractor.Name = "btnAddContractor";
			this.btnAddContractor.Size = new System.Drawing.Size( 30, 24 );
			this.btnAddContractor.TabIndex = 1;
			this.btnAddContractor.Tag = "";
			this.btnAddContractor.UseVisualStyleBackColor = true;
			this.btnAddContractor.Click += new System.EventHandler( this.btnAddContractor_Click );
			// 
			// lblContractor
			// 
			this.lblContractor.Location = new System.Drawing.Point( 3, 10 );
			this.lblContractor.Name = "lblContractor";
			this.lblContractor.Size = new System.Drawing.Size( 95, 13 );
			this.lblContractor.TabIndex = 80;
			this.lblContractor.Text = "Kontrahent";
			this.lblContractor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// pnlRemarks
			// 
			this.pnlRemarks.Controls.Add( this.txtComment );
			this.pnlRemarks.Controls.Add( lblComment );
			this.pnlRemarks.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlRemarks.Location = new System.Drawing.Point( 3, 114 );
			this.pnlRemarks.Name = "pnlRemarks";
			this.pnlRemarks.Size = new System.Drawing.Size( 778, 40 );
			this.pnlRemarks.TabIndex = 2;
			// 
			// txtComment
			// 
			this.txtComment.Location = new System.Drawing.Point( 104, 5 );
			this.txtComment.Name = "txtComment";
			this.txtComment.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
			this.txtComment.Size = new System.Drawing.Size( 637, 31 );
			this.txtComment.TabIndex = 0;
			this.txtComment.Tag = "Remarks";
			this.txtComment.Text = "";
			this.txtComment.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this.txtComment_KeyPress );
			// 
			// ucDedFields
			// 
			this.ucDedFields.AllowMoveToTab = false;
			this.ucDedFields.AllowResizeParentWindow = false;
			this.ucDedFields.AutoLayoutParentForm = true;
			this.ucDedFields.AutoScrollLayoutPanel = false;
			this.ucDedFields.AutoSpan = false;
			this.ucDedFields.BackColor = System.Drawing.SystemColors.Control;
			this.ucDedFields.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ucDedFields.DocumentType = null;
			this.ucDedFields.IsDedFieldsTabbed = false;
			this.ucDedFields.IsProduct = magazyn.Commons.Enums.Trilean.Unset;
			this.ucDedFields.ItemGroup = null;
			this.ucDedFields.Label = null;
			this.ucDedFields.Location = new System.Drawing.Point( 3, 160 );
			this.ucDedFields.MinLabelWidth = 0;
			this.ucDedFields.Name = "ucDedFields";
			this.ucDedFields.RowID = -1;
			this.ucDedFields.Size = new System.Drawing.Size( 778, 15 );
			this.ucDedFields.TabIndex = 6;
			this.ucDedFields.Table = "Reservations";
			this.ucDedFields.UseTableLayout = false;
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// frmReservationEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 784, 562 );
			this.Controls.Add( this.tableLayoutPanel1 );
			this.Controls.Add( this.docStatusStrip );
			this.Grid = this.dgElements;
			this.KeyPreview = true;
			this.Name = "frmReservationEdit";
			this.Tag = "Reservations";
			this.Toolbar = this.gridToolbar;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.frmReservationEdit_FormClosing );
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler( this.frmReservationEdit_FormClosed );
			this.Load += new System.EventHandler( this.frmReservationEdit_Load );
			this.tableLayoutPanel1.ResumeLayout( false );
			this.tableLayoutPanel1.PerformLayout( );
			this.pnlProperies.ResumeLayout( false );
			this.pnlProperies.PerformLayout( );
			this.pnlButtons.ResumeLayout( false );
			this.gridToolbar.ResumeLayout( false );
			this.gridToolbar.PerformLayout( );
			this.pnlAccount.ResumeLayout( false );
			this.pnlRemarks.ResumeLayout( false );
			( ( System.ComponentModel.ISupportInitialize )( this.errorProvider ) ).EndInit( );
			this.ResumeLayout( false );
			this.PerformLayout( );
		}

		#endregion
	}
}
