/*
 * Handles invoice documents of one RRM type, fixed at construction, covering date checks, edit
 * rights, correction diffs, PDF printouts, status updates and per-rate values. Most methods read
 * data through InvDAO and named SQL scripts and branch on DocType, so a correction type, an
 * advance type and RRM.Faktura, RRM.FakturaProforma or RRM.Paragon give different results from the
 * same method. Printing joins GeneratePrintoutQuery for the main query with
 * GeneratePrintoutSubQueries for the template's named sections; both use CalculateVatCurrencyRate,
 * and the sections share parameters from GetCommonSQSqlParams. GetElementsDiff pairs a corrected
 * invoice's elements with its correction's, and the element ID lists and correction printouts are
 * built on it. Several methods show message boxes and act on the user's answer.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using magazyn.Commons.Utils;
using magazyn.Logika;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model;
using magazyn.Logika.Model.Currencies;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Documents.Invoices;
using magazyn.Logika.Model.Elements;
using magazyn.Logika.Modules;
using magazyn.Logika.NumberGenerators.DocumentNumeration;
using System.Linq;
using magazyn.MIRALIO;
using magazyn.MIRALIO.Model.DAO;
using magazyn.MIRALIO.Model;
using Exception = System.Exception;
using magazyn.Logika.DocumentEvents;
using magazyn.MIRALIO.UI.Dialogs;

namespace magazyn.Logika.Managers.Documents
{
	public class InvoiceManager: DocumentManager
	{
		/// <summary>
		/// The type passed here becomes the base class's DocType, which nearly every check below
		/// branches on, so one manager instance serves a single document type.
		/// </summary>
		public InvoiceManager(RRM docType) : base(docType)
		{
		}

		/// <summary>
		/// Typed view of the inherited DAO. The cast runs on each access and throws
		/// InvalidCastException if the base was given a DAO that is not an InvoiceDAO.
		/// </summary>
		public InvoiceDAO InvDAO => (InvoiceDAO)Dao;

		/// <summary>
		/// Builds two numerators that differ only in NumberDate and compares the number patterns
		/// they prepare. Returns true when the two patterns are different strings, so the caller
		/// knows the stored number no longer fits the new date. Neither pattern is reserved or
		/// saved here.
		/// </summary>
		public bool IssuedDateChangeCausesNumberChange(DateTime newDate, DateTime oldDate)
		{
			DocumentNumerator numeratorOld = new DocumentNumerator(DocType);
			numeratorOld.NumberDate = oldDate;

			DocumentNumerator numeratorNew = new DocumentNumerator(DocType);
			numeratorNew.NumberDate = newDate;

			if (numeratorOld.PreparePattern(false) != numeratorNew.PreparePattern(false))
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Returns true, meaning the price change may go ahead, when the block setting is off.
		/// Otherwise the answer comes from the VerifyPriceChange script, run with the element, the
		/// configured limit and both new prices: any nonzero result allows the change and zero
		/// rejects it.
		/// </summary>
		internal bool VerifyPriceChange(int elementID, decimal priceNet, decimal priceGross)
		{
			if (!Ustawienia.BlockPriceChangeOnGeneratedDocsZD)
			{
				return true;
			}
			int result = db.SqlInt("Invoices.VerifyPriceChange.sql", new[]{
				db.Par("@ElementID", elementID),
				db.Par("@Limit", Ustawienia.BlockPriceChangeOnGeneratedDocsZDLimit),
				db.Par("@PriceNet", priceNet),
				db.Par("@PriceGross", priceGross)
			});
			if (result != 0)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Counts, with the InvoicesIssuedBetweenDates script, documents of this type matching the
		/// SQL number pattern for newDate between newDate and oldDate, with docID passed so the
		/// script can tell this document apart. Any count above zero returns false and a zero count
		/// returns true. The newNumber argument is not used.
		/// </summary>
		public bool CheckNumberOrderViolation(int docID, DateTime newDate, DateTime oldDate, string newNumber)
		{
			DocumentNumerator dn = new DocumentNumerator(DocType);
			dn.NumberDate = newDate;

			string sqlPattern = dn.PrepareSQLPattern();

			if (db.SqlInt("Invoices.InvoicesIssuedBetweenDates.sql", new SqlParameter("@ID", docID), new SqlParameter("@StartDate", newDate), new SqlParameter("@EndDate", oldDate), new SqlParameter("@TypeID", DocType), new SqlParameter("@Pattern", sqlPattern)) > 0)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Throws LMLogicDateException when the proposed invoiceDate breaks an ordering rule, and
		/// returns silently otherwise. First a rule for the document type is applied; then, for
		/// every type, the date is checked against the nearest related documents.
		/// </summary>
		public void VerifyInvoiceDate(Invoice invoice, DateTime invoiceDate)
		{
			if (DocHlpr.IsAccountDocumentCorrection(DocType))
			{
				// -1 means the correction is linked to no corrected document, and the rule is
				// skipped. Equal dates pass; only a corrected date later than the new one fails.
				int correctedInvID = InvDAO.GetCorrectedDocument(invoice.ID);
				if (correctedInvID != -1)
				{
					DateTime correctedInvDate = InvDAO.GetDocumentDate(correctedInvID);
					if (correctedInvDate > invoiceDate)
					{
						throw new LMLogicDateException(Str.FormatMessage(T.R("Data korekty faktury nie może być wcześniejsza niż data korygowanej faktury @1"), correctedInvDate));
					}
				}
			} else if (DocType == RRM.FakturaZaliczkowa)
			{
				// db.ERROR_DATE marks that no final advance invoice exists yet, so an advance
				// invoice may take any date until a final one is issued.
				DateTime finalAdvanceDate = InvDAO.GetFinalAdvanceDate(invoice.AdvanceID);

				if (finalAdvanceDate != db.ERROR_DATE && invoiceDate > finalAdvanceDate)
				{
					throw new LMLogicDateException(Str.FormatMessage(T.R("Data faktury zaliczkowej nie może być późniejsza niż data faktury zaliczkowej - końcowej.")));
				}
			} else if (DocType == RRM.FakturaZaliczkowaKoncowa)
			{
				// The final invoice may not be dated before the newest non-final advance in its
				// chain; ERROR_DATE again means no such advance was found.
				DateTime nonFinalLatestAdvanceDate = InvDAO.GetNotFinalLatestAdvanceDate(invoice.AdvanceID);
				if (nonFinalLatestAdvanceDate != db.ERROR_DATE && nonFinalLatestAdvanceDate > invoiceDate)
				{
					throw new LMLogicDateException(Str.FormatMessage(T.R("Data faktury końcowej nie może być wcześniejsza niż data faktur zaliczkowych.")));
				}
			}

			// Both lookups start from the stored invoice.Date, not from the proposed invoiceDate.
			// Each returns a pair whose Key is the related document's date and whose Value is what
			// the error message shows; a null Value means nothing was found, and that check is
			// skipped.
			var nextDocumentRelation = InvDAO.GetClosestRelatedDocumentDate(invoice.ID, DocType, invoice.Date, true, RRM.Sprzedaz, RRM.RozchodWewnetrzny, RRM.Faktura, RRM.KorektaFaktury, RRM.Paragon);
			var previousDocumentRelation = InvDAO.GetClosestRelatedDocumentDate(invoice.ID, DocType, invoice.Date, false, RRM.KorektaFaktury, RRM.KorektaParagonu);

			// Example: if the related document found with the true flag is dated 10th and the new
			// date is 8th, Key > invoiceDate and the change is refused; a new date of 10th or
			// later passes.
			if (nextDocumentRelation.Value != null && nextDocumentRelation.Key > invoiceDate)
			{
				throw new LMLogicDateException(Str.FormatMessage(T.R("Data dokumentu nie może być wcześniejsza niż data powiązanego z nim dokumentu @1: @2"), nextDocumentRelation.Value, nextDocumentRelation.Key));
			}

			if (previousDocumentRelation.Value != null && previousDocumentRelation.Key < invoiceDate)
			{
				throw new LMLogicDateException(Str.FormatMessage(T.R("Data dokumentu nie może być późniejsza niż data powiązanego z nim dokumentu @1: @2"), previousDocumentRelation.Value, previousDocumentRelation.Key));
			}
		}

		/// <summary>
		/// Runs the edit checks in order and returns false at the first one that fails: operation
		/// permission for the stored document type, an invoice lock, a time blockade, a corrected
		/// advance, a fiscally printed receipt, a document sent to KSeF, and a PEF document ID.
		/// True means every check passed.
		/// </summary>
		public bool CanEdit(int docID)
		{
			RRM type = InvDAO.GetDocumentType(docID);

			string operationName = OperationNames.GetEditDocumentOperationName(type);
			if (!PermissionsDAO.Instance.IsOperationAllowed(operationName))
			{
				return false;
			}

			if (LocksDAO.Instance.IsLocked(docID, LockTypes.Invoice))
			{
				return false;
			}

			// A bare Invoice carrying only ID and Type is filled from the database. This must
			// happen before the checks below, because they read Date, IsSentToKsef and
			// PefDocumentId from the filled object.
			Invoice invoice = new Invoice();
			invoice.ID = docID;
			invoice.Type = type;

			InvDAO.FillDocument(invoice);

			// This check and the receipt check use the manager's DocType, while the permission
			// check above uses the type stored with docID.
			if (InvDAO.IsTimeBlockadeForDocument(DocType, invoice.Date))
			{
				return false;
			}

			if (InvDAO.IsAdvanceCorrected(invoice))
			{
				return false;
			}

			if ((DocType == RRM.Paragon) && (Ustawienia.UseFiscalPrintoutsOnReceipt) && invoice.IsFiscalReceiptPrinted())
			{
				return false;
			}

			if (invoice.IsSentToKsef)
			{
				return false;
			}

			if (!Str.IsEmpty(invoice.PefDocumentId))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Kept for callers with a bool. It maps true to ReturnCorrectedInvoiceAsDiff alone, never
		/// to DiffAmounts, so removed elements come back with Amount 0 and changed elements with
		/// the correction's full amount.
		/// </summary>
		public Dictionary<InvoiceElement, DocumentValue> GetElementsDiff(int invoiceID, bool returnCorrectedInvoiceAsDiff)
		{
			GetElementsDiffFlags flags = GetElementsDiffFlags.None;
			if (returnCorrectedInvoiceAsDiff)
			{
				flags = GetElementsDiffFlags.ReturnCorrectedInvoiceAsDiff;
			}
			return GetElementsDiff(invoiceID, flags);
		}

		/// <summary>
		/// Returns elements keyed to their net and gross values. When a corrected and correction
		/// invoice can be paired, only the differences are returned; otherwise every element of
		/// invoiceID is returned with its stored values. The element objects returned have their
		/// ID, ParentID and Amount changed in place, so they do not match the database rows.
		/// </summary>
		public Dictionary<InvoiceElement, DocumentValue> GetElementsDiff(int invoiceID, GetElementsDiffFlags flags)
		{
			Dictionary<InvoiceElement, DocumentValue> elements = new Dictionary<InvoiceElement, DocumentValue>();

			RRM type = InvDAO.GetDocumentType(invoiceID);

			bool returnCorrectedInvoiceAsDiff = flags.HasFlag(GetElementsDiffFlags.ReturnCorrectedInvoiceAsDiff);
			bool calculateDiffs = flags.HasFlag(GetElementsDiffFlags.DiffAmounts);

			int correctionInvoiceID = -1;
			int correctedInvoiceID = -1;

			// A correction ID always leads to a pair. A corrected invoice leads to one only when
			// ReturnCorrectedInvoiceAsDiff is set and GetCorrectionID finds a correction;
			// otherwise both IDs stay -1 and the plain listing below is used.
			if (DocHlpr.IsAccountDocumentCorrection(type))
			{
				correctionInvoiceID = invoiceID;
				correctedInvoiceID = InvDAO.GetRelatedInvoiceID(correctionInvoiceID, type);
			}
			else if (returnCorrectedInvoiceAsDiff)
			{
				if (InvDAO.GetCorrectionID(invoiceID) != -1)
				{
					correctedInvoiceID = invoiceID;
					correctionInvoiceID = InvDAO.GetCorrectionID(invoiceID);
				}
			}

			if ((correctedInvoiceID != -1) && (correctionInvoiceID != -1))
			{
				List<InvoiceElement> correctionElements = InvDAO.GetInvoiceElements(correctionInvoiceID);
				List<InvoiceElement> correctedElements = InvDAO.GetInvoiceElements(correctedInvoiceID);

				int icorrected = 0, icorrection = 0;

				// Elements are paired by position: the loop compares ArticleID at the two cursors
				// and ends as soon as either list runs out. Example: corrected [A×5, B×3] against
				// correction [A×5, B×1] skips A because everything matches, then returns the
				// correction's B with ParentID set to the corrected B's ID and, with DiffAmounts,
				// Amount 1−3 = −2.
				while ((icorrected < correctedElements.Count) && (icorrection < correctionElements.Count))
				{
					InvoiceElement element1 = correctedElements[icorrected];
					InvoiceElement element2 = correctionElements[icorrection];

					// Different articles at the cursors mean the corrected element is treated as
					// removed. Only the corrected cursor moves, so the same correction element is
					// compared again with the next corrected one.
					if (element1.ArticleID != element2.ArticleID)
					{
						// A removed element is marked with ID −1 and gets its old ID as ParentID,
						// so callers can still trace it. Its amount is the negated old amount when
						// diffing amounts, otherwise 0, and its values are zero.
						element1.Amount = calculateDiffs ? -element1.Amount : 0;
						element1.ParentID = element1.ID;
						element1.ID = -1;
						elements.Add(element1, new DocumentValue(0, 0));
						icorrected++;
					}
					else if (element1.ArticleID == element2.ArticleID)
					{
						// Amount, net and gross prices and both foreign-currency prices must all
						// be equal for the pair to count as unchanged and be left out of the
						// result.
						if ((element1.Amount == element2.Amount) && (element1.PriceNet == element2.PriceNet) && (element1.PriceGross == element2.PriceGross) && (element1.ForeignCurrencyPriceNet == element2.ForeignCurrencyPriceNet) && (element1.ForeignCurrencyPriceGross == element2.ForeignCurrencyPriceGross))
						{
							icorrected++;
							icorrection++;
						}
						else
						{
							// A changed element is reported by its correction row, with that row's
							// own stored values, and is linked to the corrected row through
							// ParentID.
							decimal netValue = InvDAO.GetElementNetValue(element2.ID);
							decimal grossValue = InvDAO.GetElementGrossValue(element2.ID);

							element2.ParentID = element1.ID;

							if (calculateDiffs)
							{
								element2.Amount -= element1.Amount; 
							}
							elements.Add(element2, new DocumentValue(netValue, grossValue));
							icorrected++;
							icorrection++;
						}
					}
				}

				// Corrected elements left after the loop have no partner and become removals,
				// handled as in the loop. Example: corrected [A, B] against correction [A] leaves
				// B, which returns with ID −1, ParentID B's old ID and amount −B or 0.
				if (icorrected < correctedElements.Count)
				{
					for (int i = icorrected; i < correctedElements.Count; i++)
					{
						correctedElements[i].Amount = calculateDiffs ? -correctedElements[i].Amount : 0;

						correctedElements[i].ParentID = correctedElements[i].ID;
						correctedElements[i].ID = -1;

						elements.Add(correctedElements[i], new DocumentValue(0, 0));
					}
				}
				else if (icorrection < correctionElements.Count)
				{
					// Correction elements left after the loop are new lines. ParentID −1 marks
					// that they correct nothing.
					for (int i = icorrection; i < correctionElements.Count; i++)
					{
						correctionElements[i].ParentID = -1;
						elements.Add(correctionElements[i], new DocumentValue(InvDAO.GetElementNetValue(correctionElements[i].ID), InvDAO.GetElementGrossValue(correctionElements[i].ID)));
					}
				}
			}
			else
			{
				var els = InvDAO.GetInvoiceElements(invoiceID);
				foreach (var el in els)
				{
					elements.Add(el, new DocumentValue(InvDAO.GetElementNetValue(el.ID), InvDAO.GetElementGrossValue(el.ID)));
				}
			}

			return elements;
		}

		/// <summary>
		/// Same result as GetElementsDiff, keys only, upcast to DocumentElement. The net and gross
		/// values are dropped.
		/// </summary>
		public List<DocumentElement> GetElementsDiffAsList(int invoiceID, GetElementsDiffFlags flags)
		{
			return GetElementsDiff(invoiceID, flags).Keys.ToList().ConvertAll(x => (DocumentElement)x);
		}

		/// <summary>
		/// Throws a soft exception when the invoice has no correction. Otherwise returns the
		/// ParentID of every diff element: the old ID of a removed element, the corrected row's ID
		/// for a changed one, and −1 for a line the correction added.
		/// </summary>
		public List<int> GetCorrectedElementsIDs(int correctedInvoiceID)
		{
			if (InvDAO.GetCorrectionID(correctedInvoiceID) == -1)
			{
				ExceptionHelper.ThrowLMExceptionSoft("No correction for invoice: " + correctedInvoiceID);
			}

			var elements = GetElementsDiff(correctedInvoiceID, true);
			List<int> IDs = new List<int>();

			foreach (InvoiceElement el in elements.Keys)
			{
				IDs.Add(el.ParentID);
			}

			return IDs;
		}

		/// <summary>
		/// Returns the ID of every diff element: the correction row's ID for changed and added
		/// lines, and −1 for removed ones, whose ID the diff overwrites. Given a correction ID, the
		/// diff always pairs it with its corrected invoice.
		/// </summary>
		public List<int> GetCorrectingElementsIDs(int invoiceCorrectionID)
		{
			var elements = GetElementsDiff(invoiceCorrectionID, true);
			List<int> IDs = new List<int>();

			foreach (InvoiceElement el in elements.Keys)
			{
				IDs.Add(el.ID);
			}

			return IDs;
		}

		public void PrintToPDF(Document document, int templateID, Forms.Base.DocumentPrintoutTypes printoutType, string fileName)
		{
			PrintToPDF(document, templateID, printoutType, fileName, null);
		}

		/// <summary>
		/// An optional generator replaces the standard section queries built by
		/// GeneratePrintoutSubQueries. The template's language drives the main query and the
		/// original/copy labels.
		/// </summary>
		public void PrintToPDF(Document document, int templateID, Forms.Base.DocumentPrintoutTypes printoutType, string fileName, Func<Invoice, List<SubQuery>> subQueriesGenerator)
		{
			Invoice invoice = (Invoice)document;

			string templateLanguage = TemplatesHelper.GetTemplateLanguage(templateID);
			string query = GeneratePrintoutQuery(invoice, templateLanguage);

			List<SubQuery> subQueries;

			if (subQueriesGenerator != null)
			{
				subQueries = subQueriesGenerator(invoice);
			}
			else
			{
				subQueries = GeneratePrintoutSubQueries(invoice);
			}

			MIRALIOParameter parOriginalCopy = new MIRALIOParameter("@OriginalCopy", PrintoutTypeToValues(printoutType, templateLanguage));

			// Settings begin with the UI language and the invoice currency, with the default
			// currency ID given to Csharp.IsNull as the fallback. Currency symbols are only
			// switched on when the setting is enabled and the invoice is in a foreign currency or
			// has a foreign VAT currency.
			TemplateSettings templateSettings = new TemplateSettings(T.Language, false, Csharp.IsNull(invoice.CurrencyID, Ustawienia.DefaultCurrency.ID));

			if (Ustawienia.ShowCurrencySymbolOnInvoicesAndOrders)
			{
				if ((invoice.IsForeignCurrencyInvoice || invoice.IsVatForeignCurrencyInvoice))
				{
					templateSettings.InjectCurrencySymbols = true;
					templateSettings.VatCurrencyID = Csharp.IsNull(invoice.VatCurrencyID, Ustawienia.DefaultCurrency.ID);
				}
			}

			TemplatePrinting printing = new TemplatePrinting(invoice.Number);
			string error = printing.ExportToPDF(templateID, query, subQueries.ToArray(), 1, new TemplatePrinting.FileName(fileName, false), parOriginalCopy, templateSettings);
			// ExportToPDF reports failure as a message string; an empty string means success, and
			// anything else is raised as a soft exception.
			if (error != "")
			{
				ExceptionHelper.ThrowLMExceptionSoft(error);
			}
		}


		public object[] PrintoutTypeToValues(Forms.Base.DocumentPrintoutTypes type, string lang)
		{
			if (Str.IsEmpty(lang))
			{
				lang = T.Language;
			}

			if (type == Forms.Base.DocumentPrintoutTypes.Copy)
			{
				return new object[] { T.R("Kopia", lang) };
			} else if (type == Forms.Base.DocumentPrintoutTypes.Duplicate)
			{
				return new object[] { T.R("Duplikat z dnia: ", lang) + DateTime.Now.ToShortDateString() };
			} else if (type == Forms.Base.DocumentPrintoutTypes.Original)
			{
				return new object[] { T.R("Oryginał", lang) };
			} else if (type == Forms.Base.DocumentPrintoutTypes.OriginalAndCopy)
			{
				return new object[] { T.R("Oryginał", lang), T.R("Kopia", lang) };
			} else if (type == Forms.Base.DocumentPrintoutTypes.Empty)
			{
				return new object[] { "" };
			} else
			{
				throw new Exception("unsupported invoice printout type: " + type.ToString());
			}
		}

		/// <summary>
		/// True when GetCorrectionID finds a correction for the document, that is anything other
		/// than −1.
		/// </summary>
		internal bool IsCorrected(int docID)
		{
			return InvDAO.GetCorrectionID(docID) != -1;
		}

		/// <summary>
		/// Returns the factor from the invoice currency to its VAT currency, or 1.0 when VAT
		/// currency change is disabled or the two currencies are the same. Throws when no rate is
		/// chosen (−1), when the chosen rate cannot be loaded, or when it does not link the two
		/// currencies in either direction.
		/// </summary>
		decimal CalculateVatCurrencyRate(Invoice invoice)
		{
			decimal rate = 1.0m;

			if (Ustawienia.AllowVatCurrencyChange && (invoice.VatCurrencyID != invoice.CurrencyID))
			{
				int currDst = invoice.VatCurrencyID;
				int vatRateID = invoice.VatCurrencyRateID;

				if (invoice.VatCurrencyRateID == -1)
				{
					throw new Exception(T.R("Proszę wybrać kurs waluty."));
				}

				CurrencyRate vatRate = CurrencyDAO.Instance.GetRateDetailed(vatRateID);
				if (vatRate == null)
				{
					throw new Exception("No currency rate for ID " + vatRateID);
				}

				// A rate stored in the opposite direction is inverted. Example: a rate of 4.5 from
				// the invoice currency to the VAT currency gives 4.5; a stored rate of 4.5 from
				// the VAT currency to the invoice currency gives 1/4.5 ≈ 0.2222.
				if ((vatRate.SrcCurrencyID == invoice.CurrencyID) && (vatRate.DstCurrencyID == currDst))
				{
					rate = vatRate.Rate;
				}
				else if ((vatRate.DstCurrencyID == invoice.CurrencyID) && (vatRate.SrcCurrencyID == currDst))
				{
					rate = 1 / vatRate.Rate;
				}
				else
				{
					throw new Exception("Invalid currency rate selected");
				}
			}

			return rate;
		}

		public List<SubQuery> GeneratePrintoutSubQueries(Invoice invoice)
		{
			List<SubQuery> subQueryList = new List<SubQuery>();

			decimal rate = CalculateVatCurrencyRate(invoice);

			SqlParameter parRate = new SqlParameter("@Rate", rate);

			if ((DocType == RRM.FakturaProforma) || (DocType == RRM.Faktura) || (DocType == RRM.Paragon))
			{
				subQueryList.Add(new SubQuery("Pozycje dokumentu", db.R("Szablony.6.InvoicesElements.sql"), GetCommonSQSqlParams(invoice)));
				SubQuery accurateSummaryQuery = new SubQuery("Tabela VAT", db.R("Szablony.6.Invoices.Vat.sql"), false, GetCommonSQSqlParams(invoice, parRate))
				{
					AccurateSummary = true
				};

				subQueryList.Add(accurateSummaryQuery);
				subQueryList.Add(new SubQuery("Rozliczane wypożyczenia", db.R("Szablony.6.Invoices.WY.sql"), true, GetCommonSQSqlParams(invoice, parRate)));
				subQueryList.Add(new SubQuery("Niezapłacone faktury", db.R("Szablony.6.Invoices.Unpaid.sql"), true, GetCommonSQSqlParams(invoice, parRate)));
			}
			else if (DocHlpr.IsAccountDocumentCorrection(DocType))
			{
				// A correction's layout depends on what it corrects. Advance chains get a new
				// list, a new VAT table, an old list and an old VAT table built over all advances
				// in the chain; other corrections add a VAT change table and new and old
				// difference sections.
				int correctedInvoiceID = InvDAO.GetRelatedInvoiceID(invoice);
				RRM correctedInvoiceType = InvDAO.GetDocumentType(correctedInvoiceID);

				if ((correctedInvoiceType == RRM.FakturaZaliczkowa) || (correctedInvoiceType == RRM.FakturaZaliczkowaKoncowa))
				{
					subQueryList.Add(new SubQuery("Pozycje dokumentu nowe", db.R("Szablony.6.InvoicesElements.sql"), GetCommonSQSqlParams(invoice)));

					SubQuery accurateSummaryQuery = new SubQuery("Tabela VAT nowa", db.R("Szablony.6.Invoices.Vat.sql"), false, GetCommonSQSqlParams(invoice, parRate))
					{
						AccurateSummary = true
					};

					subQueryList.Add(accurateSummaryQuery);
					subQueryList.Add(new SubQuery("Pozycje dokumentu stare", db.R("Szablony.7.InvoicesCorrElements.sql"), GetCommonSQSqlParams(invoice)));

					// The absolute gross value of the corrected advance is passed to the old VAT
					// script as @TotalGrossValue; a zero value is refused here with a message
					// instead of being passed on.
					decimal advanceGrossValue = InvDAO.GetGrossValue(correctedInvoiceID, InvoiceValueTypes.Absolut);
					if (advanceGrossValue == 0)
					{
						throw new Exception(T.R("Faktura zaliczkowa ma zerową wartość brutto. Nie można utworzyć korekty do takiej faktury."));
					}

					List<int> advanceInvoices = InvDAO.GetAllAdvanceInvoices(correctedInvoiceID);

					// The advance IDs are written into the script as text in place of @IDs. "0" is
					// used for an empty list so the text substituted in is never empty.
					string invoicesIDs = ListHelper.ToString(advanceInvoices);

					if (advanceInvoices.Count == 0)
					{
						invoicesIDs = "0";
					}

					string vatQueryFileName;

					if (correctedInvoiceType == RRM.FakturaZaliczkowaKoncowa)
					{
						vatQueryFileName = "Szablony.7.InvoicesCorrAdv.Vat.sql";
					}
					else
					{
						vatQueryFileName = "Szablony.7.InvoicesCorrAdv.Vat.Prec.sql";
					}

					SubQuery oldVatSummary = new SubQuery("Tabela VAT stara", db.R(vatQueryFileName).Replace("@IDs", invoicesIDs), false, GetCommonSQSqlParams(invoice, new SqlParameter("@TotalGrossValue", advanceGrossValue), new SqlParameter("@Rate", rate)));
					// This section sets IgnoreIDParam, as it selects by the spliced-in advance IDs
					// and not by the document's own ID.
					oldVatSummary.IgnoreIDParam = true;
					oldVatSummary.AccurateSummary = true;

					subQueryList.Add(oldVatSummary);
				}
				else
				{
					subQueryList.Add(new SubQuery("Pozycje dokumentu nowe", db.R("Szablony.6.InvoicesElements.sql"), GetCommonSQSqlParams(invoice)));

					SubQuery accurateSummaryQueryNew = new SubQuery("Tabela VAT nowa", db.R("Szablony.6.Invoices.Vat.sql"), false, GetCommonSQSqlParams(invoice, parRate))
					{
						AccurateSummary = true
					};

					subQueryList.Add(accurateSummaryQueryNew);
					subQueryList.Add(new SubQuery("Pozycje dokumentu stare", db.R("Szablony.7.InvoicesCorrElements.sql"), GetCommonSQSqlParams(invoice)));

					SubQuery accurateSummaryQueryOld = new SubQuery("Tabela VAT stara", db.R("Szablony.7.InvoicesCorr.Vat.sql"), false, GetCommonSQSqlParams(invoice, new SqlParameter("@Rate", rate))) {
						AccurateSummary = true
					};

					subQueryList.Add(accurateSummaryQueryOld);

					SubQuery accurateSummaryQuery = new SubQuery("Tabela VAT - zmiana", db.R("Szablony.7.InvoicesCorr.Vat.Diff.sql"), false, GetCommonSQSqlParams(invoice, new SqlParameter("@Rate", rate)))
					{
						AccurateSummary = true
					};

					subQueryList.Add(accurateSummaryQuery);

					// The difference sections need element IDs from both sides: ParentIDs from the
					// corrected invoice's diff and IDs from this correction's diff, each written
					// in place of @IDs with "0" standing in for an empty list. Both lists may
					// include −1 for added or removed lines.
					List<int> correctedElements = GetCorrectedElementsIDs(correctedInvoiceID);
					List<int> correctionElements = GetCorrectingElementsIDs(invoice.ID);

					string ids = ListHelper.ToString(correctionElements);

					if (correctionElements.Count == 0)
					{
						ids = "0";
					}

					subQueryList.Add(new SubQuery("Pozycje dokumentu nowe (różnica)", db.R("Szablony.6.InvoicesElements2.sql").Replace("@IDs", ids), GetCommonSQSqlParams(invoice)));

					SubQuery accurateSummaryQueryNew2 = new SubQuery("Tabela VAT nowa (różnica)", db.R("Szablony.6.Invoices.Vat2.sql").Replace("@IDs", ids), false, GetCommonSQSqlParams(invoice, new SqlParameter("@Rate", rate)))
					{
						AccurateSummary = true
					};

					subQueryList.Add(accurateSummaryQueryNew2);

					ids = ListHelper.ToString(correctedElements);

					if (correctedElements.Count == 0)
					{
						ids = "0";
					}

					subQueryList.Add(new SubQuery("Pozycje dokumentu stare (różnica)", db.R("Szablony.6.InvoicesElements2.sql").Replace("@IDs", ids), GetCommonSQSqlParams(invoice)));

					SubQuery accurateSummaryQueryOld2 = new SubQuery("Tabela VAT stara (różnica)", db.R("Szablony.6.Invoices.Vat2.sql").Replace("@IDs", ids), false, GetCommonSQSqlParams(invoice, new SqlParameter("@Rate", rate)))
					{
						AccurateSummary = true
					};

					subQueryList.Add(accurateSummaryQueryOld2);
				}
			}
			else if (DocHlpr.IsAdvance(DocType))
			{
				subQueryList.Add(new SubQuery("Pozycje dokumentu", db.R("Szablony.6.InvoicesElements.sql"), GetCommonSQSqlParams(invoice)));

				// The advance's share of its full gross value scales the VAT table. Example: an
				// advance of 300 on a gross value of 1200 gives 0.25; a zero gross value leaves
				// the factor at 1.0 and avoids dividing by zero. The net and VAT factors start
				// equal to it and may be changed by CalculateAdvanceFractions through ref.
				decimal grossValue = InvDAO.GetGrossValue(invoice.ID, InvoiceValueTypes.Absolut);

				decimal grossFraction = 1.0m;

				if (grossValue != 0)
				{
					grossFraction = invoice.Advance / grossValue;
				}

				decimal netFraction = grossFraction;
				decimal vatFraction = grossFraction;

				InvoiceHelper.CalculateAdvanceFractions(invoice, grossFraction, ref vatFraction, ref netFraction);

				SubQuery accurateSummaryQuery = new SubQuery("Tabela VAT", db.R("Szablony.11.AdvanceInvoices.Vat.sql"), false, GetCommonSQSqlParams(invoice, parRate, new SqlParameter("@GrossFraction", grossFraction), new SqlParameter("@NetFraction", netFraction), new SqlParameter("@VatFraction", vatFraction)))
				{
					AccurateSummary = true
				};

				subQueryList.Add(accurateSummaryQuery);
				// The same other-advances script is added twice, once with an empty sign and once
				// with "-", giving the template a positive and a negated version.
				subQueryList.Add(new SubQuery("Pozostałe zaliczki", db.R("Szablony.11.AdvanceInvoices.OtherInvoices.sql").Replace("@Sign", "")));
				subQueryList.Add(new SubQuery("Pozostałe zaliczki (-)", db.R("Szablony.11.AdvanceInvoices.OtherInvoices.sql").Replace("@Sign", "-")));
			}
			else
			{
				throw new Exception("unsupported type of document: " + DocType);
			}

			return subQueryList;
		}

		/// <summary>
		/// Puts together the parameters every section script receives, then appends the caller's
		/// extras at the end, so an extra parameter with the same name comes after the common one.
		/// A currency ID that finds no currency gives an empty short name.
		/// </summary>
		public SqlParameter[] GetCommonSQSqlParams(Invoice invoice, params SqlParameter[] additionalParameters)
		{
			List<SqlParameter> parameters = new List<SqlParameter>();
			parameters.Add(new SqlParameter("@DefaultCurrencyID", Ustawienia.DefaultCurrency.ID));
			parameters.Add(new SqlParameter("@IsForeignCurrency", invoice.IsForeignCurrencyInvoice));

			Currency currency = CurrencyDAO.Instance.GetCurrency(invoice.CurrencyID);
			parameters.Add(new SqlParameter("@Currency", currency?.ShortName ?? ""));
			Currency vatCurrency = CurrencyDAO.Instance.GetCurrency(invoice.VatCurrencyID);
			parameters.Add(new SqlParameter("@VatCurrency", vatCurrency?.ShortName ?? ""));

			parameters.Add(new SqlParameter("@precyzja", Ustawienia.InvoicePrecision));
			parameters.Add(new SqlParameter("@AllowItemNameChangeOnInvoices", Ustawienia.AllowItemNameChangeOnInvoices));

			int invoiceAlgorithm = invoice.Algorithm;

			// -1 means the invoice has no algorithm of its own; it is then taken from the global
			// prices mode, where Brutto gives the Brutto algorithm and any other mode Netto.
			if (invoiceAlgorithm == -1)
			{
				invoiceAlgorithm = Ustawienia.PricesMode == PricesModes.Brutto ? (int)InvoiceAlgorithms.Brutto : (int)InvoiceAlgorithms.Netto;
			}

			parameters.Add(new SqlParameter("@InvoiceAlgorithm", invoiceAlgorithm));

			parameters.AddRange(additionalParameters);

			return parameters.ToArray();
		}

		/// <summary>
		/// Builds the main printout query by replacing placeholders in the script text, not by
		/// binding SqlParameters: the UI language is quoted by hand, the template language and VAT
		/// rate go through SqlUtils.ToSQLString, and IDs are written as plain numbers. Types
		/// outside the three branches throw. Marked virtual, so derived managers may substitute
		/// their own query.
		/// </summary>
		public virtual string GeneratePrintoutQuery(Invoice invoice, string templateLanguage)
		{
			string query = "";

			if ((DocType == RRM.FakturaProforma) || (DocType == RRM.Faktura) || (DocType == RRM.Paragon))
			{
				query = db.R("Szablony.6.Invoices.sql");
				query = query.Replace("@Lang", "'" + T.Language + "'");
				query = query.Replace("@TemplateLang", SqlUtils.ToSQLString(templateLanguage));
				query = query.Replace("@InvoiceID", invoice.ID.ToString());
				query = query.Replace("@VatRate", SqlUtils.ToSQLString(CalculateVatCurrencyRate(invoice)));
				query = query.Replace("@VatCurrencyRateInfo", CurrencyHelper.GenerateDocumentCurrencyRateInfoAsSQL(invoice.VatCurrencyRateID));
				query = query.Replace("@CurrencyRateInfo", CurrencyHelper.GenerateDocumentCurrencyRateInfoAsSQL(invoice.CurrencyRateID));
			} else if (DocHlpr.IsAccountDocumentCorrection(DocType))
			{
				int correctedInvoiceID = InvDAO.GetRelatedInvoiceID(invoice);
				RRM correctedInvoiceType = InvDAO.GetDocumentType(correctedInvoiceID);

				if ((correctedInvoiceType == RRM.FakturaZaliczkowa) || (correctedInvoiceType == RRM.FakturaZaliczkowaKoncowa))
				{
					// For an advance chain, every advance's number is collected, and each distinct
					// short date is added once. Both lists are joined into text, passed through
					// SqlUtils.SecureString and quoted before replacing @CorrectedNumbers and
					// @CorrectedDates.
					List<int> invoiceIDs = InvDAO.GetAllAdvanceInvoices(correctedInvoiceID);

					List<string> invoiceNumbers = new List<string>();
					List<string> invoiceDates = new List<string>();

					foreach (int id in invoiceIDs)
					{
						invoiceNumbers.Add(InvDAO.GetNumber(id));

						string date = InvDAO.GetDocumentDate(id).ToShortDateString();

						if (!invoiceDates.Contains(date))
						{
							invoiceDates.Add(date);
						}
					}

					string correctedNumbers = ListHelper.ToString(invoiceNumbers);
					string correctedDates = ListHelper.ToString(invoiceDates);

					query = db.R("Szablony.7.InvoicesCorrAdv.sql");
					query = query.Replace("@Lang", "'" + T.Language + "'");
					query = query.Replace("@TemplateLang", SqlUtils.ToSQLString(templateLanguage));
					query = query.Replace("@InvoiceID", invoice.ID.ToString());
					query = query.Replace("@VatCurrencyRateInfo", CurrencyHelper.GenerateDocumentCurrencyRateInfoAsSQL(invoice.VatCurrencyRateID));
					query = query.Replace("@VatRate", SqlUtils.ToSQLString(CalculateVatCurrencyRate(invoice)));
					query = query.Replace("@CurrencyRateInfo", CurrencyHelper.GenerateDocumentCurrencyRateInfoAsSQL(invoice.CurrencyRateID));
					query = query.Replace("@CorrectedNumbers", "'" + SqlUtils.SecureString(correctedNumbers) + "'");
					query = query.Replace("@CorrectedDates", "'" + SqlUtils.SecureString(correctedDates) + "'");
				}
				else
				{
					// RRM.KorektaParagonu has its own script; every other correction outside
					// advance chains uses the invoice correction script with the same placeholders
					// plus @DefaultCurrencyID.
					if (DocType == RRM.KorektaParagonu)
					{
						query = db.R("Szablony.18.ReceiptCorr.sql");
					}
					else
					{
						query = db.R("Szablony.7.InvoicesCorr.sql");
					}

					query = query.Replace("@Lang", "'" + T.Language + "'");
					query = query.Replace("@TemplateLang", SqlUtils.ToSQLString(templateLanguage));
					query = query.Replace("@InvoiceID", invoice.ID.ToString());
					query = query.Replace("@VatCurrencyRateInfo", CurrencyHelper.GenerateDocumentCurrencyRateInfoAsSQL(invoice.VatCurrencyRateID));
					query = query.Replace("@VatRate", SqlUtils.ToSQLString(CalculateVatCurrencyRate(invoice)));
					query = query.Replace("@CurrencyRateInfo", CurrencyHelper.GenerateDocumentCurrencyRateInfoAsSQL(invoice.CurrencyRateID));
					query = query.Replace("@DefaultCurrencyID", Ustawienia.DefaultCurrency.ID.ToString());
				}
			}
			else if (DocHlpr.IsAdvance(DocType))
			{
				// The advance script receives neither @VatRate nor @DefaultCurrencyID; only the
				// placeholders below are replaced.
				query = db.R("Szablony.11.AdvanceInvoices.sql");

				query = query.Replace("@InvoiceID", invoice.ID.ToString());
				query = query.Replace("@VatCurrencyRateInfo", CurrencyHelper.GenerateDocumentCurrencyRateInfoAsSQL(invoice.VatCurrencyRateID));
				query = query.Replace("@CurrencyRateInfo", CurrencyHelper.GenerateDocumentCurrencyRateInfoAsSQL(invoice.CurrencyRateID));
				query = query.Replace("@Lang", "'" + T.Language + "'");
				query = query.Replace("@TemplateLang", SqlUtils.ToSQLString(templateLanguage));
			}
			else
			{
				throw new Exception("unsupported type of document: " + DocType);
			}

			return query;
		}

		/// <summary>
		/// Maps DocType to a template category: RRM.Faktura and RRM.FakturaProforma share one, as
		/// do both advance types. Any other type throws DocumentTypeException.
		/// </summary>
		public override TemplateType GetTemplateType()
		{
			if (DocType == RRM.Faktura || DocType == RRM.FakturaProforma)
				return TemplateType.Faktury;
			else if (DocType == RRM.KorektaFaktury)
				return TemplateType.KorektyFaktur;
			else if (DocType == RRM.Paragon)
				return TemplateType.Paragony;
			else if (DocType == RRM.KorektaParagonu)
				return TemplateType.KorektyParagonów;
			else if (DocType == RRM.FakturaZaliczkowa || DocType == RRM.FakturaZaliczkowaKoncowa)
				return TemplateType.FakturyZaliczkowe;

			throw new DocumentTypeException(DocType);
		}

		/// <summary>
		/// True as soon as one related RRM.Paragon document is fiscally printed; no related
		/// receipts gives false.
		/// </summary>
		public bool IsInvoiceToFiscalReceipt(Invoice invoice)
		{
			List<DocumentID> receipts = InvDAO.FindRelatedDocuments(invoice.DocumentID, RRM.Paragon);

			foreach (DocumentID receiptID in receipts)
			{
				if (InvDAO.IsFiscallyPrinted(receiptID))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Only an RRM.Paragon manager can answer true, and only when the receipt is linked to an
		/// advance or final advance invoice (a result other than −1).
		/// </summary>
		internal bool IsAdvanceReceipt(int DocID)
		{
			return DocType == RRM.Paragon && InvDAO.FindRelatedDocument(DocID, RRM.Paragon, RRM.FakturaZaliczkowa, RRM.FakturaZaliczkowaKoncowa) != -1;
		}

		/// <summary>
		/// Returns the ID of the correction to open; isNew tells the caller whether it was just
		/// generated or already existed.
		/// </summary>
		internal int CreateInvoiceCorrection(int srcInvoiceID, out bool isNew)
		{
			isNew = true;

			int correctedInvoiceID = srcInvoiceID;

			// Corrections of advance invoices attach to the last document in the advance chain,
			// and the user is told when that differs from the document they chose.
			if ((DocHlpr.IsAdvance(InvDAO.GetDocumentType(correctedInvoiceID))))
			{
				correctedInvoiceID = InvDAO.GetLastAdvanceInvoice(srcInvoiceID);

				if (correctedInvoiceID != srcInvoiceID)
				{
					MsgBox.ShowInfo("Korekta faktury zostanie powiązana z ostatnim dokumentem zaliczki: @1", InvDAO.GetNumber(correctedInvoiceID));
				}
			}


			int previousCorrection = InvDAO.FindLastCorrectionForInvoice(correctedInvoiceID, InvDAO.GetDocumentType(correctedInvoiceID));

			// When a correction already exists, answering No opens it unchanged. Any other answer
			// continues, and the new correction is generated from the previous correction rather
			// than from the original invoice, so corrections form a chain.
			if ((previousCorrection != -1) && (MsgBox.ShowQuestion("Dla dokumentu @1 już istnieje faktura korygująca @2. Naciśnij TAK aby wygenerować kolejną fakturę korygującą dla dokumentu @1, naciśnij NIE jeśli chcesz otworzyć istniejący dokument @2.", InvDAO.GetNumber(correctedInvoiceID), InvDAO.GetNumber(previousCorrection)) == System.Windows.Forms.DialogResult.No))
			{
				isNew = false;
				return previousCorrection;
			}

			if (previousCorrection != -1)
			{
				correctedInvoiceID = previousCorrection;
			}

			return InvDAO.GenerateInvoiceCorrection(correctedInvoiceID, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
		}

		/// <summary>
		/// Returns the new final advance invoice's ID, or −1 after a warning when the source is not
		/// an RRM.FakturaZaliczkowa, already has a final invoice, or has been corrected.
		/// </summary>
		internal int CreateFinalAdvanceInvoice(int id)
		{
			RRM documentType = InvDAO.GetDocumentType(id);
			if (documentType != RRM.FakturaZaliczkowa)
			{
				MsgBox.ShowWarning("Nie można utworzyć faktury zaliczkowej końcowej dla dokumentu @1.", InvDAO.GetNumber(id));
				return -1;
			}

			RRM finalInvoiceType = RRM.FakturaZaliczkowaKoncowa;

			// A user-defined advance type produces its configured related type instead of the
			// built-in final advance type.
			if (!documentType.IsBasicType())
			{
				finalInvoiceType = (RRM)DocumentTypeManager.Instance[documentType].RelatedTypeID;
			}

			int alreadyExistingAdvanceInvoice = InvDAO.GetFinalAdvanceInvoice(id);

			if (alreadyExistingAdvanceInvoice != -1)
			{
				MsgBox.ShowWarning("Dla dokumentu @1 już została utworzona faktura zaliczkowa końcowa: @2.", InvDAO.GetNumber(id), InvDAO.GetNumber(alreadyExistingAdvanceInvoice));
				return -1;
			}

			Invoice src = (Invoice)InvDAO.GetDocument(new DocumentID(id, documentType));

			if (InvDAO.IsAdvanceCorrected(src))
			{
				MsgBox.ShowWarning("Dla dokumentu @1 została już utworzona faktura korygująca.", InvDAO.GetNumber(id));
				return -1;
			}

			return InvDAO.CreateAdvanceInvoice(id, finalInvoiceType, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
		}

		/// <summary>
		/// The two flags are handled as alternatives: the payments branch runs when its flag is set
		/// and the setting is on; only otherwise is DocumentGeneration checked. The status-changed
		/// event fires in every case, even when nothing was updated.
		/// </summary>
		internal void UpdateStatus(int invoiceID, UpdateInvoiceStatusTypes flags)
		{
			if (flags.HasFlag(UpdateInvoiceStatusTypes.PaymentsUpdated) && Ustawienia.UpdateInvoiceStatusBasedOnPaymentDocuments)
			{
				decimal realizationAmount = InvDAO.GetInvoicePaymentRealization(invoiceID, InvDAO.GetDocumentType(invoiceID));

				InvoiceStatusSetUpActions action = GetStatusActionForPaymentRealizationAmount(invoiceID, realizationAmount);

				// An empty status name means no status is configured for the action, and the
				// invoice is left as it is.
				string status = db.SqlString("Invoices.MatchStatusNameForAction.sql", new SqlParameter("@Action", action));

				if (status != "")
				{
					InvDAO.Update(invoiceID, "InvoiceStatus", status);
				}
			} else if (flags.HasFlag(UpdateInvoiceStatusTypes.DocumentGeneration))
			{
				RRM type = InvDAO.GetDocumentType(invoiceID);

				// If any sales document (invoice, advance, final advance or receipt) was generated
				// from this document, the configured generated status is applied. If none remains,
				// a document still carrying that status goes back to the default status, so
				// another status set in the meantime is kept.
				var generatedSellDocuments = InvDAO.FindRelatedDocuments(new DocumentID(invoiceID, type), RRM.Faktura, RRM.FakturaZaliczkowa, RRM.FakturaZaliczkowaKoncowa, RRM.Paragon);

				string status = InvDAO.GetStatusNameForAction(InvoiceStatusSetUpActions.FireIfSellDocGenerated);

				if (generatedSellDocuments.Count > 0)
				{
					if (status != "")
					{
						InvDAO.Update(invoiceID, "InvoiceStatus", status);
					}
				} else
				{
					if (generatedSellDocuments.Count == 0)
					{
						if (InvDAO.GetInvoiceStatus(invoiceID) == status)
						{
							string defaultStatus = InvDAO.GetStatusNameForAction(InvoiceStatusSetUpActions.Default);

							if (defaultStatus != "")
							{
								InvDAO.Update(invoiceID, "InvoiceStatus", defaultStatus);
							}
						}
					}
				}
			}
			DocumentEventManager.Instance.FireInvoiceFieldChanged(this, invoiceID, InvDAO.GetDocumentType(invoiceID), DocumentEvents.EventArg.DocumentFields.Status);
		}

		/// <summary>
		/// Maps what is left to pay to a status action. Example with a gross value of 1000: 1000
		/// left keeps Default, 400 gives FireIfPartialyPaid, 0 gives FireIfFullyPaid and −50 gives
		/// FireIfOverPaid.
		/// </summary>
		internal InvoiceStatusSetUpActions GetStatusActionForPaymentRealizationAmount(int invoiceID, decimal amount)
		{
			InvoiceStatusSetUpActions action = InvoiceStatusSetUpActions.Default;

			// The realization amount is what remains to be paid: 0 means paid in full and a
			// negative amount means overpaid. A positive amount equal to the gross value means
			// nothing is paid yet, so the default status stays.
			if (amount > 0)
			{
				action = (amount == InvDAO.GetGrossValue(invoiceID, InvoiceValueTypes.Diff, false)) ? InvoiceStatusSetUpActions.Default : InvoiceStatusSetUpActions.FireIfPartialyPaid;
			}
			else if (amount == 0)
			{
				action = InvoiceStatusSetUpActions.FireIfFullyPaid;
			}
			else if (amount < 0)
			{
				action = InvoiceStatusSetUpActions.FireIfOverPaid;
			}

			return action;
		}

		/// <summary>
		/// Shortcut without a line flag and with absolutValue false, so correction results are
		/// differences.
		/// </summary>
		internal decimal ValueForRate(ValueForRateTypes type, int invoiceID, decimal rate, VatRateOptions opt, bool foreignCurrency, decimal netFraction, decimal vatFraction)
		{
			return ValueForRate(type, invoiceID, rate, opt, foreignCurrency, netFraction, vatFraction, "", false);
		}

		/// <summary>
		/// Shortcut with absolutValue false, so a correction yields its difference from the source
		/// invoice.
		/// </summary>
		internal decimal ValueForRate(ValueForRateTypes type, int invoiceID, decimal rate, VatRateOptions opt, bool foreignCurrency, decimal netFraction, decimal vatFraction, string lineFlag)
		{
			return ValueForRate(type, invoiceID, rate, opt, foreignCurrency, netFraction, vatFraction, lineFlag, false);
		}

		/// <summary>
		/// Returns the net or VAT total of one VAT rate (or line flag) for an invoice, always
		/// rounded with precision 2 in the scripts. A correction of RRM.KorektaFaktury returns its
		/// value minus the source's unless absolutValue is set, and advance documents are scaled by
		/// the given fractions.
		/// </summary>
		internal decimal ValueForRate(ValueForRateTypes type, int invoiceID, decimal rate, VatRateOptions opt, bool foreignCurrency, decimal netFraction, decimal vatFraction, string lineFlag, bool absolutValue)
		{
			if (type == ValueForRateTypes.Netto_LineFlag || type == ValueForRateTypes.Vat_LineFlag)
			{
				if (Str.IsEmpty(lineFlag))
				{
					throw new Exception("No line flag specified!");
				}
			}

			decimal discountRate = 1;

			// A discount-rate factor is only computed when values are wanted in the default
			// currency (foreignCurrency false) but the document is in a foreign currency; the
			// factor recalculates one unit using the document's own currency and rate. Otherwise
			// it stays 1.
			if (!foreignCurrency && Dao.IsForeignCurrencyDocument(invoiceID, Dao.GetDocumentType(invoiceID)))
			{
				discountRate = CurrencyHelper.Recalculate(1, Dao.GetCurrencyID(invoiceID), Ustawienia.DefaultCurrency.ID, Dao.GetCurrencyRateID(invoiceID));
			}

			string sqlFile = "";

			if (type == ValueForRateTypes.Vat)
			{
				sqlFile = "Invoices.VatValueForRate_JPK2.sql";
			} else if (type == ValueForRateTypes.Netto)
			{
				sqlFile = "Invoices.NetValueForRate_JPK2.sql";
			} else if (type == ValueForRateTypes.Netto_LineFlag)
			{
				sqlFile = "Invoices.NetValueForLineFlag.sql";
			} else if (type == ValueForRateTypes.Vat_LineFlag)
			{
				sqlFile = "Invoices.VatValueForLineFlag.sql";
			} else
			{
				throw new Exception("Unsupported type of ValueForRateTypes " + type.ToString());
			}

			// The line flag is written into the script text as a placeholder, while the other
			// values are bound as parameters. A result of −1 is taken as a failure and raised with
			// db.LastError.
			decimal value = db.SqlDecQ(db.R(sqlFile).Replace("@LineFlag", lineFlag), new SqlParameter("@InvoiceID", invoiceID), new SqlParameter("@Rate", rate), new SqlParameter("@IsForeignCurrency", foreignCurrency), new SqlParameter("@OptionFlag", SqlUtils.Nullable((int)opt)), new SqlParameter("@precyzja", 2), db.Par("@DiscountRate", discountRate));

			if (value == -1)
			{
				throw new VatRateException(db.LastError);
			}

			RRM docType = InvDAO.GetDocumentType(invoiceID);

			// jeżeli jest to dokument typu FV → FV korygująca, to FV korygująca jako element powiązany powinna zwrócić 0, więc wartość ujemna
			if ((docType == RRM.KorektaFaktury) && (!absolutValue))
			{
				// A correction without a source returns its own value. Otherwise the source is
				// evaluated with absolutValue true, so the recursion stops at one level. Example:
				// correction 800 against source 1000 gives −200.
				int srcID = InvDAO.GetRelatedInvoiceID(invoiceID, docType);

				if (srcID == -1)
				{
					return value;
				}

				RRM srcType = InvDAO.GetDocumentType(srcID);

				if (DocHlpr.IsAdvance(srcType))
				{
					Invoice src = (Invoice)InvDAO.GetDocument(new DocumentID(srcID, srcType));

					if (src == null)
					{
						ExceptionHelper.ThrowLMExceptionSoft("No source invoice for Invoice Correction: " + invoiceID);
					}

					// For an advance source, both fractions become its DiffAllAdvances gross over
					// its absolute gross, for example 600 / 1200 = 0.5, so the source's value is
					// scaled before it is subtracted.
					decimal absolutGross = InvDAO.GetGrossValue(srcID, InvoiceValueTypes.Absolut, false);
					netFraction = vatFraction = InvDAO.GetGrossValue(srcID, InvoiceValueTypes.DiffAllAdvances, false)/ absolutGross;
				}

				decimal newValue = ValueForRate(type, srcID, rate, opt, foreignCurrency, netFraction, vatFraction, lineFlag, true);
				return value - newValue;
			}

			if (DocHlpr.IsAdvance(docType))
			{
				// Only Netto uses netFraction; Vat and both line-flag types all use vatFraction.
				if (type == ValueForRateTypes.Netto)
				{
					value *= netFraction;
				} else
				{
					value *= vatFraction;
				}
			}

			return value;
		}

		/// <summary>
		/// True when the partner sales document already has an RRM.Sprzedaz document: for an
		/// invoice the partner is its related receipt, and for a receipt its related invoice. Any
		/// other docType returns false.
		/// </summary>
		public bool CheckWZExistForRelatedSellDocument(int docID, RRM docType)
		{
			int relatedID = -1;

			if (docType == RRM.Faktura)
			{
				int paragonID = InvDAO.FindRelatedDocument(docID, docType, RRM.Paragon);
				relatedID = paragonID;

				if (paragonID != -1)
				{
					int wzID = InvDAO.FindRelatedDocument(relatedID, RRM.Paragon, RRM.Sprzedaz);
					if (wzID != -1)
					{
						return true;
					}
				}
			}

			if (docType == RRM.Paragon)
			{
				int fakturaID = InvDAO.FindRelatedDocument(docID, docType, RRM.Faktura);
				relatedID = fakturaID;

				if (fakturaID != -1)
				{
					int wzID = InvDAO.FindRelatedDocument(relatedID, RRM.Faktura, RRM.Sprzedaz);
					if (wzID != -1)
					{
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Returns the new RRM.Sprzedaz document's ID, or −1 without creating one when the document
		/// is tied to a rental or rental return, the warehouse module is off, it or its partner
		/// already has one, or the user declines.
		/// </summary>
		internal int AutoGenerateWz(int docID, RRM docType)
		{
			if (InvDAO.FindRelatedDocument(docID, docType, RRM.Wypozyczenie, RRM.ZwrotWypozyczenia) != -1)
			{
				return -1;
			}

			if (ModuleManager.IsWarehouseActive())
			{
				int wzID = InvDAO.FindRelatedDocument(docID, docType, RRM.Sprzedaz);
				if (wzID == -1)
				{
					if (CheckWZExistForRelatedSellDocument(docID, docType))
					{
						return -1;
					}

					// The user is asked only when the setting is Ask; any other setting value
					// generates without asking.
					if ((Ustawienia.AutoGenerateWZ == AutoNeverAsk.Ask) && MsgBox.ShowQuestion("Czy chcesz teraz wygenerować dokument WZ?") == System.Windows.Forms.DialogResult.No)
					{
						return -1;
					}

					IDocumentDAO sellDAO = DocumentDAOFactory.CreateDAO(RRM.Sprzedaz);

					wzID = InvDAO.GenerateWZFromInvoiceTypeDocument(docID, RRM.Sprzedaz, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);

					// The remark depends on the source type; other types get no remark.
					if (docType == RRM.Paragon)
					{
						sellDAO.SetDocumentRemarks(wzID, T.R("Dokument utworzony automatycznie na podstawie paragonu"));
					}

					if (docType == RRM.Faktura)
					{
						sellDAO.SetDocumentRemarks(wzID, T.R("Dokument utworzony automatycznie na podstawie faktury"));
					}

					return wzID;
				}
			}
			return -1;
		}

		/// <summary>
		/// Returns the generated invoice's ID. Customer discounts are only offered when the setting
		/// is on, all given documents belong to exactly one account and discounts apply to them,
		/// and they are used only when the user answers Yes.
		/// </summary>
		internal int GenerateInvoiceFromWZ(RRM invoiceType, int warehouseID, int userID, bool onlyUninvoicedElements, bool useRaisedPrices, int[] aWZ, int[] srcElements)
		{
			DocumentDAO dao = (DocumentDAO)DocumentDAOFactory.CreateDAO(RRM.Sprzedaz);

			bool useDiscounts = false;

			if (Ustawienia.UseDiscounts && (dao.AccountCntForDocuments(aWZ) == 1))
			{
				if (DiscountDAO.Instance.AreDiscountsApplicableToDocuments(aWZ))
				{
					if (MsgBox.ShowQuestion("Czy uwzględnić rabaty kontrahenta na generowanej fakturze?") == System.Windows.Forms.DialogResult.Yes)
					{
						useDiscounts = true;
					}
				}
			}

			return InvDAO.GenerateInvoiceFromWZ(invoiceType, warehouseID, userID, onlyUninvoicedElements, useRaisedPrices, useDiscounts, aWZ, srcElements);
		}

		/// <summary>
		/// Fills three value pairs from the DAO; each pair's calls differ only in the last boolean
		/// argument, which picks which of the two properties it fills.
		/// </summary>
		internal void FillDocumentValues(ref Invoice invoice)
		{
			invoice.GrossValue = InvDAO.GetGrossValue(invoice.ID, InvoiceValueTypes.Diff, true);
			invoice.GrossValueDC = InvDAO.GetGrossValue(invoice.ID, InvoiceValueTypes.Diff, false);
			invoice.VatValue = InvDAO.GetVatValue(invoice.ID, false, true);
			invoice.VatValueDC = InvDAO.GetVatValue(invoice.ID, false, false);
			invoice.NetValue = InvDAO.GetNetValue(invoice.ID, false, true);
			invoice.NetValueDC = InvDAO.GetNetValue(invoice.ID, false, false);
		}

		/// <summary>
		/// Looks up the rate for the invoice currency on rateDate. When none is found (−1), or the
		/// invoice already uses it, nothing is written; otherwise the rate ID is saved and element
		/// currency prices are recalculated from it.
		/// </summary>
		public void UpdateCurrencyRateAndRecalculate(int invID, DateTime rateDate)
		{
			Invoice invoice = (Invoice)InvDAO.GetDocument(invID);
			int rateID = CurrencyHelper.GetCurrencyRate(invoice.CurrencyID, rateDate);

			if (rateID != -1)
			{
				CurrencyRate currencyRate = CurrencyDAO.Instance.GetRateDetailed(rateID);

				if (invoice.CurrencyRateID != currencyRate.ID)
				{
					InvDAO.SetCurrencyRateID(invID, currencyRate.ID);
					InvDAO.RecalculateCurrencyPriceForElements(invID, currencyRate.ID, false);
				}
			}
		}

		/// <summary>
		/// Flag values can be combined; 3 asks for corrected invoices to be diffed with amount
		/// differences computed.
		/// </summary>
		[Flags]
		public enum GetElementsDiffFlags
		{
			None = 0,
			ReturnCorrectedInvoiceAsDiff = 1,
			DiffAmounts = 2
		}

		/// <summary>
		/// Tells UpdateStatus why it was called; the values are checked with HasFlag, and when both
		/// are given with the payment setting on, only the payments branch runs.
		/// </summary>
		internal enum UpdateInvoiceStatusTypes
		{
			PaymentsUpdated = 1,
			DocumentGeneration = 2
		}

		/// <summary>
		/// Picks the script ValueForRate runs; the two line-flag types need a non-empty lineFlag,
		/// and only Netto is scaled by the net fraction on advance documents.
		/// </summary>
		internal enum ValueForRateTypes
		{
			Netto = 0,
			Vat = 1,
			Netto_LineFlag = 2,
			Vat_LineFlag = 3
		}
	}
}
