/*
 * Imports Excel rows as elements of a rental or rental-return document, either as quantity rows or
 * as one serial number per row, depending on the flag passed to the constructor. PreImport,
 * ImportRow and PostImport override hooks of the base import form, and ExtractRentalImportData
 * turns a row into an element for both modes. In quantity mode each valid row is checked against
 * stock or rented amounts and saved at once. In serial mode rows are only collected into
 * m_importSerialsMap during ImportRow, and the grouped elements are saved in PostImport with their
 * serial lists.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;

using magazyn.Commons.Utils;
using magazyn.Logika.Model.Elements;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Helpers;

namespace magazyn.Forms.Documents.RentalDocuments
{
	class frmRentalImport : Forms.Import.frmImportBase
	{
		private RRM m_docType;
		private DateTime m_docDate;
		private RentalDocDAO m_dao = new RentalDocDAO();
		/// <summary>
		/// All three IDs start at -1; m_accountID is looked up once from the document in the
		/// constructor and later limits return checks to that account.
		/// </summary>
		private int m_defaultVatRateID = -1, m_docID = -1, m_accountID = -1;
		private readonly bool m_serialsImport;

		/// <summary>
		/// Each key is one document element being built in serial mode; its Amount equals the
		/// number of serials in its list, because each new key starts at 1 and each added serial
		/// increments it.
		/// </summary>
		private Dictionary<RentalDocumentElement, List<string>> m_importSerialsMap = new Dictionary<RentalDocumentElement, List<string>>();

		/// <summary>
		/// The serialsImport flag chooses both the import template passed to the base form and
		/// which ImportRow path runs.
		/// </summary>
		public frmRentalImport(int docID, RRM docType, DateTime docDate, bool serialsImport)
			: base(serialsImport ? SzablonyImportu.RentalSerialNumbers(docType) : SzablonyImportu.Wypozyczenia(docType))
		{
			m_docID = docID;
			m_docType = docType;
			m_docDate = docDate;
			m_defaultVatRateID = VatHelper.Instance.GetDefaultVatRateID();
			m_accountID = m_dao.GetAccountID(m_docID);
			m_serialsImport = serialsImport;


			BtnOpenText = T.R("1. Wczytaj listę Towarów z pliku Microsoft Excel");
			BtnImportText = m_serialsImport ? T.R("3. Import Numerów Seryjnych") : T.R("3. Import Towarów");
			
			LblMessageText = T.R("2. Dopasuj kolumny z Excela do pól programu SelvaRio. Dla " +
				"każdej kolumny, którą chcesz zaimportować wybierz z listy poniżej pole:");
			this.Text = T.R("Import elementów wypożyczenia");
		}

		/// <summary>
		/// Quantity-mode import, with no serial numbers.
		/// </summary>
		public frmRentalImport(int docID, RRM docType, DateTime docDate)
			: this(docID, docType, docDate, false)
		{
			
		}

		/// <summary>
		/// A row can only be matched to an article by name or barcode, so one of those columns must
		/// be mapped. Rentals also need the unit column, because ExtractRentalImportData rejects
		/// any rental row whose unit lookup returns -1.
		/// </summary>
		protected override bool PreImport(Dictionary<string, int> mapColumnToIndex)
		{
			if (!mapColumnToIndex.ContainsKey("Nazwa") && !mapColumnToIndex.ContainsKey("KodKreskowy"))
			{
				MsgBox.ShowWarning("Brak wybranych kolumn pozwalających na identyfikację towaru.");
				return false;
			}

			if (m_docType == RRM.Wypozyczenie && !mapColumnToIndex.ContainsKey("JednostkaRozliczeniowa"))
			{
				MsgBox.ShowWarning("Należy wybrać kolumnę z jednostką rozliczeniową wypożyczenia.");
				return false;
			}

			return base.PreImport(mapColumnToIndex);
		}

		/// <summary>
		/// Saves the serial groups gathered by ImportSerialNumberRow. For rentals the DAO maps
		/// serials to deliveries and is told to throw when a serial has no delivery. For returns,
		/// serials are counted per rental ID. For example, two serials from rental 10 and one from
		/// rental 12 give {10: 2, 12: 1}.
		/// </summary>
		protected override void PostImport(int rowsAdded)
		{
			if (m_serialsImport)
			{
				foreach (RentalDocumentElement element in m_importSerialsMap.Keys)
				{
					Dictionary<int, decimal> serialsMap = null;
					List<string> serialsList = m_importSerialsMap[element];
					if (m_docType == RRM.Wypozyczenie)
					{
						serialsMap = SerialNumbersDAO.Instance.GetDeliveriesMapForSerials(serialsList, element.ArticleID, 
							m_docDate, SerialNumbersDAO.NoDeliveryForSerialAction.Exception);
					}
					else
					{
						serialsMap = new Dictionary<int, decimal>();
						foreach (string sn in serialsList)
						{
							int deliveryID = SerialNumbersDAO.Instance.GetRentalIdForRentedSN(sn, element.ArticleID);
							if (serialsMap.ContainsKey(deliveryID)) serialsMap[deliveryID]++;
							else serialsMap[deliveryID] = 1;
						}
					}
					m_dao.SaveElement(element, serialsMap, serialsList);
				}
			}
			base.PostImport(rowsAdded);
		}

		protected override bool ImportRow(int rowIndex, Dictionary<string, object> mapMetaColumnToValue)
		{
			if(m_serialsImport)
			{
				return ImportSerialNumberRow(rowIndex, mapMetaColumnToValue);
			}
			return ImportRowInternal(rowIndex, mapMetaColumnToValue);
		}

		/// <summary>
		/// Validates one serial per row, then either starts a new group in m_importSerialsMap or
		/// adds the serial to a matching group. Nothing is saved here.
		/// </summary>
		private bool ImportSerialNumberRow(int rowIndex, Dictionary<string, object> mapMetaColumnToValue)
		{
			string sn = CellValueToString("NumerSeryjny", mapMetaColumnToValue);
			if(sn == null)
			{
				MsgBox.ShowWarning("Błąd w wierszu @1: brak numeru seryjnego.", rowIndex);
				return false;
			}

			RentalDocumentElement element = ExtractRentalImportData(rowIndex, mapMetaColumnToValue);
			if(element == null)
			{
				return false;
			}
			// Each row carries exactly one serial, so any imported quantity is overwritten;
			// merging into an existing group raises Amount instead.
			element.Amount = 1;

			if(!SerialNumbersDAO.Instance.AllowSerials(element.ArticleID))
			{
				MsgBox.ShowWarning("Błąd w wierszu @1: towar nie obsługuje numerów seryjnych.", rowIndex);
				return false;
			}
			if(m_docType == RRM.Wypozyczenie)
			{
				if(!SerialNumbersDAO.Instance.IsSerialNumberOnStock(sn, m_docDate, Magazyny.AktualnyMagazyn.Id))
				{
					MsgBox.ShowWarning("Wiersz @1: brak numeru seryjnego @2 na stanie.", rowIndex, sn);
					return false;
				}
				string futureDocNumber = "";
				if(SerialNumbersDAO.Instance.IsSerialNumberUsedInFutureDocuments(element.ArticleID, sn, m_docDate, out futureDocNumber))
				{
					MsgBox.ShowWarning("Wiersz @1: nie można wydać numeru seryjnego @2 gdyż jest on używany na przyszłych dokumentach: @3.", rowIndex, sn, futureDocNumber);
					return false;
				}
			}
			else if(m_docType == RRM.ZwrotWypozyczenia)
			{
				if(!SerialNumbersDAO.Instance.IsSerialRented(sn, element.ArticleID))
				{
					MsgBox.ShowWarning("Wiersz @1: numer seryjny @2 nie jest aktualnie wypożyczony.", rowIndex, sn);
					return false;
				}
			}


			// importowane numery seryjne musza byc unikalne i musza pasowac do wierszy dokumentu

			RentalDocumentElement existingElement = null;

			// The duplicate check is case-insensitive and spans every group of the same article,
			// not only the matching one. A group matches when the article, price, VAT rate, both
			// rent prices and unit are all equal. For returns, the unit, VAT and prices are not
			// set by ExtractRentalImportData.
			foreach(RentalDocumentElement el in m_importSerialsMap.Keys)
			{
				// dla wszystkich numerów seryjnych aktualnie zaimportowanych - sprawdzamy unikalnosc
				if(el.ArticleID == element.ArticleID && ListHelper.ContainsNoCase(m_importSerialsMap[el], sn))
				{
					MsgBox.ShowWarning("Wiersz @1: duplikat numeru seryjnego: @2", rowIndex, sn);
					return false;
				}

				// jezeli w mapie nie ma jeszcze wiersza dokumentu do ktorego trafia ten numer seryjny zmapuj go
				if(el.ArticleID == element.ArticleID &&
					el.Price == element.Price &&
					el.VatRateID == element.VatRateID &&
					el.RentPriceGross == element.RentPriceGross &&
					el.RentPriceNet == element.RentPriceNet &&
					el.RentUnit == element.RentUnit )
				{
					existingElement = el;
				}
			}

			// Example: rows with serials A1 and A2 for the same article and prices give one
			// element with Amount 2 and list [A1, A2]. A third row with a different unit price
			// starts its own element.
			if(existingElement == null)
			{
				m_importSerialsMap[element] = new List<string>();
				m_importSerialsMap[element].Add(sn);
			}
			else
			{
				existingElement.Amount++;
				m_importSerialsMap[existingElement].Add(sn);
			}

			return true;
		}


		/// <summary>
		/// Quantity-mode path. Articles that require serials are refused here, since they must go
		/// through serial import. A valid row is saved immediately, with no serial list.
		/// </summary>
		private bool ImportRowInternal(int rowIndex, Dictionary<string, object> mapMetaColumnToValue)
		{
			RentalDocumentElement element = ExtractRentalImportData(rowIndex, mapMetaColumnToValue);
			if (element == null) return false;

			if (SerialNumbersDAO.Instance.RequireSerials(element.ArticleID))
			{
				MsgBox.ShowWarning("Wiersz @1: wypożyczenie lub zwrot towaru @2 wymaga podania numerów seryjnych.", rowIndex, ArticlesDAO.Instance.GetArticleName(element.ArticleID));
				return false;
			}

			//sprawdzamy czy ilosc towaru wypozyczanego jest dostepna
			if (m_docType == RRM.Wypozyczenie && ArticlesDAO.Instance.OnStock(element.ArticleID, m_docDate) < element.Amount)
			{
				MsgBox.ShowWarning("Brak wystarczającej ilości towaru @1 w wierszu @2.", ArticlesDAO.Instance.GetArticleName(element.ArticleID), rowIndex);
				return false;
			}

			Dictionary<int, decimal> map = null;

			//sprawdzamy czy ilosc zwracana jest poprawna
			if (m_docType == RRM.ZwrotWypozyczenia)
			{
				// Compares the amount still rented by this document's account at the document date
				// with the amount being returned, before any per-rental allocation.
				if (m_dao.GetRentedAmount(element.ArticleID, m_docDate, m_accountID) < element.Amount)
				{
					MsgBox.ShowWarning("Ilość zwracana przekracza ilość pożyczoną dla towaru @1 w wierszu @2.", ArticlesDAO.Instance.GetArticleName(element.ArticleID), rowIndex);
					return false;
				}

				// wybieramy automatycznie wypozyczenia z ktorych zwracamy - nie rozmienione
				map = SelectRentalDocumentsForReturn(element.ArticleID, element.Amount);
				if (map == null)
				{
					return false;
				}
			}

			m_dao.SaveElement(element, map, null);

			return true;
		}

		/// <summary>
		/// Spreads a returned amount greedily over rental rows, in the order the query returns
		/// them. Example: returning 5 against rows of 3 and 4 gives {first: 3, second: 2}. Returns
		/// null after a warning if the rows cannot cover the amount.
		/// </summary>
		private Dictionary<int, decimal> SelectRentalDocumentsForReturn(int itemID, decimal amount)
		{
			Dictionary<int, decimal> map = new Dictionary<int, decimal>();
			// Sums only the rows that were fully used. When allocation falls short, amount +
			// remaining gives back the requested total. For example, returning 5 against rows of 2
			// and 1 leaves amount 2 and remaining 3, so the message shows 5 and 3.
			decimal remaining = 0;

			using (dbReader reader = new dbReader("RentalDocuments.RentalSelection2.sql",
				new SqlParameter("@Date", m_docDate),
				new SqlParameter("@ItemID", itemID),
				new SqlParameter("@AccountID", SqlUtils.Nullable(m_accountID)),
				new SqlParameter("@ElementID", -1)))
			{
				while (reader.Read())
				{
					decimal deliveriedRentAmount = reader.ColumnDec("Ilość");
					int deliveryElementID = reader.ColumnInt("ID");

					if (deliveriedRentAmount >= amount)
					{
						map[deliveryElementID] = amount;
						amount = 0;
						break;
					}
					else
					{
						map[deliveryElementID] = deliveriedRentAmount;
						amount -= deliveriedRentAmount;
						remaining += map[deliveryElementID];
					}
				}
			}

			if (amount > 0)
			{
				MsgBox.ShowWarning("Ilość zwracana dla towaru @1: @2 przekracza ilość pożyczoną: @3", ArticlesDAO.Instance.GetArticleName(itemID), amount + remaining, remaining);
				return null;
			}

			return map;
		}

		/// <summary>
		/// Builds an unsaved element from one row, or returns null after a warning or a declined
		/// prompt. Unit, price and VAT handling applies only to rentals. Quantity and the article
		/// lookup apply to both rentals and returns.
		/// </summary>
		private RentalDocumentElement ExtractRentalImportData(int rowIndex, Dictionary<string, object> mapMetaColumnToValue)
		{

			string importName = CellValueToString("Nazwa", mapMetaColumnToValue);
			string importCode = CellValueToString("KodKreskowy", mapMetaColumnToValue);
			string importUnit = CellValueToString("JednostkaRozliczeniowa", mapMetaColumnToValue);
			decimal importPriceGross = CellValueToDecimal("CenaBrutto", mapMetaColumnToValue, 0);
			decimal importPriceNet = CellValueToDecimal("CenaNetto", mapMetaColumnToValue, 0);
			decimal importPriceUnit = CellValueToDecimal("CenaJednostkowa", mapMetaColumnToValue, 0);
			decimal importAmount = CellValueToDecimal("Ilosc", mapMetaColumnToValue, 0);
			string importComment = CellValueToString("Uwagi", mapMetaColumnToValue);
			// Unlike the other decimals, this call passes no default. A value of -1 is treated
			// below as "no rate given" and falls back to the default VAT rate.
			decimal importVat = CellValueToDecimal("StawkaVAT", mapMetaColumnToValue);

			RentalDocumentElement element = new RentalDocumentElement();
			element.DocumentID = m_docID;

			if (Str.IsEmpty(importName) && Str.IsEmpty(importCode))
			{
				MsgBox.ShowWarning("Brak danych dotyczących towaru w wierszu @1. Pomijam wiersz.", rowIndex);
				return null;
			}

			//pobieramy id jednostki rozliczeniowej
			if (m_docType == RRM.Wypozyczenie)
			{
				element.RentUnit = RentalUnitsDAO.Instance.GetRentalUnitID(importUnit);
				// A row is rejected when its unit cell is empty or names a unit that cannot be
				// found.
				if (element.RentUnit == -1)
				{
					MsgBox.ShowWarning("Brak jednostki rozliczeniowej @1 w wierszu @2.", importUnit, rowIndex);
					return null;
				}

				//sprawdzamy czy ceny są poprawnymi liczbami
				if (importPriceGross < 0 || importPriceNet < 0 || importPriceUnit < 0)
				{
					MsgBox.ShowWarning("Błąd w wierszu @1: cena nie może być liczbą ujemną.", rowIndex);
					return null;
				}

				if (Ustawienia.UseVat && Ustawienia.UseVat)
				{
					//sprawdzamy czy na liscie VAT jest podana stawka - jesli nie tworzymy nowa
					if (importVat != -1)
					{
						// Looks for an existing rate with the same value. If none exists, a new
						// rate is added, using the value's text as its name.
						int importVatID = VatHelper.Instance.FindVatRateIDByValue(importVat);
						if (importVatID != -1)
						{
							element.VatRateID = importVatID;
						}
						else
						{
							element.VatRateID = VatHelper.Instance.AddVatRate(importVat.ToString(), importVat.ToString(), importVat, false);
						}
					}
					else  //nie zaznaczono kolumny lub brak danych - domyślna stawka Vat
					{
						element.VatRateID = VatHelper.Instance.GetDefaultVatRateID();
					}
				}
			}

			//sprawdzamy czy ilość jest poprawną liczbą
			if (importAmount < 0)
			{
				MsgBox.ShowWarning("Błąd w wierszu @1: ilość nie może być liczbą ujemną.", rowIndex);
				return null;
			}

			int mag = Magazyny.AktualnyMagazyn.Id;
			// Finds the article by name or barcode in the current warehouse; -1 means not found,
			// and the user is then offered the article edit form.
			int articleID = ArticlesDAO.Instance.FindItem(importName, importCode, mag);

			if (articleID == -1)
			{
				if (MsgBox.ShowQuestion("Towar @1 @2 nie istnieje. Czy chcesz go utworzyć?", importName, importCode) == DialogResult.Yes)
				{
					frmEdycjaTowaru frm = new frmEdycjaTowaru(importName, importCode);
					if (frm.ShowDialog(this) != DialogResult.OK)
					{
						return null;
					}
					articleID = frm.m_IDTowaru;
				}
				else
				{
					return null;
				}
			}

			// Covers the case where the edit form returned OK but did not set an article ID.
			if (articleID == -1)
			{
				return null;
			}

			element.ArticleID = articleID;
			element.Amount = importAmount;
			element.Comment = importComment;

			// Without VAT only the unit price is stored. With VAT, a missing net or gross price is
			// derived from the other using the chosen rate. For example, net 100 with gross 0
			// fills gross from net. If both prices are given, both are kept as they are.
			if (m_docType == RRM.Wypozyczenie)
			{
				if (!Ustawienia.UseVat)
				{
					//jesli nie uzywamy vat - przypisujemy wylacznie cenę netto jednostkową
					element.Price = importPriceUnit;
				}
				else
				{
					//jesli uzywamy Vat i mamy zdefiniowane obie ceny (netto i brutto) to wpisujemy je
					element.RentPriceNet = importPriceNet;
					element.RentPriceGross = importPriceGross;

					//jesli podano cenae netto ale nie podano brutto
					if (importPriceNet > 0 && importPriceGross == 0)
					{
						element.RentPriceGross = VatHelper.Instance.ToGrossByID(importPriceNet, element.VatRateID);
					}
					//jesli podano cene brutto ale nie podano netto
					else if (importPriceGross > 0 && importPriceNet == 0)
					{
						element.RentPriceNet = VatHelper.Instance.ToNettoByID(importPriceGross, element.VatRateID);
					}

				}
			}

			return element;
		}


	}
}
