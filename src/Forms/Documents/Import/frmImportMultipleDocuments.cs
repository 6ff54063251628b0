/*
 * Splits one prepared import table into several warehouse documents and passes each group of rows
 * to the base import. Rows are grouped by document number for warehouse-transfer and order types,
 * and by contractor for all other types. CreateDocument fills each new header from the group's
 * first row, and contractor groups also get a currency through SetDocumentCurrency.
 * m_groupAccountID hands the contractor already resolved for a group to CreateDocument and is
 * reset to -1 straight after. If anything throws, each document in the created list is deleted
 * before the exception is rethrown.
 */
using magazyn.Commons.Utils;
using magazyn.Logika.DAO;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.NumberGenerators.DocumentNumeration;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Windows.Forms;

namespace magazyn.Forms.Documents.Import {
	public class frmImportMultipleDocuments : frmImportDokumentow {
		/// <summary>
		/// When true, only documents whose number already exists get rows appended. No new
		/// documents are created, and the existing ones are not added to the rollback list.
		/// </summary>
		private bool m_onlyUpdate;
		private string m_customColumnIdent = "";
		/// <summary>
		/// -1 means no contractor is fixed for the current group. It is set only while contractor
		/// grouping calls CreateDocument.
		/// </summary>
		private int m_groupAccountID = -1;

		public frmImportMultipleDocuments(MetaDane metaDane, int documentID, RRM documentType, PriceCalculatorDelegate priceCalculator) : base(metaDane, documentID, documentType, priceCalculator) {
			// Transfers and orders are grouped by the document number column, and every other type
			// by the contractor column.
			if (DocHlpr.IsWarehouseTransferType(m_documentType) ||
				DocHlpr.IsOrderType(m_documentType)) {
				m_customColumnIdent = Col_NrDokumentu;
			} else {
				m_customColumnIdent = Col_Kontrahent;
			}
		}

		protected override void ImportDanych(Document _document, DataColumnCollection _columns, DataRow[] _rows, magazyn.Logika.DataImport.ImportContext _context) {
			if (ImportToMultipleDocuments) {
				List<Document> documents = new List<Document>();

				try {
					m_metaDane.GetMetaDataByColumnName(Col_NrDokumentu);
					m_metaDane.GetMetaDataByColumnName(Col_Kontrahent);
					//
					if (m_customColumnIdent == Col_NrDokumentu) {
						// ToTable(true, column) yields the distinct values of that column, so each
						// number is visited once. For example, rows numbered A, A, B give two
						// iterations, with two rows and one row.
						using (DataTableReader reader = m_preparedDataTable.DefaultView.ToTable(true, Col_NrDokumentu).CreateDataReader()) {
							while (reader.Read()) {
								string docNo = reader[Col_NrDokumentu].ToString();
								if (string.IsNullOrEmpty(docNo)) {
									Trace.TraceWarning("Pomijam pusty numer dokumentu.");
									continue;
								}
								// Apostrophes are doubled so that a value containing a quote stays
								// a valid literal in the DataTable.Select filter.
								DataRow[] rows = m_preparedDataTable.Select(string.Format("{0} = '{1}'", Col_NrDokumentu, docNo.Replace("'", "''")));

								if (rows.Length > 0) {
									var existingDocID = m_documentDAO.FindDocumentByName(docNo);
									Document document = null;

									// In update-only mode, unknown numbers are skipped and the
									// rows are appended to the loaded existing document.
									if (m_onlyUpdate) {
										if (existingDocID == -1) {
											continue;
										} else {
											document = m_documentDAO.GetDocument(new DocumentID(existingDocID, m_documentType));
										}
									} else {
										if (existingDocID != -1) {
											// Declining the duplicate warning skips only this
											// number; the remaining numbers are still imported.
											if (MsgBox.ShowQuestion("UWAGA: dokument o tym samym numerze @1 już istnieje w bazie danych. Kontynuowanie importowania spowoduje powstanie w bazie danych dwóch dokumentów o tym samym numerze. Czy na pewno chcesz kontynuować?", new object[] { m_documentDAO.GetNumber(existingDocID) }) != DialogResult.Yes) {
												continue;
											}
										}

										//
										document = CreateDocument(docNo, m_preparedDataTable.Columns, rows);

										if (document == null) {
											throw new Exception("Error creating document");
										}

										documents.Add(document);
									}

									if (document != null) {
										base.ImportDanych(document, m_preparedDataTable.Columns, rows, m_importContext);
									}
								}
							}
						}
					}
					//
					else if (m_customColumnIdent == Col_Kontrahent) {
						using (DataTableReader reader = m_preparedDataTable.DefaultView.ToTable(true, Col_Kontrahent).CreateDataReader()) {
							while (reader.Read()) {
								string accountName = reader[Col_Kontrahent].ToString();

								// Rows with an empty contractor cell belong to no group and are
								// not imported.
								if (Str.IsEmpty(accountName)) {
									continue;
								}

								int accountID = -1;

								// znajdź kontrahenta po NIP-ie
								accountID = ContractorDAO.Instance.FindContractorByNip(accountName);

								if (accountID == -1) {
									// znajdź kontrahenta po nazwie
									accountID = ContractorDAO.Instance.FindContractorByName(accountName);
								}

								// The lookup goes NIP first, then name, and only then creates a
								// contractor from the bare name.
								if (accountID == -1) {
									// kontrahent nie istnieje, założ go
									accountID = ContractorDAO.Instance.CreateContractor(false, true, false,
										accountName, "", "", "", "", "", "");

									if (accountID == -1) {
										// Throwing here aborts the whole import, so the catch
										// below deletes the documents already created.
										throw new Exception("Error creating account: " + db.LastError);
									}
								}

								DataRow[] rows = m_preparedDataTable.Select(string.Format("{0} = '{1}'", Col_Kontrahent, accountName.Replace("'", "''")));

								if (rows.Length > 0) {
									// Contractor groups get a freshly generated number rather than
									// one from the file.
									string newNumber = DocumentNumberManager.Instance.GenerateNumberMCA(m_documentType);
									//
									m_groupAccountID = accountID;
									Document document;
									// The finally block resets the group contractor even when
									// CreateDocument throws, so a later call cannot reuse it.
									try {
										document = CreateDocument(newNumber, m_preparedDataTable.Columns, rows);
									} finally {
										m_groupAccountID = -1;
									}

									if (document == null) {
										throw new Exception("Error creating document");
									}

									// Currency is applied only in contractor grouping, and its
									// false result does not stop the import.
									SetDocumentCurrency(document.ID, m_preparedDataTable.Columns, rows);
									documents.Add(document);
									base.ImportDanych(document, m_preparedDataTable.Columns, rows, m_importContext);
								}
							}
						}
					}
					else {
						MsgBox.ShowWarning("Wybrane kolumny nie pozwalają na poprawny import danych do wielu dokumentów.");
					}

					// The count covers only newly created documents. It also shows 0 when neither
					// grouping column was chosen.
					MsgBox.ShowInfo("Pomyślnie utworzono dokumenty: @1", new object[] { documents.Count });
				} catch {
					// Rollback: documents created earlier in this run are removed so that a failed
					// import leaves none behind.
					foreach (Document x in documents) {
						m_documentDAO.DeleteDocument(x.ID);
					}
					throw;
				}
			} else {
				base.ImportDanych(_document, _columns, _rows, _context);
			}
		}

		/// <summary>
		/// Creates an empty document, sets its number, then fills the header using only rows[0].
		/// Differing dates, contractors or remarks in later rows of the group are ignored. Returns
		/// the document reloaded from the DAO.
		/// </summary>
		protected Document CreateDocument(string nr, DataColumnCollection columns, DataRow[] rows) {
			int docID = m_documentDAO.CreateDocument(m_documentType, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
			m_documentDAO.SetDocumentNumber(docID, nr);

			// sprawdź datę dokumentu
			if (columns.Contains(Col_Data)) {
				DateTime date = TryGetDate(columns, rows, 0, Col_Data, db.ERROR_DATE);

				// db.ERROR_DATE is the fallback for a missing or unreadable date, and in that case
				// the date is left unset.
				if (date != db.ERROR_DATE) {
					m_documentDAO.SetDocumentDate(docID, date);
				}
			}

			// sprawdź kontrahenta
			if (columns.Contains(Col_Kontrahent)) {
				int row = 0;
				string accountName = TryGetString(columns, rows, row, Col_Kontrahent, "");
				string accountCode = TryGetString(columns, rows, row, Col_KontrahentKod, "");
				string accountCity = TryGetString(columns, rows, row, Col_KontrahentMiasto, "");
				string accountAddr = TryGetString(columns, rows, row, Col_KontrahentUlica, "");

				if (!string.IsNullOrEmpty(accountName)) {
					// A contractor resolved by grouping wins. Otherwise the lookup is by name plus
					// address when all three address columns exist, and by name alone when they do
					// not.
					int accountID = m_groupAccountID;

					// znajdź kontrahenta
					if (accountID != -1) {
						// kontrahent już ustalony dla tej grupy
					} else if (columns.Contains(Col_KontrahentKod) &&
						columns.Contains(Col_KontrahentMiasto) &&
						columns.Contains(Col_KontrahentUlica)) {
						accountID = db.SqlInt("Kontrahent.FindAccountByNameAndAddress.sql",
							new SqlParameter("@AccountName", accountName),
							new SqlParameter("@StreetAddr", accountAddr), 
							new SqlParameter("@City", accountCity),
							new SqlParameter("@Code", accountCode));
					} else {
						accountID = ContractorDAO.Instance.FindContractorByName(accountName);
					}

					// Unlike the grouping path, which creates from the name only, this path
					// creates the contractor with city, postal code and street.
					if (accountID == -1) {
						// kontrahent nie istnieje, załóż go
						accountID = ContractorDAO.Instance.CreateContractor(true, true, true, accountName,
							accountCity, accountCode, accountAddr, "", "", "");
					}

					// If creation also yields -1, the document simply stays without a contractor.
					if (accountID != -1) {
						m_documentDAO.SetDocumentAccount(docID, accountID);
					}
				}
			}

			// uzupełnij dodatkowe (dedykowane) dodatkowe informacje w nagłówku dokumentu
			var cols = DedicatedColumnsDAO.Instance.GetDedicatedColumns("RuchMagazynowy", true, m_documentType);

			// Dedicated header columns take values from the first row. A failing column is
			// reported and skipped without aborting the document.
			foreach (var colId in cols) {
				if (columns.Contains(colId.Column)) {
					var val = rows[0][colId.Column];

					try {
						m_documentDAO.Update(docID, colId.Column, val);
					} catch (Exception e) {
						MsgBox.ShowError(e, "Nie udało się ustawić kolumny dedykowanej @1 dokumentu @2 wartością '@3': @4",
							colId.Name, nr, val, e.Message);
					}
				}
			}

			// sprawdź uwagi
			string remarks = TryGetString(columns, rows, 0, Col_UwagiDokumentu, "");

			if (!Str.IsEmpty(remarks)) {
				m_documentDAO.SetDocumentRemarks(docID, remarks);
			}
			//
			return m_documentDAO.GetDocument(new DocumentID(docID, m_documentType));
		}

		/// <summary>
		/// Returns false when there is no currency column, or when a foreign currency has no usable
		/// rate. It returns true otherwise, including when the default currency stays.
		/// </summary>
		protected bool SetDocumentCurrency(int docID, DataColumnCollection columns, DataRow[] rows) {
			if (!columns.Contains(Col_Waluta)) {
				return false;
			}

			// An empty currency cell keeps the default currency, and then nothing is written to
			// the document.
			int curID = Ustawienia.DefaultCurrency.ID;

			string curName = TryGetString(columns, rows, 0, Col_Waluta, "");

			if (!Str.IsEmpty(curName)) {
				curID = CurrencyDAO.Instance.FindCurrency(curName);

				// For an unknown currency the user may create it. Cancelling the editor sets -1,
				// and answering No leaves -1 from the lookup; either way the currency step is
				// skipped.
				if (curID == -1 && MsgBox.ShowQuestion("Brak waluty @1 w programie. Czy chcesz ją utworzyć?", new object[] { curName }) == DialogResult.Yes) {
					Forms.Currencies.frmCurrencyEdit frm = new Forms.Currencies.frmCurrencyEdit(curName);

					if (frm.ShowDialog(this) == DialogResult.OK) {
						curID = frm.CurrencyID;
					} else {
						MsgBox.ShowInfo("Przyjmuję walutę domyślną.");
						curID = -1;
					}
				}
			}

			if (curID != -1 && curID != Ustawienia.DefaultCurrency.ID) {
				// znajdź dostępny kurs
				const string COL_RATE_SRC_TO_DST = "IDCurrencyRateSrcToForeign";
				const string COL_RATE_DST_TO_SRC = "IDCurrencyRateForeignToSrc";

				// -1 marks a rate that is missing or unreadable. A source-to-foreign rate is
				// preferred, and if only the reverse is given the direction is swapped. Example:
				// with default 1, currency 5 and only the reverse rate 4.3, the lookup is (1, 5,
				// 4.3).
				decimal srcRate = TryGetDecimal(columns, rows, 0, COL_RATE_SRC_TO_DST, -1);
				decimal dstRate = TryGetDecimal(columns, rows, 0, COL_RATE_DST_TO_SRC, -1);

				int srcCurID = curID;
				int dstCurID = Ustawienia.DefaultCurrency.ID;

				decimal rate = srcRate;

				if (rate == -1 && dstRate != -1) {
					srcCurID = Ustawienia.DefaultCurrency.ID;
					dstCurID = curID;
					rate = dstRate;
				}

				int srcDstRateID = -1;

				if (rate != -1) {
					srcDstRateID = CurrencyDAO.Instance.FindCurrencyRate(srcCurID, dstCurID, rate);

					// If no stored rate matches, a new rate dated now is saved and used.
					if (srcDstRateID == -1) {
						// dodaj kurs walutowy do bazy
						var cr = new Logika.Model.Currencies.CurrencyRate();
						cr.Date = DateTime.Now;
						cr.SrcCurrencyID = srcCurID;
						cr.DstCurrencyID = dstCurID;
						cr.Rate = rate;

						srcDstRateID = CurrencyDAO.Instance.SaveCurrencyRate(cr);
					}
				}

				//
				if (srcDstRateID != -1 && curID != -1) {
					m_documentDAO.SetCurrencyID(docID, curID);
					m_documentDAO.SetCurrencyRateID(docID, srcDstRateID);
				} else if (srcDstRateID == -1 && curID != -1 && curID != Ustawienia.DefaultCurrency.ID) {
					MsgBox.ShowWarning("Brak prawidłowego kursu waluty dla dokumentu @1. Przyjmuję walutę domyślną.", m_documentDAO.GetNumber(docID));

					return false;
				}
			}

			return true;
		}
	}
}
