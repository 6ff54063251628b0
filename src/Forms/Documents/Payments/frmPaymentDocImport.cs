/*
 * Imports payment documents of one type from spreadsheet rows through the base import form, saving
 * one document per accepted row. The constructor picks the DAO for the type and sets the dialog
 * texts, and ImportRow then reads the mapped cells, checks them and saves. A row is rejected and
 * nothing is saved when its amount is not positive, or when a named currency, contractor or paid
 * invoice is not found or does not match.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using magazyn.Logika.DAO.Documents;
using magazyn.Commons.Utils;
using magazyn.Logika.Model.Documents;
using magazyn.Logika;
using magazyn.Logika.Managers;
using magazyn.Forms.Import;

namespace magazyn.Forms.Documents.Payments
{
	/// <summary>
	/// Klasa odpowedzialna za import kasy
	/// Klasa rozszerza bazową klasę zaimplementowaną w frmImportBase
	/// </summary>
	public class frmPaymentDocImport : frmImportBase
	{
		#region Declarations

		private CashDocDAO m_pmtDAO;
		private RRM m_docType;
		private InvoiceDAO m_invDAO;
		#endregion

		#region Constructor
		public frmPaymentDocImport(RRM docType)
			: base(SzablonyImportu.PaymentDocuments())
		{
			m_docType = docType;
			// The factory's DAO is cast to CashDocDAO, which ImportRow uses to save each document.
			m_pmtDAO = (CashDocDAO)DocumentDAOFactory.CreateDAO(docType);
			m_invDAO = new InvoiceDAO();

			BtnOpenText = Str.FormatMessage(T.R("1. Wczytaj listę dokumentów '@1' z pliku Microsoft Excel"), DocumentTypeManager.Instance[m_docType].Name);
			BtnImportText = Str.FormatMessage(T.R("3. Import @1"), DocumentTypeManager.Instance[m_docType].ShortName);
			LblMessageText = T.R("2. Dopasuj kolumny z Excela do pól programu SelvaRio. Dla każdej kolumny, którą chcesz zaimportować wybierz z listy poniżej pole:");
			this.Text = Str.FormatMessage(T.R("Import '@1'"), DocumentTypeManager.Instance[m_docType].Name);
		}

		/// <summary>
		/// Contractor used for rows with an empty Account cell; -1 means none was given.
		/// </summary>
		private int m_accountID = -1;

		public frmPaymentDocImport(RRM docType, int accountID)
			: this(docType)
		{
			m_accountID = accountID;
		}

		protected override bool PreImport(Dictionary<string, int> mapColumnToIndex)
		{
			return base.PreImport(mapColumnToIndex);
		}

		#endregion

		#region Implementacja abstrakcyjnych metod w frmImportBase
		/// <summary>
		/// Importuje pojedynczy wiersz z excela
		/// </summary>
		/// <param name="rowInx">Numer wiersza w excelu (dla raportowania);</param>
		/// <param name="mapMetaColumnToValue">Tablica przechowująca pary: nazwa_parametru - jego-wartość</param>
		/// <returns>true jeśli udało sie zaimportować wiersz</returns>
		protected override bool ImportRow(int rowInx, Dictionary<string, object> mapMetaColumnToValue)
		{
			string number = CellValueToString("Number", mapMetaColumnToValue);
			// Date falls back to the current time and amount falls back to 0 when the cell gives
			// no value.
			DateTime date = CellValueToDate("Date", mapMetaColumnToValue, DateTime.Now);
			string remarks = CellValueToString("Remarks", mapMetaColumnToValue);
			decimal amount = CellValueToDecimal("Amount", mapMetaColumnToValue, 0m);
			string account = CellValueToString("Account", mapMetaColumnToValue);
			string invoice = CellValueToString("Invoice", mapMetaColumnToValue);
			string currency = CellValueToString("Currency", mapMetaColumnToValue);

			PaymentDocument pmtDoc = new PaymentDocument();

			pmtDoc.WarehouseID = Magazyny.AktualnyMagazyn.Id;
			pmtDoc.Type = m_docType;
			pmtDoc.Date = date;
			pmtDoc.CompanyID = magazyn.Logika.DAO.ContractorDAO.Instance.GetMainCompanyAccountID();
			pmtDoc.Remarks = remarks;


			// A row with a zero or negative amount is rejected without a warning.
			if (amount > 0)
			{
				pmtDoc.Amount = amount;
			}
			else
			{
				return false;
			}

			pmtDoc.Number = number;
			// An empty number gets the next number generated for the document type.
			if (Str.IsEmpty(number))
			{
				number = magazyn.Logika.NumberGenerators.DocumentNumeration.DocumentNumberManager.Instance.GenerateNumberMCA(m_docType);
				pmtDoc.Number = number;
			}

			if (!Str.IsEmpty(currency))
			{
				pmtDoc.CurrencyID = magazyn.Logika.DAO.CurrencyDAO.Instance.FindCurrency(currency);
				// A -1 from a lookup means the name was not found; the row is reported and
				// skipped.
				if (pmtDoc.CurrencyID == -1)
				{
					MsgBox.ShowWarning("Wiersz @1: Brak waluty @2 w systemie.", rowInx, currency);
					return false;
				}
			}

			if (!Str.IsEmpty(account))
			{
				pmtDoc.ContractorID = magazyn.Logika.DAO.ContractorDAO.Instance.FindContractorByName(account);
				if (pmtDoc.ContractorID == -1)
				{
					MsgBox.ShowWarning("Wiersz @1: Brak kontrahenta w systemie: @2", rowInx, account);
					return false;
				}
			}
			else
			{
				// An empty Account cell falls back to the contractor given to the constructor, if
				// there is one.
				if (m_accountID != -1)
				{
					pmtDoc.ContractorID = m_accountID;
				}
			}

			if (!Str.IsEmpty(invoice))
			{
				int invID = m_invDAO.FindDocumentByName(invoice);
				if (invID == -1)
				{
					MsgBox.ShowWarning("Wiersz @1: Brak spłacanej faktury w systemie: @2", rowInx, invoice);
					return false;
				}
				// The invoice is linked with the full document amount.
				pmtDoc.PaidInvoices.Add(invID, pmtDoc.Amount);

				// Runs only when the document's currency ID is not -1. A null currency on either
				// side counts as the default currency, so a null invoice currency matches a
				// default-currency document.
				if (pmtDoc.CurrencyID != -1 && magazyn.Commons.Utils.Csharp.IsNull(m_invDAO.GetCurrencyID(invID), Ustawienia.DefaultCurrency.ID) !=
				  magazyn.Commons.Utils.Csharp.IsNull(pmtDoc.CurrencyID, Ustawienia.DefaultCurrency.ID))
				{
					MsgBox.ShowWarning("Wiersz @1: Waluta dokument jest inna niż waluta spłacanej faktury.", rowInx);
					return false;
				}

				// The contractor check runs only when the document has a contractor set.
				if (pmtDoc.ContractorID != -1 && m_invDAO.GetAccountID(invID) != pmtDoc.ContractorID)
				{
					MsgBox.ShowWarning("Wiersz @1: Kontrahent dokumentu jest inny niż kontrahent spłacanej faktury.", rowInx);
					return false;
				}
			}
			// Saving happens only after every check above has passed.
			m_pmtDAO.SaveDocument(pmtDoc);
			return true;
		}
		#endregion
	}
}
