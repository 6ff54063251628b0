/*
 * Sorts warehouse document types into families (invoices, orders, payments, rentals, reservations,
 * warehouse transfers) and uses those families to build the "new document" drop-down menus, create
 * documents pre-filled with items or serial numbers, and return type-id lists. Most predicates are
 * overload chains: a DocumentType gives an int, the int is cast to RRM, and RRM is reduced to
 * RodzajRuchowMagazynowychEnum, so the enum overload holds the actual rule. Document creation
 * always runs in the same order: choose warehouses, call CreateDocument, generate and set a
 * number, then add elements through ImportManager with one shared ImportContext. Per-item failures
 * in CreateDocumentForItems go into the static ErrorLog list. The serial-number path instead
 * deletes the new document and rethrows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Data;
using System.Diagnostics;

using magazyn.Commons.Utils;
using magazyn.Logika.DAO;
using magazyn.Logika.Managers;
using magazyn.Logika.Model;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.DataImport;
using magazyn.Logika.Model.Items;
using magazyn.Logika.Modules;
using magazyn.Logika.NumberGenerators.DocumentNumeration;
using magazyn.Logika.DAO.Documents;

namespace magazyn.Logika.Helpers
{
	/// <summary>
	/// Stateless apart from the public static ErrorLog list, which the item-based creation path
	/// appends to.
	/// </summary>
	public static class DocHlpr
	{
		/// <summary>
		/// Passes the record's Id, not its Type, so the chain below classifies by the id cast to
		/// RRM.
		/// </summary>
		public static bool IsInvoiceType(DocumentType type)
		{
			return IsInvoiceType(type.Id);
		}

		public static bool IsInvoiceType(int typeID)
		{
			return IsInvoiceType((RRM)typeID);
		}

		public static bool IsInvoiceType(RRM type)
		{
			return IsInvoiceType(type.ToEnumBaseType());
		}

		/// <summary>
		/// The invoice family has nine kinds. It includes proforma, receipts (Paragon) and their
		/// corrections, advance invoices, and purchase invoices with their corrections.
		/// </summary>
		public static bool IsInvoiceType(RodzajRuchowMagazynowychEnum type)
		{
			if (type == RodzajRuchowMagazynowychEnum.FakturaProforma ||
				type == RodzajRuchowMagazynowychEnum.Faktura ||
				type == RodzajRuchowMagazynowychEnum.Paragon ||
				type == RodzajRuchowMagazynowychEnum.KorektaParagonu ||
				type == RodzajRuchowMagazynowychEnum.KorektaFaktury ||
				type == RodzajRuchowMagazynowychEnum.FakturaZaliczkowa ||
				type == RodzajRuchowMagazynowychEnum.FakturaZaliczkowaKoncowa ||
				type == RodzajRuchowMagazynowychEnum.FakturaZakupowa ||
				type == RodzajRuchowMagazynowychEnum.KorektaFakturyZakupowej)
				return true;
			else
				return false;
		}

		public static bool IsOrderType(DocumentType type)
		{
			return IsOrderType(type.Id);
		}

		public static bool IsOrderType(int typeID)
		{
			return IsOrderType((RRM)typeID);
		}

		public static bool IsOrderType(RRM type)
		{
			return IsOrderType(type.ToEnumBaseType());
		}

		/// <summary>
		/// Offers (Oferta) count as orders alongside the two order directions.
		/// </summary>
		public static bool IsOrderType(RodzajRuchowMagazynowychEnum type)
		{
			if (type == RodzajRuchowMagazynowychEnum.ZamowienieDoDostawcy ||
				type == RodzajRuchowMagazynowychEnum.ZamowienieOdOdbiorcy ||
				type == RodzajRuchowMagazynowychEnum.Oferta)
				return true;
			else
				return false;
		}

		public static bool IsPaymentType(RRM type)
		{
			return IsPaymentType(type.ToEnumBaseType());
		}
		
		/// <summary>
		/// The four cash and bank in/out kinds. IsCashPaymentType and IsBankPaymentType each cover
		/// one pair of this set, and every other value falls through to false.
		/// </summary>
		public static bool IsPaymentType(RodzajRuchowMagazynowychEnum type)
		{
			switch(type)
			{
				case RodzajRuchowMagazynowychEnum.KasaPrzyjmie:
				case RodzajRuchowMagazynowychEnum.KasaWyda:
				case RodzajRuchowMagazynowychEnum.BankWyda:
				case RodzajRuchowMagazynowychEnum.BankPrzyjmie:
					return true;
			}
			
			return false;
		}

		public static bool IsPaymentType(int typeID)
		{
			return IsPaymentType((RRM)typeID);
		}

		public static bool IsCashPaymentType(RRM type)
		{
			return IsCashPaymentType(type.ToEnumBaseType());
		}

		public static bool IsCashPaymentType(RodzajRuchowMagazynowychEnum type)
		{
			if (type == RodzajRuchowMagazynowychEnum.KasaPrzyjmie ||
				type == RodzajRuchowMagazynowychEnum.KasaWyda)
				return true;
			else
				return false;
		}

		public static bool IsCashPaymentType(int typeID)
		{
			return IsCashPaymentType((RRM)typeID);
		}

		public static bool IsBankPaymentType(RRM type)
		{
			return IsBankPaymentType(type.ToEnumBaseType());
		}

		public static bool IsBankPaymentType(RodzajRuchowMagazynowychEnum type)
		{
			if (type == RodzajRuchowMagazynowychEnum.BankPrzyjmie ||
				type == RodzajRuchowMagazynowychEnum.BankWyda)
				return true;
			else
				return false;
		}

		public static bool IsBankPaymentType(int typeID)
		{
			return IsBankPaymentType((RRM)typeID);
		}

		/// <summary>
		/// Compares RRM values directly instead of reducing to the enum base type. Only the two
		/// outgoing kinds (cash and bank) qualify.
		/// </summary>
		internal static bool IsOutPaymentDocument(RRM type)
		{
			if (type == RRM.KasaWyda
				|| type == RRM.BankWyda)
				return true;
			else
				return false;
		}

		public static bool IsRentalType(RodzajRuchowMagazynowychEnum type)
		{
			if (type == RodzajRuchowMagazynowychEnum.Wypozyczenie
				|| type == RodzajRuchowMagazynowychEnum.ZwrotWypozyczenia)
				return true;
			else
				return false;
		}

		public static bool IsRentalType(RRM type)
		{
			return IsRentalType(type.ToEnumBaseType());
		}

		public static bool IsRentalType(int typeID)
		{
			return IsRentalType((RRM)typeID);
		}

		public static bool IsRentalType(DocumentType type)
		{
			return IsRentalType(type.Id);
		}

		public static bool IsReservationType(RodzajRuchowMagazynowychEnum type)
		{
			return type == RodzajRuchowMagazynowychEnum.Rezerwacja;
		}

		public static bool IsReservationType(RRM type)
		{
			return IsReservationType(type.ToEnumBaseType());
		}

		public static bool IsReservationType(int typeID)
		{
			return IsReservationType((RRM)typeID);
		}

		public static bool IsReservationType(DocumentType type)
		{
			return IsReservationType(type.Id);
		}

		public static bool IsWeightType(RodzajRuchowMagazynowychEnum type)
		{
			return type == RodzajRuchowMagazynowychEnum.KwitWagowy;
		}

		public static bool IsWeightType(RRM type)
		{
			return IsWeightType(type.ToEnumBaseType());
		}

		/// <summary>
		/// Stock-increasing kinds. CreateDocumentForSerialNumbers uses this to require that serials
		/// are not yet on stock.
		/// </summary>
		public static bool IsPositiveType(RRM type)
		{
			if (type == RRM.Dostawa
				|| type == RRM.BilansOtwarcia
				|| type == RRM.PrzychodWewnetrzny
				|| type == RRM.ZwrotOdOdbiorcy)
				return true;
			else
				return false;
		}

		/// <summary>
		/// Stock-decreasing kinds. CreateDocumentForItems caps quantities at stock for these, and
		/// the serial path requires the serials to be present.
		/// </summary>
		public static bool IsEmissionType(RRM type)
		{
			if (DocHlpr.In(type, RRM.Sprzedaz
								, RRM.PrzesuniecieMM
								, RRM.ZmianaLokalizacji
								, RRM.ZmianaNrSerii
								, RRM.RozchodWewnetrzny
								, RRM.ZwrotDoDostawcy
								, RRM.Kompletacja))
				return true;
			else
				return false;
		}

		/// <summary>
		/// Same as IsEmissionType, plus the generic Korekta kind.
		/// </summary>
		public static bool IsEmissionOrCorrection(RRM type)
		{
			if (IsEmissionType(type))
				return true;
			else if (type == RRM.Korekta)
				return true;
			else
				return false;
		}

		public static bool IsSellType(RRM type)
		{
			if (IsInvoiceType(type)
				|| type == RRM.Oferta
				|| type == RRM.ZamowienieOdOdbiorcy)
				return true;
			else
				return false;
		}

		/// <summary>
		/// Defined by exclusion: any type outside the invoice, order, payment, rental, reservation
		/// and custom families counts as a warehouse transfer. That includes Korekta, Remanent and
		/// the weight ticket (KwitWagowy), which is why the menu builders exclude weight types
		/// separately.
		/// </summary>
		public static bool IsWarehouseTransferType(RRM type)
		{
			if (IsInvoiceType(type)
				|| IsOrderType(type)
				|| IsPaymentType(type)
				|| IsRentalType(type)
				|| IsReservationType(type)
				|| IsCustom(type))
				return false;
			else
				return true;
		}

		/// <summary>
		/// Unlike the DocumentType overloads of IsInvoiceType and IsRentalType, this one passes the
		/// record's Type rather than its Id.
		/// </summary>
		public static bool IsWarehouseTransferType(DocumentType type)
		{
			return IsWarehouseTransferType(type.Type);
		}

		public static bool IsWarehouseTransferType(int typeID)
		{
			return IsWarehouseTransferType((RRM)typeID);
		}

		/// <summary>
		/// Linear scan with == on RRM. Passing no types returns false.
		/// </summary>
		public static bool In(RRM srcDocType, params RRM[] docTypes)
		{
			foreach (RRM t in docTypes)
				if (srcDocType == t)
					return true;

			return false;
		}

		internal static bool IsAdvance(RRM docType)
		{
			if (docType == RRM.FakturaZaliczkowaKoncowa || docType == RRM.FakturaZaliczkowa)
				return true;

			return false;
		}

		internal static bool IsAdvance(DocumentType type)
		{
			return IsAdvance(type.Type);
		}

		/// <summary>
		/// Throws ArgumentException unless pmtType is a payment kind. For a sales-record invoice,
		/// incoming money (KasaPrzyjmie/BankPrzyjmie) pays it; for any other document, outgoing
		/// money does. Example: a sales invoice with KasaWyda gives false, so that payment counts
		/// as returning money.
		/// </summary>
		internal static bool IsPayingDocType(RRM pmtType, RRM invType)
		{
			if (!IsPaymentType(pmtType))
				throw new ArgumentException("Not a payment type: " + pmtType);

			if (invType.IsSalesRecord())
			{
				if (pmtType == RRM.KasaPrzyjmie || pmtType == RRM.BankPrzyjmie)
					return true;
				else
					return false;
			}
			else
			{
				if (pmtType == RRM.KasaPrzyjmie || pmtType == RRM.BankPrzyjmie)
					return false;
				else
					return true;
			}
		}

		/// <summary>
		/// Exact negation, so it throws for non-payment types just as IsPayingDocType does.
		/// </summary>
		internal static bool IsReturningDocType(RRM pmtType, RRM invType)
		{
			return !IsPayingDocType(pmtType, invType);
		}

		public static bool IsAccountDocumentCorrection(RRM invType)
		{
			return In(invType, RRM.KorektaFaktury, RRM.KorektaFakturyZakupowej, RRM.KorektaParagonu);
		}

		public delegate void MenuItemClickedDelegate(object sender, EventArgs e);

		// tworzy menu typów dokumentów dla podanego kontrahenta
		public static void FillCreateDocumentDropDownMenuForAccount(ToolStripDropDownButton button, 
			MenuItemClickedDelegate menuClicked, Contractor account)
		{
			// Clearing first lets the menu be rebuilt on each call without duplicating entries.
			button.DropDownItems.Clear();

			foreach (DocumentType t in DocumentTypeManager.Instance.Types)
			{
                // Keeps a type only if its module is active, it is none of the payment, rental,
                // reservation or weight kinds, and it is none of the special kinds listed (opening
                // balance, corrections, advances, assembly, revaluation, stock-take). Because &&
                // short-circuits, the permission lookup at the end runs only for types that passed
                // every other test.
                if (!IsPaymentType(t.Type) &&
                    (!IsInvoiceType(t.Type) || ModuleManager.IsInvoicesActive()) &&
                    (!IsOrderType(t.Type) || ModuleManager.IsOrdersActive()) &&
                    (!IsWarehouseTransferType(t.Type) || ModuleManager.IsWarehouseActive()) &&
                    !IsRentalType(t.Type) &&
                    !IsReservationType(t.Type) &&
                    !IsWeightType(t.Type) &&
                    t.Type != RRM.BilansOtwarcia &&
                    t.Type != RRM.KorektaFaktury &&
                    t.Type != RRM.KorektaParagonu &&
                    t.Type != RRM.FakturaZaliczkowaKoncowa &&
                    t.Type != RRM.FakturaZaliczkowa &&
                    t.Type != RRM.Kompletacja &&
                    t.Type != RRM.Korekta &&
                    t.Type != RRM.Przecena &&
                    t.Type != RRM.Remanent &&
                    t.Type != RRM.ArkuszSpisowy &&
                    PermissionsDAO.Instance.IsOperationAllowed(OperationNames.GetAddDocumentOperationName(t.Type)))
                {

                    // Filters by the contractor's roles. Every invoice-family type, offers and
                    // customer orders need Receiver. Supplier orders, deliveries and returns to
                    // supplier need Supplier. Internal receipts and issues need Worker.
                    // PrzesuniecieMM is dropped only when the contractor is neither Worker nor
                    // Receiver.
                    if (IsInvoiceType(t.Type) && !account.Receiver)
                        continue;
                    else if ((t.Type == RRM.ZamowienieOdOdbiorcy || t.Type == RRM.Oferta) && !account.Receiver)
                        continue;
                    else if (t.Type == RRM.ZamowienieDoDostawcy && !account.Supplier)
                        continue;
                    else if ((t.Type == RRM.PrzychodWewnetrzny || t.Type == RRM.RozchodWewnetrzny) && !account.Worker)
                        continue;
                    else if ((t.Type == RRM.Sprzedaz || t.Type == RRM.ZwrotOdOdbiorcy) && !account.Receiver)
                        continue;
                    else if ((t.Type == RRM.Dostawa || t.Type == RRM.ZwrotDoDostawcy) && !account.Supplier)
                        continue;
                    else if (t.Type == RRM.PrzesuniecieMM && !account.Worker && !account.Receiver)
                        continue;

                    // The DocumentType is kept in Tag so the shared click handler can tell which
                    // entry was chosen.
                    ToolStripMenuItem item = new ToolStripMenuItem();
					item.Text = T.R(t.Name);
					item.Tag = t;
					item.Click += new EventHandler(menuClicked);
					button.DropDownItems.Add(item);
                }
			}
		}

		/// <summary>
		/// Builds the candidate list from the registered types, dropping opening balance,
		/// corrections, advances, assembly, reservations and weight tickets. It drops
		/// ZmianaLokalizacji when warehouse locations are off. The params overload then applies the
		/// module and permission filter.
		/// </summary>
		public static void FillCreateDocumentDropDownMenuForItems(ToolStripDropDownButton button, MenuItemClickedDelegate menuClicked)
		{
			List<RRM> list = new List<RRM>();

			foreach (DocumentType type in DocumentTypeManager.Instance.Types)
			{
				if (type.Type == RRM.BilansOtwarcia ||
					type.Type == RRM.KorektaFaktury ||
					type.Type == RRM.KorektaParagonu ||
					type.Type == RRM.FakturaZaliczkowaKoncowa ||
					type.Type == RRM.FakturaZaliczkowa ||
					type.Type == RRM.Kompletacja ||
					type.Type == RRM.KorektaFakturyZakupowej)
					continue;

				if (type.Type == RRM.ZmianaLokalizacji && !Ustawienia.WarehouseLocations)
					continue;

				if (IsReservationType(type.Type) || IsWeightType(type.Type))
					continue;

				list.Add(type.Type);
			}

			FillCreateDocumentDropDownMenuForItems(button, menuClicked, list.ToArray());
		}

		public static void FillCreateDocumentDropDownMenuForItems(ToolStripDropDownButton button, 
			MenuItemClickedDelegate menuClicked, params RRM[] docTypes)
		{
			// Text and Tag both come from DocumentTypeManager.Instance[t], so each RRM passed in
			// must be registered there.
			button.DropDownItems.Clear();
			foreach (RRM t in docTypes)
            {
                if (!IsPaymentType(t) &&
                    (!IsInvoiceType(t) || ModuleManager.IsInvoicesActive()) &&
                    (!IsOrderType(t) || ModuleManager.IsOrdersActive()) &&
                    (!IsWarehouseTransferType(t) || ModuleManager.IsWarehouseActive()) &&
                    !IsRentalType(t) &&
                    !IsReservationType(t) &&
                    !IsWeightType(t) &&
                    PermissionsDAO.Instance.IsOperationAllowed(OperationNames.GetAddDocumentOperationName(t)))
                {
                    ToolStripMenuItem menuItem = new ToolStripMenuItem();
                    menuItem.Text = T.R(DocumentTypeManager.Instance[t].Name);
                    menuItem.Tag = DocumentTypeManager.Instance[t];
                    menuItem.Click += new EventHandler(menuClicked);
                    button.DropDownItems.Add(menuItem);
                }
            }
        }

        /// <summary>
        /// Offers only warehouse-transfer types, and only while the warehouse module is active.
        /// Opening balance, assembly, Korekta and Remanent are left out.
        /// </summary>
        public static void FillCreateDocumentDropDownMenuForSerialNumbers(ToolStripDropDownButton button, MenuItemClickedDelegate menuClicked)
		{
			button.DropDownItems.Clear();
			
			foreach (DocumentType t in DocumentTypeManager.Instance.Types)
            {
                if (IsWarehouseTransferType(t.Type) &&
                    ModuleManager.IsWarehouseActive() &&
                    t.Type != RRM.BilansOtwarcia &&
                    t.Type != RRM.Kompletacja &&
                    t.Type != RRM.Korekta &&
                    t.Type != RRM.Remanent &&
                    PermissionsDAO.Instance.IsOperationAllowed(OperationNames.GetAddDocumentOperationName(t.Type)))
                {
                    ToolStripMenuItem item = new ToolStripMenuItem();
                    item.Text = T.R(t.Name);
                    item.Tag = t;
                    item.Click += new EventHandler(menuClicked);
                    button.DropDownItems.Add(item);
                }
            }
        }

		/*tworzy dokument typu docType. Pobiera od użytkownika ilości lub kwoty (zależnie od docType.AmountType).
		 * Towary, o których identyfikatorach występują w liście ids są dodawane do dokumentu na podstawie
		 * informacji o ilościach, pobranej od usera.
		 */
		internal static int CreateDocumentForItems(RRM docType, List<int> ids)
		{
			return CreateDocumentForItems(docType, ids, null);
		}

		/// <summary>
		/// Delegates with no quantity list, so the amount dialog is shown.
		/// </summary>
		internal static int CreateDocumentForItems(RRM docType, List<int> ids, DataTable selectedData)
		{
			return CreateDocumentForItems(docType, ids, selectedData, null);
		}

		/// <summary>
		/// Creates document for items.
		/// </summary>
		/// <param name="qtyList">
		/// Parameter specifies , lists, that contains a singular quantity value or amount value for the item on the same index as on the items' id list. 
		/// It will be used instead of external instances of <see cref="magazyn.Forms.Documents.frmDocumentAmountSelect"/> and its' <see cref="amount"/> and <see cref="column"/> values in case this param is not null.
		/// </param>		
		internal static int CreateDocumentForItems(RRM docType, List<int> ids, DataTable selectedData, List<decimal> qtyList)
		{
			// The destination stays -1 unless this is an internal transfer. That -1 is what
			// AddDocumentElement receives for every other type.
			int srcWarehouseID, dstWarehouseID = -1;
			srcWarehouseID = Magazyny.AktualnyMagazyn.Id;

			/*jeśli przesuwamy wewnętrznie, to użytkownik musi podać dwa magazyny: źródłowy i docelowy*/
			if (docType == RRM.PrzesuniecieMM)
			{
				/*dialog z wyborem magazynów*/
				magazyn.Forms.Warehouses.frmWarehouseSelect warehouseSelect =
					new magazyn.Forms.Warehouses.frmWarehouseSelect(true);
				// Cancelling, or returning without a positive destination, aborts before anything
				// is written and yields -1.
				if (warehouseSelect.ShowDialog() != DialogResult.OK || warehouseSelect.DstWarehouseID <= 0)
					return -1;

				dstWarehouseID = warehouseSelect.DstWarehouseID;
				srcWarehouseID = warehouseSelect.SrcWarehouseID;
			}

			// Stays null when qtyList is supplied. The quantity logic then never reads dialog
			// settings.
			magazyn.Forms.Documents.frmDocumentAmountSelect frm = null;

			/*pobranie ilości lub kwot od usera*/
			if (qtyList == null)
			{
				frm = new magazyn.Forms.Documents.frmDocumentAmountSelect(docType, selectedData);
				if (frm.ShowDialog() != DialogResult.OK)
					return -1;
			}

			// CreateDocument may show the invoice-algorithm dialog and return -1 if the user
			// cancels it.
			IDocumentDAO dao = DocumentDAOFactory.CreateDAO(docType);
			// The document is created in the source warehouse, which is the current warehouse
			// unless the user picked a different one in the transfer dialog.
			int newDocID = CreateDocument(dao, docType, srcWarehouseID, Ustawienia.IdUzytkownika);

			if (newDocID == -1)
				return -1;

			/*ustalanie numeru dokumentu*/
			string documentNumber = DocumentNumberManager.Instance.GenerateNumberMCA(docType);

			/*ustawienie wygenerowaneo numeru dokumentu*/
			dao.SetDocumentNumber(newDocID, documentNumber);

			//create context
			ImportContext ctx = new ImportContext();

			/*dla każdego identyfikatora towaru dodanie elementu do dokumentu*/
			ImportManager import_manager = ImportManager.Instance;
			// j indexes ids and qtyList in parallel.
			for (int j = 0; j < ids.Count; j++)
			{
				// The article is loaded by the id as given. Its name is used in warnings and
				// ErrorLog even after itemID is remapped.
				Article article = ArticlesDAO.Instance.GetArticle(ids[j]);

				int itemID = ids[j];
				// Item ids are tied to a warehouse, so an item from another warehouse is replaced
				// by its counterpart in the source warehouse. A result of 0 means there is none;
				// the item is then skipped with a warning and gets no document line.
				if (article.WarehouseID != srcWarehouseID)
				{
					//this item is from other warehouse...
					itemID = ArticlesDAO.Instance.GetItemIdInWarehouse(itemID, srcWarehouseID);
					if (itemID == 0)
					{
						MsgBox.ShowWarning("Brak towaru @1 w magazynie @2.", new object[] { article.Name,
							SelvaRioDAO.Instance.GetWarehouseName(srcWarehouseID) });
						continue;
					}
				}

				// VAT rate and stock below are read for the remapped id, not the original one.
				int itemVatRateID = VatHelper.Instance.GetItemDefaultVatRateID(itemID);

				/*
				 * czytaj stan towaru
				 */
				decimal amountOnStock = ArticlesDAO.Instance.OnStock(itemID, DateTime.Now);

				/*przygotowanie zmiennej do przechowania danej ilości docelowej*/
				decimal amount = 0;

				// towary bez wymaganych numerów SN
				if (!SerialNumbersDAO.Instance.RequireSerials(itemID))
				{
					// Items that require serial numbers skip this block and are added with amount
					// 0. When qtyList is shorter than ids, the extra items also end up at 0,
					// because frm is null in that mode. Example: with 3 ids and 2 quantities, the
					// third item gets 0.
					if (qtyList != null && qtyList.Count > j)
					{
						amount = qtyList[j];
					}
					else if (frm != null)
					{
						//jeśli typ frm jest AmountTypeStockAmount, to ilość docelowa jest stanem towaru
						if (frm.IsStockAmount)
							amount = amountOnStock;
						//jeśli typ frm jest AmountTypeColumnAmount, to ilość doc. jest określona w kolumnie
						else if (frm.IsColumnAmount)
						{
							// Matches rows on the original ids[j] in the IDTowaru column, not on
							// the remapped itemID. An unparseable cell gives 0, and so does a
							// missing row.
							foreach (DataRow row in selectedData.Rows)
							{
								if (ids[j] == (int)row["IDTowaru"])
								{
									if (decimal.TryParse(row[frm.Column.ColumnName].ToString(), out amount))
										break;
									else
									{
										amount = 0;
										break;
									}
								}
							}
						}
						else//w przeciwnym razie ilość jest stałą wartością podaną w formularzu
						{
							// Same fixed amount for every item.
							amount = frm.Amount;
						}
					}
				}

				/*ustalenie ilości emisji towaru*/
				if (IsEmissionType(docType) && amount > amountOnStock)
					amount = amountOnStock;

				//ustalenie ceny domyślnej towaru
				decimal defaultPrice = ArticlesHelper.Instance.GetDefaultPriceForDocument(itemID, amount, DateTime.Now, docType);

				// Before this, emission types have their amount capped at stock: with 10 on stock
				// and 15 requested, 10 is added. A failure here skips only this item. It is traced
				// and recorded in ErrorLog, and the loop goes on with the document kept.
				try
				{
					import_manager.AddDocumentElement(dao, docType, newDocID,
						itemID, amount, defaultPrice, decimal.Zero, itemVatRateID, "", -1, db.ERROR_DATE,
						dstWarehouseID, null, ctx);
				}
				catch(Exception e)
				{
					Trace.TraceError("Nie udało się utworzyć elementu dokumentu. Dodaję do ErrorLog: "
						+ e);
					//dodanie obserwacji do logu błędów
					ErrorLog.Add(Str.FormatMessage(T.R("Nie udało się dodać towaru @1 do dokumentu: @2."), 
						new object[] { article.Name, e.Message}));
				}

			}

			// Returns the new id even when every item was skipped or failed.
			return newDocID;
		}

		/// <summary>
		/// Rejects non-transfer types with ArgumentException before any dialog or database write.
		/// </summary>
		internal static int CreateDocumentForSerialNumbers(RRM docType, List<ComboItem> serials)
		{
			if (!IsWarehouseTransferType(docType))
				throw new ArgumentException("docType must be a warehouse transfer type!");

			//inicjalizacja magazynów
			int dstWarehouseID = -1;
			int srcWarehouseID = Magazyny.AktualnyMagazyn.Id;

			//jeśli przesuwamy wewnętrznie, to użytkownik musi podać dwa magazyny: źródłowy i docelowy
			if (docType == RRM.PrzesuniecieMM)
			{
				//dialog z wyborem magazynów
				magazyn.Forms.Warehouses.frmWarehouseSelect warehouseSelect =
					new magazyn.Forms.Warehouses.frmWarehouseSelect(true);
				if (warehouseSelect.ShowDialog() != DialogResult.OK || warehouseSelect.DstWarehouseID <= 0)
					return -1;

				dstWarehouseID = warehouseSelect.DstWarehouseID;
				srcWarehouseID = warehouseSelect.SrcWarehouseID;
			}

			//utworzenie dokumentu
			IDocumentDAO dao = DocumentDAOFactory.CreateDAO(docType);
			int newDocID = CreateDocument(dao, docType, srcWarehouseID, Ustawienia.IdUzytkownika);
			if (newDocID == -1)
				return -1;

			//ustalanie numeru dokumentu
			string documentNumber = DocumentNumberManager.Instance.GenerateNumberMCA(docType);

			//ustawienie wygenerowanego numeru dokumentu
			dao.SetDocumentNumber(newDocID, documentNumber);

			//pobranie daty dokumentu
			DateTime documentDate = dao.GetDocumentDate(newDocID);

			//utworzenie mapy identyfikator towaru - import data row, ktory bedzie zawieral liste wszystkich
			//wybranych serii wraz z ceną (ta sama dla wszystkich serii nalezacych do elementu)
			Dictionary<int, ImportDataRow> mapArticleDataRow = new Dictionary<int, ImportDataRow>();

			//import context
			ImportContext ctx = new ImportContext();

			//dla kazdego sprawdzonego id serii:
			foreach (ComboItem item in serials)
			{
				// Each ComboItem carries the item id in Value and the serial number text in Text.
				int itemID = item.Value;
				string serialNumberStr = item.Text;

				//jeśli towar jest z innego magazynu niż źródłowy, to znajdź odpowiadający mu towar
				//w magazynie źródłowym
				if (ArticlesDAO.Instance.GetArticleWarehouseID(itemID) != srcWarehouseID)
				{
					// Same source-warehouse remapping as in CreateDocumentForItems; 0 means the
					// item is skipped with a warning.
					itemID = ArticlesDAO.Instance.GetItemIdInWarehouse(itemID, srcWarehouseID);
					if (itemID == 0)
					{
						MsgBox.ShowWarning("Brak towaru @1 w magazynie @2.",
							new object[] { ArticlesDAO.Instance.GetArticleName(item.Value),
								SelvaRioDAO.Instance.GetWarehouseName(srcWarehouseID) });
						continue;
					}
				}

				//jeśli towar nie obsługuje numerów seryjnych, to ostrzeżenie i pomijamy
				if (!SerialNumbersDAO.Instance.AllowSerials(itemID))
				{
					// Items without serial support are skipped with a warning and the remaining
					// serials are still processed.
					MsgBox.ShowWarning("Towar @1 nie obsługuje numerów seryjnych.",
						new object[] { ArticlesDAO.Instance.GetArticleName(itemID) });
					continue;
				}

				//jeśli towar jest już w mapie, to dodaj serię do jego listy, jeśli nie, to utwórz nowy element i
				//umieść go w mapie
				if (mapArticleDataRow.ContainsKey(itemID))
				{
					// Serials are grouped per item, so each item becomes one document line. The
					// price is fixed when its first serial is seen, at quantity 1 on the document
					// date.
					mapArticleDataRow[itemID].AddSerial(serialNumberStr);
				}
				else
				{
					/*ustalenie ceny domyślnej towaru*/
					decimal defaultPrice = ArticlesHelper.Instance.GetDefaultPriceForDocument(itemID,
						1M, documentDate, docType);

					// The row starts with the first serial. Later serials of the same item are
					// appended to it.
					ImportDataRow idr = new ImportDataRow(itemID, serialNumberStr, defaultPrice, "", -1);
					mapArticleDataRow[itemID] = idr;
				}

				if (DedicatedColumnsDAO.Instance.ExistForTable("SerialNumbersDC"))
				{
					// Dedicated-column values are attached per serial, and only when that column
					// table exists.
					mapArticleDataRow[itemID].MapSerialToDcMap[serialNumberStr] = SerialNumbersDAO.Instance.GetMapDcToValueForSerialNumber(serialNumberStr, itemID);
				}
			}

			// Positive types require the serials to be absent from stock and emission types
			// require them present. Any other transfer type (for example Korekta) checks neither.
			SerialNumberStockRelation relation = SerialNumberStockRelation.None;

			if (IsPositiveType(docType))
				relation = SerialNumberStockRelation.NotPresent;
			else if (IsEmissionType(docType))
				relation = SerialNumberStockRelation.Present;

			// Any exception from verification or import deletes the whole new document and is
			// rethrown. The caller then gets an exception rather than -1.
			try
			{
				//dla kazdego ImportDataRow w mapie:
				foreach (ImportDataRow curDataRow in mapArticleDataRow.Values)
				{
					//weryfikacja obecności numerów seryjnych na magazynie
					SerialNumbersDAO.Instance.VerifySerialNumbersPresence(-1, curDataRow.ArticleID, curDataRow.Serials, relation, srcWarehouseID, documentDate);

					//umieszczenie w tym dokumencie towaru wskazanego w atrybutach bieżącego ImportDataRow'a
					string errorLog = "";
					// errorLog is fresh for each row, so each warning names only that item's
					// rejected serials.
					ImportManager.Instance.ImportRowWithSerials(newDocID, docType, documentDate, dstWarehouseID, curDataRow, ref errorLog, ctx);
					// Serials the uniqueness check left out of the line are named to the user.
					if (!string.IsNullOrEmpty(errorLog))
						MsgBox.ShowWarning("Ze względu na kontrolę unikalności numery seryjne {@1} nie zostały dodane do dokumentu.", errorLog);
				}
			}
			catch
			{
				//jeśli podczas importowania pojawił się jakikolwiek problem
				//usunąć aktualnie tworzony dokument i przekazać wyjątek dalej
				dao.DeleteDocument(newDocID);
				throw;
			}

			return newDocID;
		}

		internal static bool DocTypeSupportSN(RRM type)
		{
			// Serial numbers are allowed on warehouse transfers and rentals.
			return IsWarehouseTransferType(type) || IsRentalType(type);
		}

		public static int CreateDocumentForAccount(RRM docType, int accountID)
		{
			IDocumentDAO dao = DocumentDAOFactory.CreateDAO(docType);
			// Always uses the current warehouse. The account is set after the number, on a
			// document that already exists.
			int newDocID = CreateDocument(dao, docType, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
			if (newDocID == -1)
				return -1;

			string docNumber = DocumentNumberManager.Instance.GenerateNumberMCA(docType);
			dao.SetDocumentNumber(newDocID, docNumber);
			dao.SetDocumentAccount(newDocID, accountID);

			return newDocID;
		}

		private static int CreateDocument(IDocumentDAO dao, RRM docType, int warehouseID, int userID)
		{
			// Asks for the invoice algorithm only when the setting for the sales or purchase side
			// is Question and the type is neither an advance nor a receipt. The cast to InvoiceDAO
			// assumes the factory returns one for every such invoice type.
			if (IsInvoiceType(docType) && 
                Ustawienia.GetInvoiceAlgorithm(docType.IsSalesRecord()) == InvoiceAlgorithms.Question &&
				!IsAdvance(docType) && //nie chcemy pytać przy zaliczkach
				!IsReceiptType(docType))
			{
				Forms.Utils.frmSelectFVAlgorithm frmSelAlg = new magazyn.Forms.Utils.frmSelectFVAlgorithm();
				if (frmSelAlg.ShowDialog() != DialogResult.OK)
					return -1;

				return ((InvoiceDAO)dao).CreateDocument(docType,
					warehouseID, userID,
					frmSelAlg.Algorithm);
			}
			else
				return dao.CreateDocument(docType,
					warehouseID, userID);
		}

		public static int[] GetAllTypes()
		{
			// Ids of all registered types, in manager order.
			List<int> list = new List<int>();

			foreach (DocumentType type in DocumentTypeManager.Instance.Types)
				list.Add(type.Id);

			return list.ToArray();
		}

		public static int[] GetWarehouseTransferTypesWithKM()
		{
			List<int> list = new List<int>();

			// Kompletacja's id is appended after the transfer ids whether or not it is registered.
			list.AddRange(GetWarehouseTransferTypes());
			list.Add((int)RRM.Kompletacja);

			return list.ToArray();
		}

		public static int[] GetWarehouseTransferTypes()
		{
			List<int> list = new List<int>();

			foreach (DocumentType type in DocumentTypeManager.Instance.Types)
			{
				// A user-defined type counts when its parent type is a warehouse transfer. The
				// list holds DocumentType ids.
				if (IsWarehouseTransferType(type.Type))
					list.Add(type.Id);
				else if (type.IsUserType() &&
					IsWarehouseTransferType((RRM)type.ParentDocumentTypeID))
					list.Add(type.Id);
			}

			return list.ToArray();
		}

		public static int[] GetInvoiceTypes()
		{
			return GetInvoiceTypes(true, true);
		}

		public static int[] GetInvoiceTypes(bool salesRecord, bool purchaseRecord)
		{
			List<int> list = new List<int>();

			foreach (DocumentType type in DocumentTypeManager.Instance.Types)
			{
				// Both flags false removes every sales and purchase record. Example: (true, false)
				// keeps sales invoices and drops purchase invoices.
				if (!salesRecord && type.Type.IsSalesRecord())//jeśli nie sales record, ale typ jest sales
					continue;//to przeskocz

				if (!purchaseRecord && type.Type.IsPurchaseRecord())//jeśli nie purch, a typ jest purch to olej
					continue;

				if (IsInvoiceType(type.Type))
					list.Add(type.Id);
				else if (type.IsUserType() &&
					IsInvoiceType((RRM)type.ParentDocumentTypeID))
					list.Add(type.Id);
			}

			return list.ToArray();
		}

		public static int[] GetOrderTypes()
		{
			List<int> list = new List<int>();

			foreach (DocumentType type in DocumentTypeManager.Instance.Types)
			{
				if (IsOrderType(type.Type))
					list.Add(type.Id);
				else if (type.IsUserType() &&
					IsOrderType((RRM)type.ParentDocumentTypeID))
					list.Add(type.Id);
			}

			return list.ToArray();
		}

		public static int[] GetRentalTypes()
		{
			List<int> list = new List<int>();

			foreach (DocumentType type in DocumentTypeManager.Instance.Types)
			{
				if (IsRentalType(type.Type))
					list.Add(type.Id);
				else if (type.IsUserType() &&
					IsRentalType((RRM)type.ParentDocumentTypeID))
					list.Add(type.Id);
			}

			return list.ToArray();
		}

		public static int[] GetOrderOrInvoiceType()
		{
			// Plain concatenation: invoice ids first, then order ids, with no deduplication.
			int[] invTypes = GetInvoiceTypes();
			int[] ordTypes = GetOrderTypes();
			List<int> list = new List<int>();
			list.AddRange(invTypes);
			list.AddRange(ordTypes);

			return list.ToArray();
		}

		public static int[] GetReservationTypes()
		{
			List<int> list = new List<int>();

			foreach (DocumentType type in DocumentTypeManager.Instance.Types)
			{
				if (IsReservationType(type.Type))
					list.Add(type.Id);
				else if (type.IsUserType() &&
					IsReservationType((RRM)type.ParentDocumentTypeID))
					list.Add(type.Id);
			}

			return list.ToArray();
		}

		public static int[] GetTypes(bool rm, bool inv, bool ord)
		{
			List<int> result = new List<int>();

			// Order of the result is transfers (with Kompletacja), then orders, then invoices.
			if (rm) result.AddRange(GetWarehouseTransferTypesWithKM());
			if (ord) result.AddRange(GetOrderTypes());
			if (inv) result.AddRange(GetInvoiceTypes());

			return result.ToArray();
		}

		public static RRM GetDocumentTypeFromUniqueID(long uniqueID)
		{
			// A unique id packs the type and document id as type * TypeMultiplier + id. Floor
			// division recovers the type even for negative values. Example: with multiplier M,
			// -(2M + 5) gives type -3, because the quotient is rounded down, not toward zero.
			return (RRM)(int)Math.Floor(uniqueID / (double)DocumentID.TypeMultiplier);
		}

		public static int GetDocumentIDFromUniqueID(long uniqueID)
		{
			// Positive ids: the remainder is the document id.
			if (uniqueID > 0)
				return (int)(uniqueID % DocumentID.TypeMultiplier);

			// Negative ids: with M as the multiplier, -(2M + 5) gives |-3M| - (2M + 5) = M - 5.
			// That equals uniqueID - type*M, the same split as in the positive case. Zero yields
			// 0.
			return (int)(Math.Abs((int)GetDocumentTypeFromUniqueID(uniqueID) * DocumentID.TypeMultiplier)
				- Math.Abs(uniqueID));
		}

		public static string NormalizeDocumentName(string name)
		{
			// Null and empty strings are returned unchanged. Otherwise every dot is removed.
			if (string.IsNullOrEmpty(name))
				return name;

			return name.Replace(".", "");
		}

		public static string PrepareAvailableDocumentsParameter()
		{
			List<int> docTypeAllowedRequests = new List<int>();
			// Collects the RRM values (not the DocumentType ids) that the current user's role may
			// access.
			foreach (DocumentType type in DocumentTypeManager.Instance.Types)
			{
				if (PermissionsDAO.Instance.IsDocumentTypeAllowedForRole(type.Type, 
					Ustawienia.CurrentUser.RoleID))
					docTypeAllowedRequests.Add((int)type.Type);
			}

			// Falls back to "0" so the result is never an empty string.
			if (docTypeAllowedRequests.Count == 0)
				return "0";

			return ListHelper.ToString(docTypeAllowedRequests, ", ");
		}


		/// <summary>
		/// Shared across all callers and never cleared in this class. Whoever reads it has to clear
		/// it.
		/// </summary>
		public static List<string> ErrorLog = new List<string>();


		internal static bool IsReceiptType(RRM DocType)
		{
			// Receipts and receipt corrections. CreateDocument uses this to skip the
			// invoice-algorithm question.
			return DocType == RRM.Paragon
				|| DocType == RRM.KorektaParagonu;
		}

		internal static bool IsWarehouseTransferRealizingOrder(RRM type)
		{
			// Transfer kinds that can fulfil an order: delivery, sale and internal transfer.
			return DocHlpr.In(type, RRM.Dostawa, RRM.Sprzedaz, RRM.PrzesuniecieMM);
		}

		internal static bool IsCustom(DocumentType type)
		{
			return IsCustom(type.Type);
		}

		internal static bool IsCustom(RRM type)
		{
			// Custom when either the type's own id or its base type id equals the custom-table
			// constant.
			return (type.TypeID == RRM.CUSTOM_DOC_TABLE_TYPE_ID || type.BaseTypeID == RRM.CUSTOM_DOC_TABLE_TYPE_ID);
		}

		internal static bool IsCustomDocTypeCreated()
		{
			// True as soon as any entry of the type map is custom. An empty map gives false.
			return DocumentTypeManager.Instance.DocumentTypeMap.Any(i => IsCustom(i.Value));
		}
	}
}
