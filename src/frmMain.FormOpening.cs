/*
 * Starts the main window's session and opens list and edit windows for warehouse documents as MDI
 * children. InicujUstawienia runs the startup sequence: it refreshes the licence, loads warehouse
 * and database settings, reloads document triggers, sets menu access by login state and then opens
 * a warehouse. Requests to open a document go through OtworzDokument, which checks permissions,
 * reuses an edit window already open for the same document, checks that the document exists and
 * belongs to the current warehouse, and redirects transfer documents to their source side. It then
 * picks an edit form by document type and shows it either modally or through OtworzFormeMDI. List
 * windows are opened by OtworzFormeRuchowMagazynowych, which reuses any open list for the same
 * type.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Windows.Forms;
using magazyn.Logika;
using magazyn.Logika.DataExport;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Helpers;
using magazyn.Logika.Mail;
using magazyn.Logika.Model.Documents;
using magazyn.Commons.Utils;
using magazyn.Forms.Utils;
using magazyn.Logika.Exceptions;
using magazyn.Forms.Base;
using magazyn.Forms.Documents.Reservations;
using magazyn.Forms.Documents.Invoices;
using magazyn.Forms.Documents.Payments;
using magazyn.Forms.Documents.WarehouseTransfer;
using magazyn.Forms.Documents.Orders;
using magazyn.Forms.Documents.RentalDocuments;
using magazyn.Forms.Documents.WeightDocuments;
using magazyn.Forms.Documents.Custom;
using magazyn.Forms.Documents.WarehouseTransfer.Helpers;
using magazyn.Logika.DocumentEvents;
using System.Drawing;
using magazyn.Controls.MDITab;
using magazyn.Properties;

namespace magazyn {
	public partial class frmMain: SelvaRioForm {

		/// <summary>
		/// Loads each toolbar button image and menu item image from the localized resources. The
		/// menu items reuse the button keys, so the menu for supplier returns shows the same
		/// NowaKPZ image as btnNowaKPZ.
		/// </summary>
		private void ReloadIcons() {
			btnNowyPZ.Image = (Image) ResourcesUtils.GetLocalizedObject (GetType().Assembly, "magazyn.Properties.Resources", "NowyPZ");
			btnNowaKPZ.Image = (Image) ResourcesUtils.GetLocalizedObject (GetType().Assembly, "magazyn.Properties.Resources", "NowaKPZ");
			btnNowyWZ.Image = (Image) ResourcesUtils.GetLocalizedObject (GetType().Assembly, "magazyn.Properties.Resources", "NowyWZ");
			btnNowaKWZ.Image = (Image) ResourcesUtils.GetLocalizedObject (GetType().Assembly, "magazyn.Properties.Resources", "NowaKWZ");
			btnNowyRW.Image = (Image) ResourcesUtils.GetLocalizedObject (GetType().Assembly, "magazyn.Properties.Resources", "NowyRW");
			btnNowyPW.Image = (Image) ResourcesUtils.GetLocalizedObject (GetType().Assembly, "magazyn.Properties.Resources", "NowyPW");

			dostawyToolStripMenuItem.Image = (Image) ResourcesUtils.GetLocalizedObject (GetType().Assembly, "magazyn.Properties.Resources", "NowyPZ");
			sprzedażToolStripMenuItem.Image = (Image) ResourcesUtils.GetLocalizedObject (GetType().Assembly, "magazyn.Properties.Resources", "NowyWZ");
			zwrotyDostawcówToolStripMenuItem.Image = (Image) ResourcesUtils.GetLocalizedObject (GetType().Assembly, "magazyn.Properties.Resources", "NowaKPZ");
			zwrotyOdbiorcówToolStripMenuItem.Image = (Image) ResourcesUtils.GetLocalizedObject (GetType().Assembly, "magazyn.Properties.Resources", "NowaKWZ");
			przychódWewnętrznyToolStripMenuItem.Image = (Image) ResourcesUtils.GetLocalizedObject (GetType().Assembly, "magazyn.Properties.Resources", "NowyPW");
			rozchódWewnętrznyRWToolStripMenuItem.Image = (Image) ResourcesUtils.GetLocalizedObject (GetType().Assembly, "magazyn.Properties.Resources", "NowyRW");
			kompletacjaToolStripMenuItem.Image = (Image) ResourcesUtils.GetLocalizedObject (GetType().Assembly, "magazyn.Properties.Resources", "kompletacja_en_32");

		}

		/// <summary>
		/// Sends the minimum-stock reports by mail at most once per day, using the
		/// DataOstatniegoRaportu setting as the day marker. When that setting is missing, its
		/// default is yesterday, so the report counts as due. For example, if the stored date is
		/// yesterday, today is later and the report is sent. If the stored date is today, the
		/// comparison is not greater and sending is skipped.
		/// </summary>
		private void DedicatedFunctions(){			

			if (Ustawienia.WczytajUstawienie("EmailRecipients", "") != "") {
				// Parsing the short date string drops the time of day, so the comparison is made
				// by calendar day only.
				if (DateTime.Parse (DateTime.Now.ToShortDateString ()) > DateTime.Parse (Ustawienia.WczytajUstawienie ("DataOstatniegoRaportu", DateTime.Now.AddDays (-1).ToShortDateString ()))) {
					if (MessageBox.Show (T.R ("Czy wysłać raport o stanach minimalnych") + "?", T.R ("Raport o stanach minimalnych"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
						Cursor = Cursors.WaitCursor;
						// The report body is an HTML table built from the
						// Raporty.StanyMinimalne.sql query. The day marker is saved only when the
						// send returns true, so after a failure the user is asked again at the
						// next start.
						if (SendMail.SendMessageEVVATO (T.R ("Raport o stanach minimalnych"), ExportToHTML.CreateHTMLTable (db.R ("Raporty.StanyMinimalne.sql")))) {
							MessageBox.Show (T.R ("Raport został pomyślnie wysłany"), T.R ("Sukces"), MessageBoxButtons.OK, MessageBoxIcon.Information);
							// ZapiszUstawienie takes the value first and the key second. Both
							// report paths read and write this same key, so once this path has
							// sent the report and saved today's date, the date check on the second
							// path fails in the same run.
							Ustawienia.ZapiszUstawienie (DateTime.Now.ToShortDateString (), "DataOstatniegoRaportu");
						}
						Cursor = Cursors.Default;
					}
				}
			}	

			// The wait cursor covers all six possible sends below and is reset only after the last
			// of them.
			Cursor = Cursors.WaitCursor;

			if (Ustawienia.WczytajUstawienie ("txtRecipient1", "") != "") {
				// Only the result of the first recipient's send updates the day marker. Recipients
				// 2 to 6 are sent inside the same date check, and their results are not checked.
				if (DateTime.Parse (DateTime.Now.ToShortDateString ()) > DateTime.Parse (Ustawienia.WczytajUstawienie ("DataOstatniegoRaportu", DateTime.Now.AddDays (-1).ToShortDateString ()))) {
					// The @GRUPY placeholder in the SQL text is replaced as plain text with the
					// group setting that pairs with each recipient, so recipient 1 gets txtGroup1,
					// recipient 2 gets txtGroup2, and so on.
					if (SendMail.SendMessageTelvonia (Ustawienia.WczytajUstawienie ("txtRecipient1", ""), "Raport o stanach minimalnych", ExportToHTML.CreateHTMLTable (db.R ("Raporty.StanyMinimalneTelvonia.sql").Replace("@GRUPY", Ustawienia.WczytajUstawienie("txtGroup1","")))))
						Ustawienia.ZapiszUstawienie (DateTime.Now.ToShortDateString (), "DataOstatniegoRaportu");
					if (Ustawienia.WczytajUstawienie ("txtRecipient2", "") != "") {
						SendMail.SendMessageTelvonia (Ustawienia.WczytajUstawienie ("txtRecipient2", ""), "Raport o stanach minimalnych", ExportToHTML.CreateHTMLTable (db.R ("Raporty.StanyMinimalneTelvonia.sql").Replace("@GRUPY", Ustawienia.WczytajUstawienie("txtGroup2",""))));
					}
					if (Ustawienia.WczytajUstawienie ("txtRecipient3", "") != "") {
						SendMail.SendMessageTelvonia (Ustawienia.WczytajUstawienie ("txtRecipient3", ""), "Raport o stanach minimalnych", ExportToHTML.CreateHTMLTable (db.R ("Raporty.StanyMinimalneTelvonia.sql").Replace("@GRUPY", Ustawienia.WczytajUstawienie("txtGroup3",""))));
					}
					if (Ustawienia.WczytajUstawienie ("txtRecipient4", "") != "") {
						SendMail.SendMessageTelvonia (Ustawienia.WczytajUstawienie ("txtRecipient4", ""), "Raport o stanach minimalnych", ExportToHTML.CreateHTMLTable (db.R ("Raporty.StanyMinimalneTelvonia.sql").Replace("@GRUPY", Ustawienia.WczytajUstawienie("txtGroup4",""))));
					}
					if (Ustawienia.WczytajUstawienie ("txtRecipient5", "") != "") {
						SendMail.SendMessageTelvonia (Ustawienia.WczytajUstawienie ("txtRecipient5", ""), "Raport o stanach minimalnych", ExportToHTML.CreateHTMLTable (db.R ("Raporty.StanyMinimalneTelvonia.sql").Replace("@GRUPY", Ustawienia.WczytajUstawienie("txtGroup5",""))));
					}
					if (Ustawienia.WczytajUstawienie ("txtRecipient6", "") != "") {
						SendMail.SendMessageTelvonia (Ustawienia.WczytajUstawienie ("txtRecipient6", ""), "Raport o stanach minimalnych", ExportToHTML.CreateHTMLTable (db.R ("Raporty.StanyMinimalneTelvonia.sql").Replace("@GRUPY", Ustawienia.WczytajUstawienie("txtGroup6",""))));
					}
				}
			}

			Cursor = Cursors.Default;
		}

		/// <summary>
		/// Runs once at startup. Settings must be loaded before the triggers, the login-dependent
		/// menus and the warehouse opening, because those steps read them.
		/// </summary>
		private void InicujUstawienia() {
			Text = napisTytulowy = T.R("Program magazynowy SelvaRio");

			KA.ZwiekszWartoscKoduAktywacyjnego ();

			// Times the licence refresh and writes the elapsed seconds to the trace log.
			var t1 = DateTime.Now;
			ActivationManager.Instance.RefreshLicenceStatus ();
			Trace.TraceInformation ("Odświeżanie licencji: " + DateTime.Now.Subtract (t1).TotalSeconds.ToString () + " [s]");

			// Any licence state other than Active or NotActive shows the about dialog modally
			// before settings are loaded. DoEvents then lets pending window messages run before
			// the loading below begins.
			if (ActivationManager.Instance.LicenceStatus != LicenceStatuses.Active && ActivationManager.Instance.LicenceStatus != LicenceStatuses.NotActive) {
				if (!UruchomInfOProgramie ()) {
					return;
				}
				Application.DoEvents ();

			}

			t1 = DateTime.Now;
			Magazyny.WczytajUstawienia ();
			Ustawienia.WczytajUstawieniaZBazy ();
			Trace.TraceInformation ("Wczytywanie ustawień: " + DateTime.Now.Subtract (t1).TotalSeconds.ToString () + " [s]");

			DocumentEventManager.Instance.ReloadTriggers();
			Ustawienia.OdswiezDaneUstawien();
			UstawWidocznoscLogowania();
			OpenWarehouse(false, false);
		}

		/// <summary>
		/// Signature that BeginInvoke uses to queue an OtworzDokument call onto the window's
		/// thread.
		/// </summary>
		public delegate void OtworzDokumentDelegate(int docID, RRM docType);

		/// <summary>
		/// Bit values, so flags can be combined with |, for example ViewMode | Modal = 10.
		/// OtworzDokument reads IsArchive, DeleteIfCancel, ViewMode, RaiseCurrencyRateDirtyFlag and
		/// Modal.
		/// </summary>
		public enum OpenDocumentFlags {
			None = 0,
			DeleteIfCancel = 1,
			ViewMode = 2,
			IsArchive = 4,
			Modal = 8,
			RaiseCurrencyRateDirtyFlag = 16,
			OpenForEdit = 32,
			LockId = 64,
			DocumentIdToRessurect = 128,
			AskForPreviewIfCancel = 256,
			NewDocument = 512
		}

		#region Metody otwierające okna formularzy
		/// <summary>
		/// Opens a form as an MDI child and requires an open warehouse.
		/// </summary>
		public Form OtworzFormeMDI(Form f) {
			return OtworzFormeMDI(f, true);
		}

		/// <summary>
		/// Shows f inside this window. When checkWarehouseOpened is true and no warehouse is open,
		/// it throws before showing anything. The form is returned even when showing failed, in
		/// which case it has already been closed.
		/// </summary>
		public Form OtworzFormeMDI(Form f, bool checkWarehouseOpened) {
			if (checkWarehouseOpened && Magazyny.AktualnyMagazyn == null)
				throw new LMNoWarehouseOpenedException();

			try {
				Cursor = Cursors.WaitCursor;

				// When the RuchMagazynowy.Count.sql query returns 0, a maximized active child is
				// restored to normal size and the new form is maximized after it is shown.
				bool maximize = false;
				if (db.SqlInt("RuchMagazynowy.Count.sql") == 0)
					maximize = true;

				bool resizecurrentwindow = false;
				Form currentChildForm = ActiveMdiChild;


				if (currentChildForm != null &&
					currentChildForm.WindowState == FormWindowState.Maximized) {
					// While a maximized child is being covered, BlockDgcReloadOnSizeChanged is set
					// on it for the duration of Show, so the size change is not handled as a
					// reload. It is cleared again after Show for any SelvaRioForm child.
					if (currentChildForm is SelvaRioForm)
						((SelvaRioForm) currentChildForm).BlockDgcReloadOnSizeChanged = true;
					if (maximize) {
						currentChildForm.WindowState = FormWindowState.Normal;
						resizecurrentwindow = true;
					}
				}

				f.MdiParent = this;
				f.Show();
				if (currentChildForm is SelvaRioForm)
					((SelvaRioForm) currentChildForm).BlockDgcReloadOnSizeChanged = false;

				if (resizecurrentwindow)
					f.WindowState = FormWindowState.Maximized;

			} catch (Exception ex) {
				// A failure while showing the form is reported in an error dialog, and the form is
				// closed if it still exists. The cursor is reset after the catch, on both paths.
				new frmError(ex).ShowDialog();
				if (!f.IsDisposed)
					f.Close();
			}

			mdiTabControl.Invalidate();
			Cursor = Cursors.Default;
			return f;
		}

		/// <summary>
		/// Finds an open list window for the movement type, or null. The type family decides which
		/// form class to look for. Invoice lists match by EqualsWeak, while the other families need
		/// an exact match.
		/// </summary>
		public Form ZnajdzOtwartaFormeRuchowMagazynowych(RRM rodzajRuchu) {
			foreach (Form f in MdiChildren) {
				if (DocHlpr.IsInvoiceType(rodzajRuchu)) {
					if (f is frmInvoices && ((frmInvoices)f).DocumentType.EqualsWeak(rodzajRuchu))
						return f;
				} else if (DocHlpr.IsOrderType(rodzajRuchu)) {
					if (f is frmOrders && ((frmOrders) f).DocumentType.Equals(rodzajRuchu))
						return f;
				} else if (DocHlpr.IsRentalType(rodzajRuchu)) {
					if (f is frmRentalDocuments && ((frmRentalDocuments) f).DocumentType == rodzajRuchu)
						return f;
				} else if (DocHlpr.IsReservationType(rodzajRuchu)) {
					if (f is frmReservations && ((frmReservations) f).DocumentType == rodzajRuchu)
						return f;
				} else if (DocHlpr.IsWeightType(rodzajRuchu)) {
					if (f is frmWeightDocuments && ((frmWeightDocuments) f).DocumentType == rodzajRuchu)
						return f;
				} else {
					if (f is frmDocuments && ((frmDocuments)f).DocumentType.Equals(rodzajRuchu)){
						return f;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Finds an open edit window showing the given document, or null. The document is
		/// identified by the pair of ID and type. Types that are not in any named family are
		/// matched against frmDocumentEdit.
		/// </summary>
		public Form ZnajdzOtwartaFormeDokumentu(RRM docType, int docID) {
			DocumentID id = new DocumentID(docID, docType);
			foreach (Form f in MdiChildren) {
				if (DocHlpr.IsInvoiceType(docType)) {
					if (f is frmInvoiceEdit && ((frmInvoiceEdit) f).DocumentID.Equals(id))
						return f;
				} else if (DocHlpr.IsOrderType(docType)) {
					if (f is frmOrderEdit && ((frmOrderEdit) f).DocumentID.Equals(id))
						return f;
				} else if (docType == RRM.Kompletacja) {
					if (f is frmAssembly && ((frmAssembly) f).DocumentID.Equals(id))
						return f;
				} else if (DocHlpr.IsCashPaymentType(docType)) {
					if (f is frmCashDocEdit && ((frmCashDocEdit) f).DocumentID.Equals(id))
						return f;
				} else if (DocHlpr.IsBankPaymentType(docType)) {
					if (f is frmBankDocEdit && ((frmBankDocEdit) f).DocumentID.Equals(id))
						return f;
				} else if (DocHlpr.IsRentalType(docType)) {
					if (f is frmRentalDocEdit && ((frmRentalDocEdit) f).DocumentID.Equals(id))
						return f;
				} else if (DocHlpr.IsReservationType(docType)) {
					if (f is frmReservationEdit && ((frmReservationEdit) f).DocumentID.Equals(id))
						return f;
				} else if (DocHlpr.IsWeightType(docType)) {
					if (f is frmWeightDocEdit && ((frmWeightDocEdit) f).DocumentID.Equals(id))
						return f;
				} else {
					if (f is frmDocumentEdit && ((frmDocumentEdit) f).DocumentID.Equals(id))
						return f;
				}
			}
			return null;
		}

		/// <summary>
		/// -1 means that no document is selected in the list.
		/// </summary>
		public Form OtworzFormeRuchowMagazynowych(RRM rodzajRuchu) {
			return OtworzFormeRuchowMagazynowych(rodzajRuchu, -1);
		}

		/// <summary>
		/// Shows the list window for the type, creating it only when none is open, and brings it to
		/// the front.
		/// </summary>
		public Form OtworzFormeRuchowMagazynowych(RRM rodzajRuchu, int selectedDocID) {
			if (Magazyny.AktualnyMagazyn == null)
				throw new LMNoWarehouseOpenedException();

			Form f = ZnajdzOtwartaFormeRuchowMagazynowych(rodzajRuchu);
			if (f == null) {
				SelvaRioDocumentsForm selvaRioForm = null;

				if (DocHlpr.IsInvoiceType(rodzajRuchu))
					selvaRioForm = new frmInvoices(rodzajRuchu);
				else if (DocHlpr.IsOrderType(rodzajRuchu))
					selvaRioForm = new frmOrders(rodzajRuchu);
				else if (DocHlpr.IsRentalType(rodzajRuchu))
					selvaRioForm = new frmRentalDocuments(rodzajRuchu);
				else if (DocHlpr.IsReservationType(rodzajRuchu))
					selvaRioForm = new frmReservations(rodzajRuchu);
				else if (DocHlpr.IsWeightType(rodzajRuchu))
					selvaRioForm = new frmWeightDocuments(rodzajRuchu);
				else if (DocHlpr.IsCustom(rodzajRuchu))
					selvaRioForm = new frmCustomDocuments(rodzajRuchu);
				else
					selvaRioForm = new frmDocuments(rodzajRuchu);

				// For a new list, the selection is deferred to the Shown event, after the form has
				// been displayed. For an existing list, the document is selected at once.
				if (selectedDocID != -1) {
					selvaRioForm.Shown += delegate {
						selvaRioForm.SelectDocWithID(selectedDocID);
					};
				}

				OtworzFormeMDI(selvaRioForm);

				f = selvaRioForm;
			} else if (selectedDocID != -1)
				(f as SelvaRioDocumentsForm).SelectDocWithID(selectedDocID);

			f.Activate();
			return f;
		}

		public Form OtworzFormeElementowMagazynowych(Form f) {
			OtworzFormeMDI(f);
			return f;
		}

		/// <summary>
		/// Queues the opening on the window's message loop and returns immediately. The document
		/// opens after the current event handling finishes.
		/// </summary>
		public void BeginOpenDocument(int docID, RRM docType) {
			BeginInvoke(new OtworzDokumentDelegate((id, type) => OtworzDokument(id, type)), new object[] { docID, docType });
		}

		/// <summary>
		/// Looks up the invoice type with InvoiceDAO and then opens the invoice like any other
		/// document.
		/// </summary>
		public bool OtworzFakture(int idRuchu) {
			return OtworzDokument(idRuchu, new InvoiceDAO().GetDocumentType(idRuchu));
		}

		public bool OtworzDokument(int idRuchu) {
			// The document type is read from the database. A value of -1 is treated as a missing
			// document.
			int rodzajRuchu = db.SqlInt("RuchMagazynowy.IDRodzaju.sql", new SqlParameter("@IDRuchuMagazynowego", idRuchu));
			if (rodzajRuchu == -1) {
				MsgBox.ShowWarning("Brak dokumentu w bazie danych. Dokument mógł zostać usunięty przez innego użytkownika.");
				return false;
			}
			return OtworzDokument(idRuchu, (RRM) rodzajRuchu);
		}

		public bool OtworzDokument(int idRuchu, RRM rodzaj) {
			return OtworzDokument(idRuchu, rodzaj, OpenDocumentFlags.None);
		}

		public bool OtworzDokument(int idRuchu, RRM rodzaj, OpenDocumentFlags flags) {
			return OtworzDokument(idRuchu, rodzaj, -1, flags);
		}

		/// <summary>
		/// Main document opener. It returns true when an edit window was shown or an already open
		/// one was activated, and false on denial, a missing document, a different warehouse or an
		/// exception.
		/// </summary>
		public bool OtworzDokument(int idRuchu, RRM rodzaj, int selectedElementID, OpenDocumentFlags flags) {
			bool isArchive = flags.HasFlag (OpenDocumentFlags.IsArchive);

			try {
				if (!PermissionsDAO.Instance.IsDocumentAllowed(idRuchu, rodzaj, Ustawienia.IdUzytkownika)) {
					MsgBox.ShowWarning("Nie masz uprawnień do otwarcia tego dokumentu.");
					return false;
				}

				// An already open window for the same document is activated as it is, and the
				// flags are not applied to it.
				Form openedForm = ZnajdzOtwartaFormeDokumentu(rodzaj, idRuchu);
				if (openedForm != null) {
					openedForm.Activate();
					return true;
				}

				IDocumentDAO dao = DocumentDAOFactory.CreateDAO(rodzaj, isArchive);
				int doc_idMagazynu = dao.GetDocumentWarehouseID(idRuchu);
				if (!dao.Exists(idRuchu)) {
					MsgBox.ShowWarning("Brak dokumentu w bazie danych. Dokument mógł zostać usunięty przez innego użytkownika.");
					return false;
				}

				// A document from another warehouse is not edited here. A PrzesuniecieMM document
				// is shown in a read-only dialog for the destination warehouse, and other types
				// only tell the user which warehouse to switch to. Both paths return false.
				if (doc_idMagazynu != Magazyny.AktualnyMagazyn.Id) {
					if (rodzaj == RRM.PrzesuniecieMM) {
						frmViewMMInDstWarehouse frm = new frmViewMMInDstWarehouse(idRuchu, rodzaj);
						frm.ShowDialog (this);
					} else {
						MsgBox.ShowInfo("Aby otworzyć dokument przejdź do magazynu @1", SelvaRioDAO.Instance.GetWarehouseName(doc_idMagazynu));
					}
				} else {
					// For ZmianaLokalizacji and ZmianaNrSerii, the destination-side document is
					// redirected to its source document with the same flags. selectedElementID is
					// not passed on.
					if (DocHlpr.In(rodzaj, RRM.ZmianaLokalizacji, RRM.ZmianaNrSerii) && ((ArticleShiftDAO) dao).IsDestinationShiftDocument(idRuchu)) {
						int IDZLZ = ((ArticleShiftDAO) dao).GetSourceShiftDocument(idRuchu);

						Trace.TraceWarning("Próba edycji dokumentu ZL.DO. Zmieniam na ZL.Z: "+IDZLZ);

						return OtworzDokument(IDZLZ, rodzaj, flags);
					}

					SelvaRioDocForm gui = null;

					if (rodzaj == RRM.Kompletacja) {
						gui = new frmAssembly(idRuchu, rodzaj);
					} else if (rodzaj == RRM.PrzesuniecieMM) {
						// If this ID is the destination side of a transfer, the source document is
						// opened instead. When the query yields a negative value, no source row
						// was found and this document opens in the generic editor.
						int IDRuchuMagazynowegoZ = db.SqlIntQ("SELECT IDRuchuMagazynowegoZ FROM dbo.PrzesunieciaMM WHERE IDRuchuMagazynowegoDo = @IDRuchuMagazynowegoDo", new SqlParameter("@IDRuchuMagazynowegoDo", idRuchu));
						if (IDRuchuMagazynowegoZ >= 0) {
							return OtworzDokument(IDRuchuMagazynowegoZ, rodzaj, flags);
						} else {
							gui = new frmDocumentEdit(idRuchu);
						}
					} else if (rodzaj == RRM.Oferta || rodzaj == RRM.ZamowienieDoDostawcy || rodzaj == RRM.ZamowienieOdOdbiorcy) {
						gui = new frmOrderEdit(rodzaj, idRuchu, isArchive);
					} else if (DocHlpr.IsInvoiceType (rodzaj)) {
						// Purchase records and sales invoices share the invoice types but use
						// different edit forms.
						if (rodzaj.IsPurchaseRecord())
							gui = new frmPurchaseInvoiceEdit(rodzaj, idRuchu, false, isArchive);
						else
							gui = new frmInvoiceEdit (rodzaj, idRuchu, false, isArchive);
					} else if (DocHlpr.IsCashPaymentType(rodzaj)) {
						gui = new frmCashDocEdit(idRuchu);
					} else if (DocHlpr.IsBankPaymentType(rodzaj)) {
						gui = new frmBankDocEdit(idRuchu);
					} else if (DocHlpr.IsRentalType(rodzaj)) {
						gui = new frmRentalDocEdit (rodzaj, idRuchu);
					} else if (DocHlpr.IsReservationType(rodzaj)) {
						gui = new frmReservationEdit(idRuchu);
					} else if (DocHlpr.IsWeightType(rodzaj)) {
						gui = new frmWeightDocEdit(idRuchu);
					} else if (DocHlpr.IsCustom(rodzaj)) {
						gui = new frmCustomDocumentEdit(idRuchu, rodzaj);
					} else {
						// Only the generic editor receives selectedElementID, the row to select
						// when it opens.
						gui = new frmDocumentEdit(idRuchu) {
							SelectedRowID = selectedElementID
						};
					}

					// The flags are copied to the form before it is shown. Modal opens a dialog
					// owned by this window, and otherwise the form becomes an MDI child through
					// OtworzFormeMDI.
					gui.DeleteIfCancel = (flags & OpenDocumentFlags.DeleteIfCancel) != 0;
					gui.ViewerMode = (flags & OpenDocumentFlags.ViewMode) != 0;
					gui.CurrencyRateChangedDirtyFlag = (flags & OpenDocumentFlags.RaiseCurrencyRateDirtyFlag) != 0;
					if ((flags & OpenDocumentFlags.Modal) != 0) {
						gui.ShowDialog(this);
					} else {
						OtworzFormeMDI(gui);
					}
					return true;
				}
			} catch (Exception ex) {
				// Every exception is shown to the user, and the method returns false.
				MsgBox.ShowError(ex, "Wystąpił wyjątek podczas otwierania dokumentu");
			}
			return false;
		}
		#endregion

		/// <summary>
		/// MdiChildren returns an array, so closing children inside the loop does not change the
		/// sequence being iterated.
		/// </summary>
		public void ZamknijWszystkieFormyMDI() {
			foreach (Form f in MdiChildren)
				f.Close();
		}

		/// <summary>
		/// A user counts as logged in when IdUzytkownika is 0 or above. Logging in is enabled only
		/// when no user is logged in, and the user, settings and wizard menus only when one is.
		/// </summary>
		private void UstawWidocznoscLogowania() {
			bool loggedIn = Ustawienia.IdUzytkownika >= 0;

			utwórzNowegoUżytkownikaToolStripMenuItem.Enabled = Ustawienia.IdUzytkownika >= 0;
			edytujUżytkownikaToolStripMenuItem.Enabled = Ustawienia.IdUzytkownika >= 0;
			wylogujToolStripMenuItem.Enabled = Ustawienia.IdUzytkownika >= 0;
			zalogujToolStripMenuItem.Enabled = Ustawienia.IdUzytkownika < 0;

			btnUstawienia.Enabled = loggedIn;

			EnableMenuItem(mnuWizard, loggedIn);
			EnableMenuItem(ustawieniaToolStripMenuItem, loggedIn);
			EnableMenuItem(mnuRestorePrintLayouts, loggedIn);
			EnableMenuItem(mnuShortcuts, loggedIn);

			ReloadDocumentsMenuItems();
			FillStatusStripWithNotConsumedPefMessages();
		}

		/// <summary>
		/// Sets Enabled on the item and, recursively, on every ToolStripMenuItem below it. Other
		/// drop-down entries, such as separators, are left unchanged.
		/// </summary>
		private void EnableMenuItem(ToolStripMenuItem item, bool enabled) {
			item.Enabled = enabled;
			if (item.HasDropDownItems) {
				foreach (var subItem in item.DropDownItems) {
					if (subItem is ToolStripMenuItem)
						EnableMenuItem((ToolStripMenuItem) subItem, enabled);
				}
			}
		}

		/// <summary>
		/// Shows the about dialog modally and disposes it afterwards through using.
		/// </summary>
		private bool UruchomInfOProgramie() {
			using (frmOProgramie frmOProgramie = new frmOProgramie()) {
				Trace.TraceInformation ("Uruchamiam frmOProgramie..");
				frmOProgramie.ShowDialog ();
				Trace.TraceInformation ("Zamknąłem frmOProgramie");

			}
			return true;
		}
	}
}
