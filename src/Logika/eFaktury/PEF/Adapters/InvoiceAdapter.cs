/*
 * Converts invoices in both directions between the program's own Invoice documents, stored through
 * InvoiceDAO, and the UBL invoice model used for PEF exchange. Each adapter works in one
 * direction, set by its constructor. The UblInvoice constructor checks the incoming document and
 * enables ToSelvaRioInvoice, which resolves or creates currencies, contractors, units, articles,
 * payment types and cost groups, then writes a new purchase invoice field by field and line by
 * line. The Invoice constructor loads the seller, buyer, currency and elements from the database
 * and validates them, and enables ToUblInvoice, which builds the whole UBL tree in memory. Two
 * custom item properties written on export carry the unit of measure and the service flag, and the
 * import reads the unit back from them.
 */
using System;
using System.Collections.Generic;
using magazyn.Commons.Utils;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.eFaktury.PEF.Exceptions;
using magazyn.Logika.eFaktury.PEF.Model.Ubl;
using ValueType = magazyn.Logika.eFaktury.PEF.Model.Ubl.ValueType;
using magazyn.Logika.Helpers;
using magazyn.Logika.Managers.Documents;
using magazyn.Logika.Model;
using magazyn.Logika.Model.Currencies;
using magazyn.Logika.Model.Documents.Invoices;
using magazyn.Logika.Model.Elements;
using magazyn.Logika.Model.Items;

namespace magazyn.Logika.eFaktury.PEF.Adapters
{
    /// <summary>
    /// Holds one source document plus the data loaded for it; an instance made from a UblInvoice
    /// has only m_ublInvoice set, and one made from an Invoice has every other field set, so each
    /// conversion method first checks that its own source is present.
    /// </summary>
    class InvoiceAdapter
    {
        /// <summary>
        /// Property names that ToUblInvoice writes into each line's AdditionalItemProperty and that
        /// ExtractItemID matches on import, so both sides must use the same strings.
        /// </summary>
        const string AdditionalItemProperty_UnitOfMeasure = "_SELVARIO_UNIT_OF_MEASURE_";
        const string AdditionalItemProperty_IsService = "_SELVARIO_IS_SERVICE_";

        /// <summary>
        /// Set only by the UBL constructor; ToSelvaRioInvoice throws when it is null.
        /// </summary>
        private UblInvoice m_ublInvoice;
        /// <summary>
        /// Set only by the Invoice constructor, together with the four fields below, which are all
        /// loaded before ValidateInvoice runs.
        /// </summary>
        private Invoice m_invoice;
        private Contractor m_seller;
        private Contractor m_buyer;
        private Currency m_currency;
        private List<InvoiceElement> m_invoiceElements;


        /// <summary>
        /// Each adapter creates its own DAO, manager and rate proxy; the import uses m_dao to
        /// create and fill the document and m_nbp to fetch currency rates.
        /// </summary>
        InvoiceDAO m_dao = new InvoiceDAO();
        InvoiceManager m_manager = new InvoiceManager(RRM.Faktura);
        NBPproxy m_nbp = new NBPproxy();

        /// <summary>
        /// Validation runs at construction, so an unsupported UBL document fails here rather than
        /// partway through an import.
        /// </summary>
        public InvoiceAdapter(UblInvoice invoice)
        {
            m_ublInvoice = invoice;
            ValidateUblInvoice();
        }

        /// <summary>
        /// A CompanyID of -1 means the invoice names no issuing company, so the main company
        /// account for the invoice's warehouse becomes the seller. All data is loaded before
        /// ValidateInvoice, which throws if any of it is missing.
        /// </summary>
        public InvoiceAdapter(Invoice invoice)
        {
            m_invoice = invoice;
            int sellerID = m_invoice.CompanyID == -1 ? ContractorDAO.Instance.GetMainCompanyAccountID(true, invoice.WarehouseID) : m_invoice.CompanyID;
            m_seller = ContractorDAO.Instance.GetContractor(sellerID);
            m_buyer = ContractorDAO.Instance.GetContractor(invoice.ContractorID);
            m_currency = CurrencyDAO.Instance.GetCurrency(m_invoice.CurrencyID);
            m_invoiceElements = m_dao.GetInvoiceElements(m_invoice.ID);
            ValidateInvoice();
        }

        /// <summary>
        /// Requires the UBL constructor. The warehouse passed in may be replaced by that of a
        /// referenced invoice. Lookups and record creation happen before the document row exists,
        /// so contractors, units or cost groups created there stay even if the import later fails.
        /// Returns the target with its new database ID.
        /// </summary>
        public Invoice ToSelvaRioInvoice(int warehouseID)
        {
            if (m_ublInvoice == null)
            {
                throw new Exception("no source invoice");
            }

            Invoice target = new Invoice();

            target.IssuedDate = m_ublInvoice.IssueDate.Value;
            // TaxPointDate is optional in UBL; when absent the sale date falls back to the issue
            // date.
            target.Date = m_ublInvoice.TaxPointDate != null ? m_ublInvoice.TaxPointDate.Value : target.IssuedDate;
            target.PaymentDate = m_ublInvoice.DueDate.Value;
            target.WarehouseID = warehouseID;
            target.Number = m_ublInvoice.ID.Value;

            // Only type code "380" is imported, as a purchase invoice; "386" gets its own message
            // naming the advance purchase type, and any other code is reported by its value.
            switch (m_ublInvoice.InvoiceTypeCode.Value)
	        {
                case "386":
                    throw new PefLogicException(Str.FormatMessage(T.R("Nieobsługiwany typ faktury: @1"), T.R("faktura zaliczkowa - zakupowa")));
                case "380":
                    target.Type = RRM.FakturaZakupowa;
                    break;
                default:
                    throw new PefLogicException(Str.FormatMessage(T.R("Nieobsługiwany typ faktury: @1"), m_ublInvoice.InvoiceTypeCode.Value));
	        }

            // Notes are joined in order, each followed by a newline; Remarks starts empty, so
            // notes "A" and "B" give "A", newline, "B", newline.
            if (m_ublInvoice.Note != null)
            {
                foreach (NoteType note in m_ublInvoice.Note)
                {
                    target.Remarks += note.Value + Environment.NewLine;
                }
            }

            // ExtractCurrencyID may ask the user to create a missing currency and throws if none
            // results.
            target.CurrencyID = ExtractCurrencyID(m_ublInvoice.DocumentCurrencyCode.Value);

            // The VAT currency is set only when the document names a separate tax currency;
            // otherwise the target keeps its existing value.
            if (m_ublInvoice.TaxCurrencyCode != null)
            {
                target.VatCurrencyID = ExtractCurrencyID(m_ublInvoice.TaxCurrencyCode.Value);
            }

            // When a referenced invoice already exists in another warehouse, the new document
            // moves there and the user is told; with several such references the last one wins.
            // This must run before the cost group lookup and CreateDocument, which both use
            // target.WarehouseID.
            if (m_ublInvoice.BillingReference != null)
            {
                foreach (BillingReferenceType reference in m_ublInvoice.BillingReference)
                {
                    if (reference.InvoiceDocumentReference != null)
                    {
                        int originalInvoice = m_dao.FindDocumentByName(reference.InvoiceDocumentReference.ID.Value);
                        if (originalInvoice != -1)
                        {
                            int warehouseIDOfOriginal = m_dao.GetDocumentWarehouseID(originalInvoice);
                            if (warehouseIDOfOriginal != target.WarehouseID)
                            {
                                MsgBox.ShowInfo("Uwaga: dokument zostanie utworzony w magazynie @1, gdyż powiązana faktura istnieje w tym magazynie.",
                                    Logika.DAO.SelvaRioDAO.Instance.GetWarehouseName(warehouseIDOfOriginal));
                                target.WarehouseID = warehouseIDOfOriginal;
                            }
                        }
                    }
                }
            }


            if (m_ublInvoice.AccountingCost != null)
            {
                // Cost groups are found or created by name within the final warehouse.
                target.GroupOfCostsID = GroupOfCostDAO.Instance.FindOrCreate(m_ublInvoice.AccountingCost.Value, target.WarehouseID);
            }

            // The seller in the UBL document is the contractor of this purchase invoice and is
            // flagged as a supplier if not already.
            target.ContractorID = ExtractAccountID(m_ublInvoice.AccountingSupplierParty.Party);
            if (!ContractorDAO.Instance.IsSupplier(target.ContractorID))
            {
                Logika.DAO.ContractorDAO.Instance.SetSupplier(target.ContractorID, true);
            }

            if (m_ublInvoice.PaymentMeans != null)
            {
                // Without PaymentMeans the payment type keeps its default; ExtractPaymentID itself
                // may also return -1.
                target.PaymentTypeID = ExtractPaymentID(m_ublInvoice.PaymentMeans);
            }

            // The document row is created here, and the fields below are written to it one by one.
            // Any exception after this point deletes the partly filled document and is rethrown.
            target.ID = m_dao.CreateDocument(target.Type, target.WarehouseID, Ustawienia.IdUzytkownika);

            try
            {
                // The invoice currency is written only for a foreign-currency invoice.
                if (target.IsForeignCurrencyInvoice)
                {
                    m_dao.SetCurrencyID(target.ID, target.CurrencyID);
                }
                m_dao.SetDocumentAccount(target.ID, target.ContractorID);
                m_dao.SetPaymentType(target.ID, target.PaymentTypeID);
                m_dao.SetPaymentDate(target.ID, target.PaymentDate);
                // A cost group is written only when one was resolved to a positive ID.
                if (target.GroupOfCostsID > 0)
                {
                    m_dao.SetGroupOfCost(target.ID, target.GroupOfCostsID);
                }
                if (target.IsVatForeignCurrencyInvoice)
                {
                    m_dao.SetVatCurrencyID(target.ID, target.VatCurrencyID);
                }
                if (!Str.IsEmpty(target.Remarks))
                {
                    m_dao.SetDocumentRemarks(target.ID, target.Remarks);
                }
                m_dao.SetIssuedDate(target.ID, target.IssuedDate);
                m_dao.SetSellDate(target.ID, target.Date);
                m_dao.SetDocumentNumber(target.ID, target.Number);

                // The rate from the default currency to the invoice currency is fetched through
                // m_nbp; ExistsCurrencyRate can fill rate.ID from a stored rate, and only an
                // unknown rate is saved. The ID is also kept on target because every line below
                // recalculates prices with it.
                if (target.IsForeignCurrencyInvoice)
                {
                    CurrencyRate rate = m_nbp.GetCurrencyRate(Ustawienia.DefaultCurrency.ID, target.CurrencyID);
                    if (!CurrencyDAO.Instance.ExistsCurrencyRate(ref rate))
                    {
                        rate.ID = CurrencyDAO.Instance.SaveCurrencyRate(rate);
                    }
                    m_dao.SetCurrencyRateID(target.ID, rate.ID);
                    target.CurrencyRateID = rate.ID;
                }

                if (target.IsVatForeignCurrencyInvoice)
                {
                    // The VAT rate goes from the VAT currency to the invoice currency and is
                    // stored only on the document, not on target.
                    CurrencyRate rate = m_nbp.GetCurrencyRate(target.VatCurrencyID, target.CurrencyID);
                    if (!CurrencyDAO.Instance.ExistsCurrencyRate(ref rate))
                    {
                        rate.ID = CurrencyDAO.Instance.SaveCurrencyRate(rate);
                    }
                    m_dao.SetVatCurrencyRateID(target.ID, rate.ID);
                }

                // Each UBL line becomes one saved element, processed in document order.
                foreach (var line in m_ublInvoice.InvoiceLine)
                {
                    InvoiceElement elem = new InvoiceElement();

                    // Line notes become the element comment, joined the same way as document
                    // notes.
                    if (line.Note != null)
                    {
                        foreach (NoteType note in line.Note)
                        {
                            elem.Comment += note.Value + Environment.NewLine;
                        }
                    }
                    // Amount
                    elem.Amount = line.InvoicedQuantity.Value;
                    // ArticleID
                    elem.ArticleID = ExtractItemID(line.Item, target.WarehouseID, line.InvoicedQuantity.unitCode);
                    // vat rate
                    foreach (TaxCategoryType taxCategory in line.Item.ClassifiedTaxCategory)
                    {
                        // Only categories in the VAT scheme set the rate; if a line has several,
                        // the last one wins.
                        if (taxCategory.TaxScheme.ID.Value == "VAT")
                        {
                            decimal taxRate = taxCategory.Percent.Value;
                            // The category code picks the rate option and Percent the value; for
                            // example category "E" with Percent 0 looks up a 0 rate with the
                            // Export option.
                            VatRateOptions vatOption = TaxCategoryToVatOption(taxCategory.ID.Value);
                            elem.VatRateID = VatHelper.Instance.FindVatRateIDByValue(taxRate, vatOption);
                        }
                    }
                    // The loop above sets a rate only for a tax category in the VAT scheme. A line
                    // with no such category, or with a rate that VatHelper cannot match, stops the
                    // whole import at this point; the document header and the earlier lines, already
                    // saved, are deleted with the document.
                    if (elem.VatRateID == -1)
                    {
                        throw new Exception("Nie udało się przypisać stawki VAT dla elementu " + line.ID.Value);
                    }
                    // prices of single item
                    elem.ForeignCurrencyPriceNet = elem.PriceNet = elem.Discount = 0;
                    // With an allowance, the first allowance's Amount becomes the per-unit
                    // Discount and its BaseAmount the price before discount, mirroring the export:
                    // net 100 with discount 10 is exported as PriceAmount 90 with allowance Amount
                    // 10 and BaseAmount 100, and is imported back as price 100 and Discount 10. A
                    // foreign-currency invoice fills only the foreign price, leaving PriceNet at
                    // 0.
                    if (line.Price.AllowanceCharge != null && line.Price.AllowanceCharge.Length > 0)
                    {
                        elem.Discount = line.Price.AllowanceCharge[0].Amount.Value;
                        if (target.IsForeignCurrencyInvoice)
                        {
                            elem.ForeignCurrencyPriceNet = line.Price.AllowanceCharge[0].BaseAmount.Value;
                        }
                        else
                        {
                            elem.PriceNet = line.Price.AllowanceCharge[0].BaseAmount.Value;
                        }
                    }
                    else
                    {
                        if (target.IsForeignCurrencyInvoice)
                        {
                            elem.ForeignCurrencyPriceNet = line.Price.PriceAmount.Value;
                        }
                        else
                        {
                            elem.PriceNet = line.Price.PriceAmount.Value;
                        }
                    }
                    // Gross prices are derived from the net prices through the element's VAT rate
                    // ID, for both the local and the foreign price.
                    elem.PriceGross = VatHelper.InvInstance.ToGrossByID(elem.PriceNet, elem.VatRateID);
                    elem.ForeignCurrencyPriceGross = VatHelper.InvInstance.ToGrossByID(elem.ForeignCurrencyPriceNet, elem.VatRateID);

                    // The element is tied to the new document and saved before the document totals
                    // below are read.
                    elem.DocumentID = target.ID;
                    elem.DocumentType = target.Type;
                    m_dao.SaveElement(elem);

                    if (target.IsForeignCurrencyInvoice)
                    {
                        // After each saved line, the document's elements are recalculated from
                        // their foreign prices using the rate stored above.
                        m_dao.RecalculateCurrencyPriceForElements(target.ID, target.CurrencyRateID, false);
                    }
                    // choose the calculation algorithm closest to the invoice's gross total
                    decimal grossCurrent = m_dao.GetGrossValue(target.ID, InvoiceValueTypes.Diff);
                    // grossCurrent is the gross under whatever algorithm is currently set; the
                    // document is then switched to Brutto and measured again, and Netto is set
                    // only if Brutto lands strictly farther from the UBL gross total. For a total
                    // of 123.00, with 123.01 current and 122.99 Brutto, the distances tie and
                    // Brutto stays. This runs after every line against the full document total, so
                    // only the choice made after the last line counts.
                    m_dao.SetInvoiceAlgorithm(target.ID, InvoiceAlgorithms.Brutto);
                    decimal grossBrutto = m_dao.GetGrossValue(target.ID, InvoiceValueTypes.Diff);
                    if (Math.Abs(m_ublInvoice.LegalMonetaryTotal.TaxInclusiveAmount.Value - grossBrutto) > Math.Abs(m_ublInvoice.LegalMonetaryTotal.TaxInclusiveAmount.Value - grossCurrent))
                    {
                        m_dao.SetInvoiceAlgorithm(target.ID, InvoiceAlgorithms.Netto);
                    }
                }
            }
            catch
            {
                // The partly written document is deleted and the original exception is rethrown
                // with its stack intact.
                m_dao.DeleteDocument(target.ID);
                throw;
            }

            return target;
        }

        /// <summary>
        /// Returns an article ID for one UBL item, creating the unit or the article when no match
        /// exists. The unit comes from the custom unit property if present, otherwise from the UBL
        /// unit code.
        /// </summary>
        private int ExtractItemID(ItemType item, int warehouseID, string unitCode)
        {
            int itemID = -1;
            string unit = "";
            int unitID;


            if (item.AdditionalItemProperty != null)
            {
                foreach (ItemPropertyType prop in item.AdditionalItemProperty)
                {
                    switch (prop.Name.Value)
                    {
                        case AdditionalItemProperty_IsService:
                            bool isServ = prop.Value.Value == "1";
                            break;
                        case AdditionalItemProperty_UnitOfMeasure:
                            unit = prop.Value.Value;
                            break;
                        default:
                            break;
                    }
                }
            }
            // "C62" and "KGM" map to the translated piece and kilogram units, any other code is
            // used as the unit name itself, and an empty or missing code falls back to the default
            // unit.
            if (Str.IsEmpty(unit))
            {
                switch (unitCode)
                {
                    case "C62":
                        unit = T.R("szt.");
                        break;
                    case "KGM":
                        unit = T.R("kg");
                        break;
                    default:
                        unit = unitCode;
                        break;
                }
                if (Str.IsEmpty(unit))
                {
                    unit = UnitOfMeasureDAO.Instance.GetDefaultUnit();
                }
            }

            // The unit is found or created by name, and every article lookup below also filters by
            // this unit and the warehouse.
            unitID = UnitOfMeasureDAO.Instance.GetOrCreate(unit);
            // Lookup order: seller's item ID, then item name, then a new article named after the
            // item. On export the seller's ID carries the article name, so both lookups search by
            // name for documents this program produced.
            if (item.SellersItemIdentification != null)
            {
                itemID = ArticlesDAO.Instance.FindItem(item.SellersItemIdentification.ID.Value, unitID, warehouseID);
            }
            if (itemID == -1)
            {
                itemID = ArticlesDAO.Instance.FindItem(item.Name.Value, unitID, warehouseID);
            }
            if (itemID == -1)
            {
                itemID = ArticlesDAO.Instance.AddArticle(item.Name.Value, "", unitID, -1, warehouseID);
            }
            if (itemID == -1)
            {
                throw new Exception(T.R("Nie udało się ustalić ID towaru"));
            }
            return itemID;
        }
        /// <summary>
        /// Returns the payment type of the first PaymentMeans that resolves, or -1 if none does.
        /// Code "10" means cash; otherwise the code's name attribute is looked up by name and a
        /// payment type is created when unknown. Because any found ID returns at once, each pass
        /// starts with paymentID at -1.
        /// </summary>
        private int ExtractPaymentID(PaymentMeansType[] paymentMeans)
        {
            int paymentID = -1;

            foreach (var mean in paymentMeans)
            {
                if (mean.PaymentMeansCode.Value == "10")
                {
                    paymentID = PaymentTypesDAO.Instance.GetCashPaymentID();
                }
                if (paymentID == -1)
                {
                    if (!Str.IsEmpty(mean.PaymentMeansCode.name))
                    {
                        paymentID = PaymentTypesDAO.Instance.GetIdForName(mean.PaymentMeansCode.name);
                        if (paymentID == -1)
                        {
                            paymentID = PaymentTypesDAO.Instance.Create(mean.PaymentMeansCode.name);
                        }
                    }
                }

                if (paymentID != -1)
                {
                    return paymentID;
                }
            }
            return -1;
        }
        /// <summary>
        /// Finds the contractor for a UBL party, in this order: CompanyID of the first VAT tax
        /// scheme that matches as a NIP, REGON from the first legal entity, registration name, and
        /// finally the endpoint ID as a NIP when its scheme is "9945". CreateParty writes the NIP
        /// with a country prefix into the tax scheme and without one into the endpoint, so for
        /// exported documents the last lookup can succeed where the first did not.
        /// </summary>
        private int ExtractAccountID(PartyType party)
        {
            int accountID = -1;
            if (party.PartyTaxScheme != null && party.PartyTaxScheme.Length > 0)
            {
                foreach (PartyTaxSchemeType taxScheme in party.PartyTaxScheme)
                {
                    if (taxScheme.TaxScheme.ID.Value == "VAT")
                    {
                        accountID = ContractorDAO.Instance.FindContractorByNip(taxScheme.CompanyID.Value);
                        if (accountID != -1)
                        {
                            break;
                        }
                    }
                }
            }

            if (accountID == -1)
            {
                accountID = ContractorDAO.Instance.FindContractorByRegon(party.PartyLegalEntity[0].CompanyID.Value);
            }

            if (accountID == -1)
            {
                accountID = ContractorDAO.Instance.FindContractorByName(party.PartyLegalEntity[0].RegistrationName.Value);
            }
            if (accountID == -1 && party.EndpointID.schemeID == "9945")
            {
                accountID = ContractorDAO.Instance.FindContractorByNip(party.EndpointID.Value);
            }

            // If no lookup matches, a contractor is created: the name comes from the first
            // PartyName if any, otherwise the registration name; the NIP from the endpoint when
            // its scheme is "9945", otherwise from the last VAT tax scheme; missing address parts
            // become empty strings.
            if (accountID == -1)
            {
                // create contractor
                string contractorName = party.PartyLegalEntity[0].RegistrationName.Value;
                if (party.PartyName != null)
                {
                    contractorName = party.PartyName[0].Name.Value;
                }
                string regon = party.PartyLegalEntity[0].CompanyID.Value;

                string nip = "";
                if (party.EndpointID.schemeID == "9945")
                {
                    nip = party.EndpointID.Value;
                }
                else
                {
                    if (party.PartyTaxScheme != null)
                    {
                        foreach (PartyTaxSchemeType taxScheme in party.PartyTaxScheme)
                        {
                            if (taxScheme.TaxScheme.ID.Value == "VAT")
                            {
                                nip = taxScheme.CompanyID.Value;
                            }
                        }
                    }
                }

                accountID = ContractorDAO.Instance.CreateContractor(true, false, false,
                    contractorName,
                    party.PostalAddress.CityName == null ? "" : party.PostalAddress.CityName.Value,
                    party.PostalAddress.PostalZone == null ? "" : party.PostalAddress.PostalZone.Value,
                    party.PostalAddress.StreetName == null ? "" : party.PostalAddress.StreetName.Value,
                    nip, regon, "");
            }
            if (accountID == -1)
            {
                throw new PefLogicException(Str.FormatMessage(T.R("Nie udało się utworzyć kontrahenta @1"), party.PartyLegalEntity[0].RegistrationName.Value));
            }
            return accountID;
        }
        /// <summary>
        /// Returns the ID for a currency code. If the code is unknown the user is asked whether to
        /// create it, and a modal edit form prefilled with the code supplies the new ID when closed
        /// with OK. Declining, cancelling or a form that leaves no ID all end in PefLogicException,
        /// which stops the import before the document row is created.
        /// </summary>
        private int ExtractCurrencyID(string currCode)
        {
            int currID = CurrencyDAO.Instance.FindCurrency(currCode);
            if (currID == -1)
            {
                if (MsgBox.ShowQuestion("Brak waluty @1 w programie. Czy chcesz ją utworzyć?", currCode) == System.Windows.Forms.DialogResult.Yes)
                {
                    var dlg = new Forms.Currencies.frmCurrencyEdit(currCode);
                    if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        currID = dlg.CurrencyID;
                    }
                }
            }
            if (currID == -1)
            {
                throw new PefLogicException(Str.FormatMessage(T.R("Brak waluty @1 w programie."), currCode));
            }
            return currID;
        }

        /// <summary>
        /// Rejects a missing document, advance invoices (detected by a prepaid amount or type code
        /// "386") and document-level allowances, since the import maps only line-level allowances.
        /// </summary>
        private void ValidateUblInvoice()
        {
            if (m_ublInvoice == null)
            {
                throw new PefDataValidationException(T.R("Brak faktury UBL."));
            }
            if (m_ublInvoice.LegalMonetaryTotal.PrepaidAmount != null || m_ublInvoice.InvoiceTypeCode.Value == "386")
            {
                throw new PefDataValidationException(T.R("Program nie obsługuje importowania faktur zaliczkowych."));
            }
            if (m_ublInvoice.AllowanceCharge != null && m_ublInvoice.AllowanceCharge.Length > 0)
            {
                throw new PefDataValidationException(T.R("Program nie obsługuje upustów na poziomie dokumentu."));
            }
        }

        /// <summary>
        /// Requires the Invoice constructor, so the data is already loaded and has passed
        /// ValidateInvoice. Builds the UBL tree in memory without writing to the database, apart
        /// from whatever the DAO reads need.
        /// </summary>
        public UblInvoice ToUblInvoice()
        {
            if (m_invoice == null)
            {
                throw new Exception("no source invoice");
            }

            // The customization and profile IDs declare conformance to EN 16931 and the Peppol
            // billing profile.
            UblInvoice ubl = new UblInvoice();

            // mandatory (cbc)
            ubl.CustomizationID = new CustomizationIDType() { Value = "urn:cen.eu:en16931:2017#compliant#urn:fdc:peppol.eu:2017:poacc:billing:3.0" };
            ubl.ProfileID = new ProfileIDType() { Value = "urn:fdc:peppol.eu:2017:poacc:billing:01:1.0" };
            ubl.ID = new IDType() { Value = m_invoice.Number };
            ubl.IssueDate = new IssueDateType() { Value = m_invoice.IssuedDate };
            ubl.DueDate = new DueDateType() { Value = m_invoice.PaymentDate };
            ubl.InvoiceTypeCode = new InvoiceTypeCodeType();
            // Advance types map to "386" and all others to "380", the only code the import
            // accepts.
            if (m_invoice.Type == RRM.FakturaZaliczkowa)
            {
                ubl.InvoiceTypeCode.Value = "386";
            }
            else
            {
                ubl.InvoiceTypeCode.Value = "380";
            }
            // Remarks go out as one note; importing it back appends a newline to the text.
            if (!Str.IsEmpty(m_invoice.Remarks))
            {
                ubl.Note = new NoteType[1];
                ubl.Note[0] = new NoteType();
                ubl.Note[0].Value = m_invoice.Remarks;
            }
            // The sale date is always written as the tax point date, which the import reads back
            // into Date.
            ubl.TaxPointDate = new TaxPointDateType();
            ubl.TaxPointDate.Value = m_invoice.Date;

            ubl.DocumentCurrencyCode = new DocumentCurrencyCodeType();
            ubl.DocumentCurrencyCode.Value = m_currency.ShortName;
            ubl.BuyerReference = new BuyerReferenceType() { Value = "XXX" };

            // A tax currency is written only when the VAT currency differs from the invoice
            // currency, and a VAT currency that cannot be loaded stops the export.
            if (m_invoice.CurrencyID != m_invoice.VatCurrencyID)
            {
                ubl.TaxCurrencyCode = new TaxCurrencyCodeType();
                Currency vatCurrency = CurrencyDAO.Instance.GetCurrency(m_invoice.VatCurrencyID);
                if (vatCurrency == null)
                {
                    throw new PefDataValidationException(Str.FormatMessage(T.R("Brak waluty (vat) dla faktury @1"), m_invoice.Number));
                }
                ubl.TaxCurrencyCode.Value = vatCurrency.ShortName;
            }


            // The cost group is exported by name, which the import uses to find or create it
            // again.
            if (m_invoice.GroupOfCostsID != -1)
            {
                ubl.AccountingCost = new AccountingCostType();
                ubl.AccountingCost.Value = GroupOfCostDAO.Instance.GetName(m_invoice.GroupOfCostsID);
            }

            // For advance types, earlier advance invoices are listed as billing references by
            // number and date, in the order the DAO returns them.
            if (DocHlpr.IsAdvance(m_invoice.Type))
            {
                List<int> previousAdvances = m_dao.GetPreviousAdvanceInvoices(m_invoice.ID);
                if (previousAdvances.Count > 0)
                {
                    ubl.BillingReference = new BillingReferenceType[previousAdvances.Count];
                    for (int i = 0; i < previousAdvances.Count; i++)
                    {
                        ubl.BillingReference[i] = new BillingReferenceType();
                        ubl.BillingReference[i].InvoiceDocumentReference = new DocumentReferenceType();
                        ubl.BillingReference[i].InvoiceDocumentReference.ID = new IDType();
                        ubl.BillingReference[i].InvoiceDocumentReference.ID.Value = m_dao.GetNumber(previousAdvances[i]);
                        ubl.BillingReference[i].InvoiceDocumentReference.IssueDate = new IssueDateType();
                        ubl.BillingReference[i].InvoiceDocumentReference.IssueDate.Value = m_dao.GetDocumentDate(previousAdvances[i]);
                    }
                }
            }


            // Both parties are built the same way, so their identifiers match the lookups in
            // ExtractAccountID.
            ubl.AccountingSupplierParty = new SupplierPartyType() { Party = CreateParty(m_seller) };
            ubl.AccountingCustomerParty = new CustomerPartyType() { Party = CreateParty(m_buyer) };

            // Cash becomes code "10" and any other type code "30" with the seller's IBAN, which
            // ValidateInvoice requires for non-cash payment. The payment type's name goes into the
            // code's name attribute so the import can match or recreate it by name.
            if (m_invoice.PaymentTypeID != -1)
            {
                ubl.PaymentMeans = new PaymentMeansType[1];
                ubl.PaymentMeans[0] = new PaymentMeansType();
                ubl.PaymentMeans[0].PaymentMeansCode = new PaymentMeansCodeType();
                if (PaymentTypesDAO.Instance.IsCash(m_invoice.PaymentTypeID))
                {
                    ubl.PaymentMeans[0].PaymentMeansCode.Value = "10";
                }
                else
                {
                    ubl.PaymentMeans[0].PaymentMeansCode.Value = "30";
                    ubl.PaymentMeans[0].PayeeFinancialAccount = new FinancialAccountType() { ID = new IDType() { Value = m_seller.Iban } };
                }
                ubl.PaymentMeans[0].PaymentMeansCode.name = PaymentTypesDAO.Instance.GetName(m_invoice.PaymentTypeID);
            }


            // Fractions
            decimal advanceFraction = 1, advanceFractionForVatExport = 1, vatForeignExchangeRate = 1;
            // For advance types the fraction is the document's gross difference over its absolute
            // gross, for example 30 of 100 giving 0.3; InvoiceHelper then derives the VAT export
            // fraction and exchange rate. For other types all three stay 1.
            if (DocHlpr.IsAdvance(m_invoice.Type))
            {
                decimal gross = m_dao.GetGrossValue(m_invoice.ID, InvoiceValueTypes.Absolut, false);
                advanceFraction = m_dao.GetGrossValue(m_invoice.ID, InvoiceValueTypes.Diff, false) / gross;
                InvoiceHelper.CalculateAdvanceFractions(m_invoice, advanceFraction, ref vatForeignExchangeRate, ref advanceFractionForVatExport);
            }

            // A single tax total carries the document's VAT in the invoice currency.
            ubl.TaxTotal = new TaxTotalType[1] { new TaxTotalType {
                TaxAmount = new TaxAmountType() {
                    Value = m_dao.GetVatValue(m_invoice.ID, false, false),
                    currencyID = m_currency.ShortName}}};

            // One subtotal per VAT rate used on the document, each with net and VAT amounts for
            // that rate and option, scaled by the fractions above. The category code comes from
            // TaxCategoryForRate, which throws for an unsupported rate.
            List<Logika.Model.VatRate> vatrates = m_dao.GetDocumentVatRates(m_invoice.ID);
            ubl.TaxTotal[0].TaxSubtotal = new TaxSubtotalType[vatrates.Count];
            for (int i = 0; i < vatrates.Count; i++)
            {
                // total for each vat rate
                ubl.TaxTotal[0].TaxSubtotal[i] = new TaxSubtotalType()
                {
                    TaxableAmount = new TaxableAmountType() { Value = m_manager.ValueForRate(InvoiceManager.ValueForRateTypes.Netto, m_invoice.ID, vatrates[i].Rate, vatrates[i].Options, m_invoice.IsForeignCurrencyInvoice, advanceFractionForVatExport, vatForeignExchangeRate), currencyID = m_currency.ShortName },
                    TaxAmount = new TaxAmountType() { Value = m_manager.ValueForRate(InvoiceManager.ValueForRateTypes.Vat, m_invoice.ID, vatrates[i].Rate, vatrates[i].Options, m_invoice.IsForeignCurrencyInvoice, advanceFractionForVatExport, vatForeignExchangeRate), currencyID = m_currency.ShortName },
                    TaxCategory = new TaxCategoryType()
                    {
                        TaxScheme = new TaxSchemeType() { ID = new IDType() { Value = "VAT" } },
                        Percent = new PercentType1() { Value = vatrates[i].Rate },
                        ID = new IDType() { Value = TaxCategoryForRate(vatrates[i]) }
                    }
                };
            }

            // All four totals are rounded to two decimals with Rnd, unlike the tax amounts above.
            // PayableAmount equals TaxInclusiveAmount because no prepaid amount is exported, and
            // the import compares its own gross with TaxInclusiveAmount when choosing the
            // calculation algorithm.
            ubl.LegalMonetaryTotal = new MonetaryTotalType()
            {
                // suma netto
                LineExtensionAmount = new LineExtensionAmountType() { Value = Rnd(m_dao.GetLineExtensionAmount(m_invoice.ID)), currencyID = m_currency.ShortName },
                // suma netto z uwzględnieniem upustów
                TaxExclusiveAmount = new TaxExclusiveAmountType() { currencyID = m_currency.ShortName, Value = Rnd(m_dao.GetNetValue(m_invoice.ID, false, false)) },
                // wartość faktury brutto
                TaxInclusiveAmount = new TaxInclusiveAmountType() { currencyID = m_currency.ShortName, Value = Rnd(m_dao.GetGrossValue(m_invoice.ID, InvoiceValueTypes.Diff, false)) },
                // do zapłaty
                PayableAmount = new PayableAmountType() { currencyID = m_currency.ShortName, Value = Rnd(m_dao.GetGrossValue(m_invoice.ID, InvoiceValueTypes.Diff, false)) }
            };

            //<InvoiceLine>
            ubl.InvoiceLine = new InvoiceLineType[m_invoiceElements.Count];
            // Lines are numbered from 1 and always use unit code "C62"; the article's real unit
            // travels in the custom property below. The line amount is quantity times discounted
            // unit price, for example 3 × (100 − 10) = 270. The seller's item ID is the article
            // name even when the line shows its own item name.
            for (int i = 0; i < m_invoiceElements.Count; i++)
            {
                InvoiceElement elem = m_invoiceElements[i];
                Article article = ArticlesDAO.Instance.GetArticle(elem.ArticleID);
                VatRate vatRate = VatHelper.InvInstance.GetVatRateDetailed(elem.VatRateID);

                ubl.InvoiceLine[i] = new InvoiceLineType()
                {
                    ID = new IDType() { Value = (i + 1).ToString() },
                    Note = Str.IsEmpty(elem.Comment) ? null : new NoteType[1] { new NoteType() { Value = elem.Comment } },
                    InvoicedQuantity = new InvoicedQuantityType() { Value = elem.Amount, unitCode = "C62" },
                    LineExtensionAmount = new LineExtensionAmountType() { currencyID = m_currency.ShortName, Value = m_invoice.IsForeignCurrencyInvoice ? elem.Amount * (elem.ForeignCurrencyPriceNet - elem.Discount) : elem.Amount * (elem.PriceNet - elem.Discount) },
                    Item = new ItemType()
                    {
                        Name = new NameType1() { Value = Str.IsEmpty(elem.ItemName) ? article.Name : elem.ItemName },
                        SellersItemIdentification = new ItemIdentificationType() { ID = new IDType() { Value = article.Name } },
                        ClassifiedTaxCategory = new TaxCategoryType[1] { new TaxCategoryType()
                        {
                            ID = new IDType() { Value = TaxCategoryForRate(vatRate) },
                            Percent = new PercentType1() { Value = vatRate.Rate },
                            TaxScheme = new TaxSchemeType() { ID = new IDType() { Value = "VAT" } }
                        }}
                    },
                    Price = new PriceType()
                    {
                        PriceAmount = new PriceAmountType() { Value = m_invoice.IsForeignCurrencyInvoice ? elem.ForeignCurrencyPriceNet - elem.Discount : elem.PriceNet - elem.Discount, currencyID = m_currency.ShortName },
                        BaseQuantity = new BaseQuantityType() { Value = 1, unitCode = "C62" },
                        AllowanceCharge = elem.Discount == 0 ? null : new AllowanceChargeType[] { new AllowanceChargeType() { ChargeIndicator = new ChargeIndicatorType() { Value = false }, Amount = new AmountType2() { Value = elem.Discount }, BaseAmount = new BaseAmountType() { Value = m_invoice.IsForeignCurrencyInvoice ? elem.ForeignCurrencyPriceNet : elem.PriceNet } } }
                    }
                };
                // Both custom properties are read back by ExtractItemID on import.
                ubl.InvoiceLine[i].Item.AdditionalItemProperty = new ItemPropertyType[2];
                ubl.InvoiceLine[i].Item.AdditionalItemProperty[0] = new ItemPropertyType()
                {
                    Name = new NameType1() { Value = AdditionalItemProperty_UnitOfMeasure },
                    Value = new ValueType() { Value = UnitOfMeasureDAO.Instance.GetUnitOfMeasure(article.UnitID) }
                };
                ubl.InvoiceLine[i].Item.AdditionalItemProperty[1] = new ItemPropertyType()
                {
                    Name = new NameType1() { Value = AdditionalItemProperty_IsService },
                    Value = new ValueType() { Value = article.IsService ? "1" : "0" }
                };
            }

            return ubl;
        }

        /// <summary>
        /// The endpoint uses scheme "9945" with the bare NIP, the VAT tax scheme carries the NIP
        /// with its country prefix, and the legal entity carries REGON and name, matching the
        /// lookup order in ExtractAccountID. The country code comes from CountryDAO.
        /// </summary>
        private PartyType CreateParty(Contractor c)
        {
            var p = new PartyType();

            p.EndpointID = new EndpointIDType() { schemeID = "9945", Value = c.Nip };
            p.PartyName = new PartyNameType[] { new PartyNameType() { Name = new NameType1() { Value = c.Name } } };
            p.PartyTaxScheme = new PartyTaxSchemeType[] { new PartyTaxSchemeType() { TaxScheme = new TaxSchemeType() { ID = new IDType() { Value = "VAT" } },
                CompanyID = new CompanyIDType() { Value = c.NipWithCountryPrefix } } };
            p.PartyLegalEntity = new PartyLegalEntityType[] { new PartyLegalEntityType() { CompanyID = new CompanyIDType() { Value = c.Regon }, RegistrationName = new RegistrationNameType() { Value = c.Name } } };
            p.PostalAddress = new AddressType()
            {
                StreetName = new StreetNameType() { Value = c.StreetAddr },
                CityName = new CityNameType() { Value = c.City },
                PostalZone = new PostalZoneType() { Value = c.Code },
                Country = new CountryType() { IdentificationCode = new IdentificationCodeType() { Value = CountryDAO.Instance.GetCode(c.CountryID) } }
            };
            return p;
        }
        /// <summary>
        /// Maps an imported UBL tax category code to a rate option; any code not listed, including
        /// "S", gives None.
        /// </summary>
        private VatRateOptions TaxCategoryToVatOption(string taxCategory)
        {
            switch (taxCategory)
            {
                case "Z":
                    return VatRateOptions.Exempt;
                case "E":
                    return VatRateOptions.Export;
                case "G":
                    return VatRateOptions.ProcOO;
                default:
                    return VatRateOptions.None;
            }
        }
        /// <summary>
        /// Any positive rate gives "S" whatever its option, so 8 gives "S". A zero rate is
        /// classified by its option, and a zero rate with an option not listed throws.
        /// </summary>
        private string TaxCategoryForRate(VatRate vatRate)
        {
            if (vatRate.Rate > 0)
            {
                return "S";
            }
            if (vatRate.Options == VatRateOptions.None)
            {
                return "Z";
            }
            if (vatRate.Options == VatRateOptions.Exempt)
            {
                return "E";
            }
            if (vatRate.Options == VatRateOptions.Export)
            {
                return "G";
            }
            if (vatRate.Options == VatRateOptions.ProcOO)
            {
                return "AE";
            }
            throw new PefDataValidationException(T.R("Nieobsługiwana stawka VAT: ") + vatRate.Name);
        }

        /// <summary>
        /// Checks run in order and the first failure throws PefDataValidationException. Only sales
        /// types pass, except advances and corrections. Both parties need NIP and REGON, a non-cash
        /// payment needs the seller's IBAN, and a negative discount is refused because the export
        /// writes each discount as an allowance that lowers the price.
        /// </summary>
        private void ValidateInvoice()
        {
            if (DocHlpr.IsAdvance(m_invoice.Type))
            {
                throw new PefDataValidationException(T.R("Program nie obsługuje eksportu faktur zaliczkowych"));
            }
            if (!m_invoice.Type.IsSalesRecord())
            {
                throw new PefDataValidationException(T.R("Program nie obsługuje eksportu faktur zakupowych"));
            }
            if (m_invoice.Type == RRM.KorektaFaktury)
            {
                throw new PefDataValidationException(T.R("Program nie obsługuje eksportu faktur korygujących"));
            }
            if (m_buyer == null)
            {
                throw new PefDataValidationException(T.R("Brak danych nabywcy"));
            }
            if (Str.IsEmpty(m_buyer.Nip) || Str.IsEmpty(m_buyer.Regon))
            {
                throw new PefDataValidationException(T.R("Brak danych identyfiujących nabywcę (nip lub regon)"));
            }
            if (m_seller == null)
            {
                throw new PefDataValidationException(T.R("Brak danych sprzedawcy"));
            }
            if (Str.IsEmpty(m_seller.Nip) || Str.IsEmpty(m_seller.Regon))
            {
                throw new PefDataValidationException(T.R("Brak danych identyfiujących sprzedawcę (nip lub regon)"));
            }
            if (m_invoice.Type.IsPurchaseRecord())
            {
                throw new PefDataValidationException(T.R("Próba eksportu faktury zakupowej"));
            }
            if (m_currency == null)
            {
                throw new PefDataValidationException(T.R("Brak waluty faktury"));
            }
            if (m_invoiceElements == null || m_invoiceElements.Count == 0)
            {
                throw new PefDataValidationException(T.R("Brak elementów faktury"));
            }
            if (Str.IsEmpty(m_invoice.Number))
            {
                throw new PefDataValidationException(T.R("Brak numeru faktury"));
            }
            if (m_invoice.PaymentTypeID != -1 && !PaymentTypesDAO.Instance.IsCash(m_invoice.PaymentTypeID))
            {
                if (Str.IsEmpty(m_seller.Iban))
                {
                    throw new PefDataValidationException(T.R("Brak numeru konta bankowego sprzedawcy"));
                }
            }
            foreach (var elem in m_invoiceElements)
            {
                if (elem.Discount < 0)
                {
                    throw new PefDataValidationException(T.R("PEF nie obsługuje rabatów na poziomie ceny towaru zwiększających cenę (tylko obniżki!)"));
                }
            }
        }

        /// <summary>
        /// Math.Round on a decimal rounds half to even by default, so 2.345 gives 2.34 and 2.355
        /// gives 2.36.
        /// </summary>
        decimal Rnd(decimal d)
        {
            return Math.Round(d, 2);
        }
    }
}
