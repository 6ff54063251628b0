/*
 * Builds the `Faktura` object model for one stored sales invoice and serialises it to XML that is
 * checked against a schema. The constructor loads the invoice and its document manager once, and
 * every later step reads from them. `ToKsefInvoice` first verifies the invoice and its parties. It
 * then fills the header, parties, rate totals, annotations, advance and correction references, and
 * finally one row per element difference. Flags and column values come from the shared `Mapping`,
 * keyed by invoice, element, article or contractor ID depending on the field. `ToKsefInvoiceXML`
 * wraps the build, reports every failure through the caller's callback, and returns null unless
 * schema validation raised no event.
 */
using magazyn.Logika.Model.Documents.Invoices;
using magazyn.Logika.Model.Elements;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.DAO;
using magazyn.Commons.Utils;
using System;
using magazyn.Logika.eFaktury.KSeF.Mapping;
using magazyn.Logika.Model;
using System.Xml.Serialization;
using Csharp = magazyn.Commons.Utils.Csharp;
using System.IO;
using System.Text;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using magazyn.Logika.eFaktury.KSeF.Exceptions;
using System.Collections.Generic;
using magazyn.Logika.Managers.Documents;
using magazyn.Logika.Managers;
using System.Diagnostics;
using magazyn.Logika.Model.Items;
using magazyn.Logika.Helpers;
using magazyn.Logika.JPK.Builders;
using magazyn.Logika.eFaktury.KSeF.Model.v_2;

namespace magazyn.Logika.eFaktury.KSeF.Adapters.v_2
{
    internal class InvoiceAdapter : JPKInvoicesBuilderBase
    {
        const sbyte SB_0 = 0;
        const sbyte SB_1 = 1;
        const sbyte SB_2 = 2;

        /// <summary>
        /// Two-state annotation fields (`P_16`, `P_17`, `P_18`, `P_18A`, `P_23`) take `SB_TRUE`
        /// when the flag holds and `SB_FALSE` otherwise, so "not set" is written as 2 rather than
        /// 0.
        /// </summary>
        const sbyte SB_TRUE = 1;
        const sbyte SB_FALSE = 2;

        #region Init
        /// <summary>
        /// Shared lookup for flags and mapped column values. The ID passed to it varies by field:
        /// the invoice ID for most annotations, the element ID for row fields, the article ID for
        /// GTU, and the contractor ID for `TP`.
        /// </summary>
        protected KsefMapping Mapping { get; set; }

        private int m_invoiceID = -1;
        private Logika.Managers.Documents.InvoiceManager m_invMgr;
        private Logika.Model.Documents.Invoices.Invoice m_invoice;
        private InvoiceDAO m_invDAO = new InvoiceDAO();

        /// <summary>
        /// Ties the adapter to a single invoice, so each invoice needs its own instance. The
        /// document is cast to `Invoice`, so a document of another model type makes the constructor
        /// throw.
        /// </summary>
        public InvoiceAdapter(int invoiceID, KsefMapping mapping)
        {
            m_invoiceID = invoiceID;
            m_invoice = (Logika.Model.Documents.Invoices.Invoice)m_invDAO.GetDocument(m_invoiceID);
            // The manager is chosen from the loaded invoice's type, so the invoice must be loaded
            // before this line. The manager later supplies element differences, rate values and
            // the fiscal-receipt check.
            m_invMgr = (Logika.Managers.Documents.InvoiceManager)DocumentManagerFactory.CreateManager(m_invoice.Type);

            this.Mapping = mapping;
        }

        #endregion

        #region Creating Objs & XML

        /// <summary>
        /// Builds the whole model in a fixed order. Verification comes first, because
        /// `VerifyAccount` trims the NIP on the contractor objects that are then copied into the
        /// identification blocks. `P_13_10` must be computed before the annotations, which derive
        /// `P_18` from it. `correctedDocID` and `srcDocID` are set in the type switch and reused by
        /// the `KOR_ZAL` and correction blocks further down.
        /// </summary>
        public Faktura ToKsefInvoice()
        {
            VerifyInvoice(m_invoice);

            // When the invoice has no company (`CompanyID` -1), the seller is the main company
            // account resolved for the invoice's warehouse.
            var seller = DAO.ContractorDAO.Instance.GetContractor(m_invoice.CompanyID == -1 ?
                DAO.ContractorDAO.Instance.GetMainCompanyAccountID(true, m_invoice.WarehouseID) : m_invoice.CompanyID);
            var buyer = DAO.ContractorDAO.Instance.GetContractor(m_invoice.ContractorID);
            Logika.Model.Contractor thirdParty = null;
            // If the invoice contractor has a `VatPayer` other than -1, that contractor becomes
            // the third party and the contractor it points to becomes the buyer. Both are then
            // verified and written separately.
            if(buyer.VatPayer != -1)
            {
                thirdParty = buyer;
                buyer = DAO.ContractorDAO.Instance.GetContractor(thirdParty.VatPayer);
            }
            // Only the seller's NIP is required and format-checked. Buyer and third party may lack
            // one and then get `BrakID` below; a null third party is accepted as "none".
            VerifyAccount(seller, true);
            VerifyAccount(buyer, false);
            VerifyAccount(thirdParty, false);

            // The header records the issued date as the creation date and declares form code "FA
            // (2)" with variant 2. The XML built from it is later validated against the
            // `schemat_fa2.xsd` schema.
            Faktura ksefInv = null;

            // NAGLOWEK
            
            ksefInv = new Faktura
            {
                Naglowek = new TNaglowek
                {
                    DataWytworzeniaFa = m_invoice.IssuedDate,
                    KodFormularza = new TNaglowekKodFormularza
                    {
                        kodSystemowy = "FA (2)",
                        wersjaSchemy = "1-0E"
                    },
                    WariantFormularza = 2,
                    SystemInfo = "SelvaRio " + System.Windows.Forms.Application.ProductVersion
                }
            };

            // SPRZEDAWCA

            ksefInv.Podmiot1 = new FakturaPodmiot1
            {
                DaneIdentyfikacyjne = new TPodmiot1
                {
                    Nazwa = seller.Name,
                    NIP = seller.Nip
                }
            };
            // The contact block is created only when an email or a phone exists, so there is never
            // an empty `DaneKontaktowe` entry. The phone is trimmed to 16 characters.
            if (!Str.IsEmpty(seller.Email) || !Str.IsEmpty(seller.Phone))
            {
                ksefInv.Podmiot1.DaneKontaktowe = new FakturaPodmiot1DaneKontaktowe[]
                {
                    new FakturaPodmiot1DaneKontaktowe()
                };
                if (!Str.IsEmpty(seller.Email))
                {
                    ksefInv.Podmiot1.DaneKontaktowe[0].Email = seller.Email;
                }
                if (!Str.IsEmpty(seller.Phone))
                {
                    ksefInv.Podmiot1.DaneKontaktowe[0].Telefon = Commons.Utils.Str.TrimLength(seller.Phone, 16);
                }
            }
            ksefInv.Podmiot1.Adres = new TAdres
            {
                KodKraju = KsefUtils.FromSelvaRioCountryCodeToKodKraju(seller.CountryID),
                AdresL1 = seller.Line1Address
            };

            // NABYWCA

            ksefInv.Podmiot2 = new FakturaPodmiot2
            {
                DaneIdentyfikacyjne = new TPodmiot2
                {
                    Nazwa = buyer.Name,
                }
            };
            // Identification is a choice pair: `ItemsElementName` and `Items` are parallel arrays
            // that must stay the same length and order. A Polish contractor gets `NIP`; an EU one
            // gets `KodUE` plus `NrVatUE` after a format check that throws on failure; any other
            // country gets `KodKraju` plus `NrID`. Without a NIP, `BrakID` is written with value
            // 1.
            if (!buyer.Nip.IsEmpty())
            {
                if (CountryDAO.Instance.IsPL(buyer.CountryID))
                {
                    ksefInv.Podmiot2.DaneIdentyfikacyjne.ItemsElementName = new ItemsChoiceType[] { ItemsChoiceType.NIP };
                    ksefInv.Podmiot2.DaneIdentyfikacyjne.Items = new object[] { buyer.Nip };
                }
                else if (CountryDAO.Instance.IsUE(buyer.CountryID))
                {
                    var ueCode = CountryDAO.Instance.GetCode(buyer.CountryID);
                    if (!ContractorsHelper.Instance.VerifyVatUEFormat(buyer.Nip))
                    {
                        throw new InvoiceErrorException("Niepoprawny nr VAT UE (" + buyer.Nip + ") dla kontrahenta " + buyer.Name);
                    }
                    ksefInv.Podmiot2.DaneIdentyfikacyjne.ItemsElementName = new ItemsChoiceType[] { ItemsChoiceType.KodUE, ItemsChoiceType.NrVatUE };
                    ksefInv.Podmiot2.DaneIdentyfikacyjne.Items = new object[] { KsefUtils.FromSelvaRioCountryCodeToKodKrajuUE(buyer.CountryID), buyer.Nip };
                }
                else
                {
                    ksefInv.Podmiot2.DaneIdentyfikacyjne.ItemsElementName = new ItemsChoiceType[] { ItemsChoiceType.KodKraju, ItemsChoiceType.NrID };
                    ksefInv.Podmiot2.DaneIdentyfikacyjne.Items = new object[] { KsefUtils.FromSelvaRioCountryCodeToKodKraju(buyer.CountryID), buyer.Nip };
                }
            }
            else
            {
                ksefInv.Podmiot2.DaneIdentyfikacyjne.ItemsElementName = new ItemsChoiceType[] { ItemsChoiceType.BrakID };
                ksefInv.Podmiot2.DaneIdentyfikacyjne.Items = new object[] { SB_1 };
            }

            if (!Str.IsEmpty(buyer.Email) || !Str.IsEmpty(buyer.Phone))
            {
                ksefInv.Podmiot2.DaneKontaktowe = new FakturaPodmiot2DaneKontaktowe[]
                {
                    new FakturaPodmiot2DaneKontaktowe()
                };
                if (!Str.IsEmpty(buyer.Email))
                {
                    ksefInv.Podmiot2.DaneKontaktowe[0].Email = buyer.Email;
                }
                if (!Str.IsEmpty(buyer.Phone))
                {
                    ksefInv.Podmiot2.DaneKontaktowe[0].Telefon = Commons.Utils.Str.TrimLength(buyer.Phone, 16);
                }
            }

            ksefInv.Podmiot2.Adres = new TAdres
            {
                KodKraju = KsefUtils.FromSelvaRioCountryCodeToKodKraju(buyer.CountryID),
                AdresL1 = buyer.Line1Address
            };

            // PODMIOT TRZECI

            if(thirdParty != null)
            {
                // The third party is written with role `TRolaPodmiotu3.Item2`. Its identification
                // follows the same country rules as the buyer's, using the `ItemsChoiceType1` enum
                // of this block.
                ksefInv.Podmiot3 = new FakturaPodmiot3[]
                {
                    new FakturaPodmiot3
                    {
                        Adres = new TAdres
                        {
                            KodKraju = KsefUtils.FromSelvaRioCountryCodeToKodKraju(thirdParty.CountryID),
                            AdresL1 = thirdParty.Line1Address
                        },
                        Items = new object[] { TRolaPodmiotu3.Item2 },
                        DaneIdentyfikacyjne = new TPodmiot3
                        {
                            Nazwa = thirdParty.Name,

                        }
                    }
                };
                if (!thirdParty.Nip.IsEmpty())
                {
                    if (CountryDAO.Instance.IsPL(thirdParty.CountryID))
                    {
                        ksefInv.Podmiot3[0].DaneIdentyfikacyjne.ItemsElementName = new ItemsChoiceType1[] { ItemsChoiceType1.NIP };
                        ksefInv.Podmiot3[0].DaneIdentyfikacyjne.Items = new object[] { thirdParty.Nip };
                    }
                    else if (CountryDAO.Instance.IsUE(thirdParty.CountryID))
                    {
                        var ueCode = CountryDAO.Instance.GetCode(thirdParty.CountryID);
                        if (!ContractorsHelper.Instance.VerifyVatUEFormat(thirdParty.Nip))
                        {
                            throw new InvoiceErrorException("Niepoprawny nr VAT UE (" + thirdParty.Nip + ") dla kontrahenta " + thirdParty.Name);
                        }
                        ksefInv.Podmiot3[0].DaneIdentyfikacyjne.ItemsElementName = new ItemsChoiceType1[] { ItemsChoiceType1.KodUE, ItemsChoiceType1.NrVatUE };
                        ksefInv.Podmiot3[0].DaneIdentyfikacyjne.Items = new object[] { KsefUtils.FromSelvaRioCountryCodeToKodKrajuUE(thirdParty.CountryID), thirdParty.Nip };
                    }
                    else
                    {
                        ksefInv.Podmiot3[0].DaneIdentyfikacyjne.ItemsElementName = new ItemsChoiceType1[] { ItemsChoiceType1.KodKraju, ItemsChoiceType1.NrID };
                        ksefInv.Podmiot3[0].DaneIdentyfikacyjne.Items = new object[] { KsefUtils.FromSelvaRioCountryCodeToKodKraju(thirdParty.CountryID), thirdParty.Nip };
                    }
                }
                else
                {
                    ksefInv.Podmiot3[0].DaneIdentyfikacyjne.ItemsElementName = new ItemsChoiceType1[] { ItemsChoiceType1.BrakID };
                    ksefInv.Podmiot3[0].DaneIdentyfikacyjne.Items = new object[] { SB_1 };
                }
            }
            

            // FA

            ksefInv.Fa = new FakturaFA
            {
                KodWaluty = KsefUtils.FromCurrency(Csharp.IsNull(m_invoice.CurrencyID, Ustawienia.DefaultCurrency.ID)),
                P_1 = m_invoice.IssuedDate,
                P_2 = m_invoice.Number,
                Item = m_invoice.Date
            };

            int correctedDocID = -1;
            int srcDocID = -1;

            // Advance invoices map to `ZAL`, and final invoices settling advances map to `ROZ`. A
            // correction takes its kind from the type of the primary corrected invoice: `KOR_ZAL`,
            // `KOR_ROZ` or plain `KOR`. Other invoice types leave `RodzajFaktury` as `Faktura`
            // initialises it.
            if (m_invoice.Type == RRM.FakturaZaliczkowa)
            {
                ksefInv.Fa.RodzajFaktury = TRodzajFaktury.ZAL;
            }
            else if (m_invoice.Type == RRM.FakturaZaliczkowaKoncowa)
            {
                ksefInv.Fa.RodzajFaktury = TRodzajFaktury.ROZ;
            }
            else if(m_invoice.Type == RRM.KorektaFaktury)
            {
                // The two IDs differ in use. `srcDocID`, the primary corrected invoice, decides
                // the correction kind and supplies the advance amount and rate for `KOR_ZAL`.
                // `correctedDocID` is the document whose number, date and ID number appear in
                // `DaneFaKorygowanej`.
                srcDocID = m_invDAO.GetPrimaryCorrectedInvoice(m_invoiceID, m_invoice.Type);
                correctedDocID = m_invDAO.GetCorrectedDocument(m_invoiceID);
                if (correctedDocID == -1 || srcDocID == -1)
                {
                    throw new InvoiceErrorException("No src invoice for invoice correction: " + m_invoiceID);
                }
                var srcDocType = m_invDAO.GetDocumentType(srcDocID);
                if(srcDocType == RRM.FakturaZaliczkowa)
                {
                    ksefInv.Fa.RodzajFaktury = TRodzajFaktury.KOR_ZAL;
                }
                else if (srcDocType == RRM.FakturaZaliczkowaKoncowa) //korekta koncowej z zaliczej (bedzie skorygowana i zaliczowa i koncowa z roznica)
                {
                    ksefInv.Fa.RodzajFaktury = TRodzajFaktury.KOR_ROZ;
                }
                else
                {
                    ksefInv.Fa.RodzajFaktury = TRodzajFaktury.KOR;
                }
            }

            //zwykle 1.0 (ale dla faktur koncowych z zaliczkami to ich suma / kwota koncowa)
            decimal advGrossFraction = 1.0m;
            // The VAT and net fractions start equal to the gross one. They change only for advance
            // types, where `CalculateAdvanceFractions` overwrites them through `ref`.
            decimal advVatFraction = advGrossFraction;
            decimal advNetFraction = advGrossFraction;

            //Zal. końcowa - mnożnik do zaliczek, potrzebny na koniec do obliczenia vat upro dla FV.Zal
            if (DocHlpr.IsAdvance(m_invoice.Type))
            {
                var absVal = Dao.GetGrossValue(m_invoice.ID, InvoiceValueTypes.Absolut, false);
                // The gross fraction is the difference value over the absolute value. For example,
                // a difference of 300 against an absolute 1000 gives 0.3. An absolute value of 0
                // makes this decimal division throw, which `ToKsefInvoiceXML` reports as a build
                // failure.
                advGrossFraction = Dao.GetGrossValue(m_invoice.ID, InvoiceValueTypes.Diff, false) / absVal;
                InvoiceHelper.CalculateAdvanceFractions(m_invoice, advGrossFraction, ref advVatFraction, ref advNetFraction);
            }

            bool fc_flag = m_invoice.IsForeignCurrencyInvoice;

            // The rate buckets are filled from pairs or single rates as written: rates 22 and 23
            // go into `P_13_1`/`P_14_1`, rates 7 and 8 into `_2`, rate 5 into `_3`. Each value is
            // taken in invoice currency when `fc_flag` is set and scaled by the advance fraction.
            ksefInv.Fa.P_13_1 =
                NetValueForRate(m_invoiceID, 22, VatRateOptions.None, fc_flag, advNetFraction) +
                NetValueForRate(m_invoiceID, 23, VatRateOptions.None, fc_flag, advNetFraction);
            ksefInv.Fa.P_14_1 =
                VatValueForRate(m_invoiceID, 22, fc_flag, advVatFraction) +
                VatValueForRate(m_invoiceID, 23, fc_flag, advVatFraction);

            ksefInv.Fa.P_13_2 =
                NetValueForRate(m_invoiceID, 7, VatRateOptions.None, fc_flag, advNetFraction) +
                NetValueForRate(m_invoiceID, 8, VatRateOptions.None, fc_flag, advNetFraction);
            ksefInv.Fa.P_14_2 =
                VatValueForRate(m_invoiceID, 7, fc_flag, advVatFraction) +
                VatValueForRate(m_invoiceID, 8, fc_flag, advVatFraction);

            ksefInv.Fa.P_13_3 =
                NetValueForRate(m_invoiceID, 5, VatRateOptions.None, fc_flag, advNetFraction);
            ksefInv.Fa.P_14_3 =
                VatValueForRate(m_invoiceID, 5, fc_flag, advVatFraction);

            if (m_invoice.IsForeignCurrencyInvoice)
            {
                // For foreign-currency invoices, the `W` variants repeat the same VAT sums with
                // the foreign-currency flag turned off. Their `Specified` flags are set so the
                // serialiser emits them; for other invoices they stay unset.
                ksefInv.Fa.P_14_1W =
                    VatValueForRate(m_invoiceID, 22, false, vatFraction: advVatFraction) +
                    VatValueForRate(m_invoiceID, 23, false, vatFraction: advVatFraction);
                ksefInv.Fa.P_14_2W =
                    VatValueForRate(m_invoiceID, 7, false, vatFraction: advVatFraction) +
                    VatValueForRate(m_invoiceID, 8, false, vatFraction: advVatFraction);
                ksefInv.Fa.P_14_3W =
                    VatValueForRate(m_invoiceID, 5, false, vatFraction: advVatFraction);
                ksefInv.Fa.P_14_1WSpecified = ksefInv.Fa.P_14_2WSpecified = ksefInv.Fa.P_14_3WSpecified = true;
            }

            ksefInv.Fa.P_13_4 = NetValueForRate(m_invoiceID, 4, VatRateOptions.Taxi, fc_flag, advNetFraction);
            ksefInv.Fa.P_14_4 = VatValueForRate(m_invoiceID, 4, VatRateOptions.Taxi, fc_flag, advVatFraction);

            if (m_invoice.IsForeignCurrencyInvoice)
            {
                ksefInv.Fa.P_14_4W = VatValueForRate(m_invoiceID, 4, VatRateOptions.Taxi, false, advVatFraction);
            }
            // Unlike the first three `W` fields, `P_14_4WSpecified` is assigned on every path, so
            // it is false for invoices that are not in foreign currency.
            ksefInv.Fa.P_14_4WSpecified = m_invoice.IsForeignCurrencyInvoice;

            var cursedNetFlag = NetValueForFlag(m_invoiceID, "P_13_5", fcFlag: fc_flag, netFraction: advNetFraction);
            var cursedVatFlag = VatValueForFlag(m_invoiceID, "P_13_5", fcFlag: fc_flag, vatFraction: advVatFraction);
            // The `P_13_5` pair is emitted only if either value is positive. Both values come from
            // lines flagged through the mapped `P_13_5` column and are 0 when no such column is
            // mapped.
            if (cursedNetFlag > 0 || cursedVatFlag > 0)
            {
                ksefInv.Fa.P_14_5Specified = true;
                ksefInv.Fa.P_13_5 = cursedNetFlag;
                ksefInv.Fa.P_14_5 = cursedVatFlag;
            }

            var exp = NetValueForRate(m_invoiceID, 0, VatRateOptions.Export, fc_flag, advNetFraction);
            var wdt = NetValueForRate(m_invoiceID, 0, VatRateOptions.WDT, fc_flag, advNetFraction);
            var exempt = NetValueForRate(m_invoiceID, 0, VatRateOptions.Exempt, fc_flag, advNetFraction);
            var all = NetValueForRate(m_invoiceID, 0, VatRateOptions.All, fc_flag, advNetFraction);

            // `P_13_6_1` is the zero-rate total left after the exempt, WDT and export parts. For
            // example, all 1000, exempt 200, WDT 300 and export 100 give 400. Each zero-rate field
            // is emitted only when positive.
            ksefInv.Fa.P_13_6_1 = all - exempt - wdt - exp;
            ksefInv.Fa.P_13_6_2 = wdt;
            ksefInv.Fa.P_13_6_3 = exp;
            ksefInv.Fa.P_13_7 = exempt;

            ksefInv.Fa.P_13_6_1Specified = ksefInv.Fa.P_13_6_1 > 0;
            ksefInv.Fa.P_13_6_2Specified = ksefInv.Fa.P_13_6_2 > 0;
            ksefInv.Fa.P_13_6_3Specified = ksefInv.Fa.P_13_6_3 > 0;
            ksefInv.Fa.P_13_7Specified = ksefInv.Fa.P_13_7 > 0;

            ksefInv.Fa.P_13_9 = NetValueForFlag(m_invoiceID, "P_13_9", fcFlag: fc_flag, netFraction: advNetFraction);
            ksefInv.Fa.P_13_9Specified = ksefInv.Fa.P_13_9 > 0;

            // `P_13_8` is the export remainder after the `P_13_9` and `P_13_5` flagged amounts,
            // clamped at zero. For example, export 100 minus 30 minus 0 gives 70, while a `P_13_9`
            // of 150 gives 0 rather than -50.
            ksefInv.Fa.P_13_8 = Csharp.Max(exp - ksefInv.Fa.P_13_9 - ksefInv.Fa.P_13_5, 0);
            ksefInv.Fa.P_13_8Specified = ksefInv.Fa.P_13_8 > 0;

            ksefInv.Fa.P_13_10 = NetValueForRate(m_invoiceID, 0, VatRateOptions.ProcOO, fc_flag, advNetFraction);
            ksefInv.Fa.P_13_10Specified = ksefInv.Fa.P_13_10 > 0;

            ksefInv.Fa.P_13_11 = NetValueForRate(m_invoiceID, 0, VatRateOptions.Marza, fc_flag, advNetFraction);
            ksefInv.Fa.P_13_11Specified = ksefInv.Fa.P_13_11 > 0;

            // `P_15` is the invoice's gross difference value, so for a correction it carries the
            // change rather than the new total.
            ksefInv.Fa.P_15 = KsefUtils.Prec(m_invDAO.GetGrossValue(m_invoiceID, InvoiceValueTypes.Diff, false));

            // For a correction of an advance invoice, `P_15ZK` takes the advance amount of the
            // primary source invoice. The exchange rate is copied only when that source was in
            // foreign currency.
            if (ksefInv.Fa.RodzajFaktury == TRodzajFaktury.KOR_ZAL)
            {
                ksefInv.Fa.P_15ZK = m_invDAO.GetAdvance(srcDocID);
                if (m_invDAO.IsForeignCurrencyDocument(srcDocID, m_invDAO.GetDocumentType(srcDocID)))
                {
                    ksefInv.Fa.KursWalutyZK = CurrencyDAO.Instance.GetRate(m_invDAO.GetCurrencyRateID(srcDocID));
                    ksefInv.Fa.KursWalutyZKSpecified = true;
                }
                ksefInv.Fa.P_15ZKSpecified = true;
            }
            else
            {
                ksefInv.Fa.P_15ZKSpecified = false;
            }

            // An advance invoice in foreign currency carries its own exchange rate in
            // `KursWalutyZ`.
            if (m_invoice.Type == RRM.FakturaZaliczkowa && m_invoice.IsForeignCurrencyInvoice)
            {
                ksefInv.Fa.KursWalutyZ = CurrencyDAO.Instance.GetRate(m_invoice.CurrencyRateID);
                ksefInv.Fa.KursWalutyZSpecified = true;
            }

            // ADNOTACJE
            {
                // The margin-procedure annotation lists every set `P_PMarzy_*` flag, preceded by
                // `P_PMarzy`, or only `P_PMarzyN` when none is set. For example, flags `_2` and
                // `_3_1` give `P_PMarzy`, `P_PMarzy_2`, `P_PMarzy_3_1`, each with value 1, as the
                // `Repeat` below builds.
                var p_pmarzy_2 = Mapping.IsFlagSet(m_invoiceID, "P_PMarzy_2");
                var p_pmarzy_3_1 = Mapping.IsFlagSet(m_invoiceID, "P_PMarzy_3_1");
                var p_pmarzy_3_2 = Mapping.IsFlagSet(m_invoiceID, "P_PMarzy_3_2");
                var p_pmarzy_3_3 = Mapping.IsFlagSet(m_invoiceID, "P_PMarzy_3_3");

                var pmarzy = new List<ItemsChoiceType5>();
                if (p_pmarzy_2)
                    pmarzy.Add(ItemsChoiceType5.P_PMarzy_2);
                if (p_pmarzy_3_1)
                    pmarzy.Add(ItemsChoiceType5.P_PMarzy_3_1);
                if (p_pmarzy_3_2)
                    pmarzy.Add(ItemsChoiceType5.P_PMarzy_3_2);
                if (p_pmarzy_3_3)
                    pmarzy.Add(ItemsChoiceType5.P_PMarzy_3_3);

                if (pmarzy.Count == 0)
                    pmarzy.Add(ItemsChoiceType5.P_PMarzyN);
                else
                    pmarzy.Insert(0, ItemsChoiceType5.P_PMarzy);

                // `GetExemptDetails` returns at least one entry, so `Zwolnienie` is written on
                // every invoice, as `P_19N` when nothing is exempt.
                var zwolnienie = GetExemptDetails(m_invoiceID);

                ksefInv.Fa.Adnotacje = new FakturaFAAdnotacje
                {
                    PMarzy = new FakturaFAAdnotacjePMarzy
                    {
                        Items = Enumerable.Repeat(SB_1, pmarzy.Count).ToArray(),
                        ItemsElementName = pmarzy.ToArray()
                    },
                    // Metoda kasowa - adnotacja obowiązkowa / Adnotacja znaczenia nie posiada, Metoda kasowa – nie dotyczy
                    P_16 = Mapping.IsFlagSet(m_invoiceID, "P_16") ? SB_TRUE : SB_FALSE,
                    // Samofakturowanie - adnotacja obowiązkowa
                    P_17 = Mapping.IsFlagSet(m_invoiceID, "P_17") ? SB_TRUE : SB_FALSE,
                    // Odwrotne obciążenie
                    P_18 = ksefInv.Fa.P_13_10 > 0 ? SB_TRUE : SB_FALSE,
                    P_18A = Mapping.IsFlagSet(m_invoiceID, "P_18A") ? SB_TRUE : SB_FALSE,
                    P_23 = Mapping.IsFlagSet(m_invoiceID, "P_23") ? SB_TRUE : SB_FALSE,
                    // Zwolnienie z VAT
                    Zwolnienie = zwolnienie.Count == 0 ? null : new FakturaFAAdnotacjeZwolnienie
                    {
                        ItemsElementName = zwolnienie.Select(i => i.Key).ToArray(),
                        Items = zwolnienie.Select(i => i.Value).ToArray()
                    },
                    NoweSrodkiTransportu = new FakturaFAAdnotacjeNoweSrodkiTransportu
                    {
                        ItemsElementName = new[] { ItemsChoiceType4.P_22N },
                        Items = new object[] { SB_TRUE }
                    },
                };
            }

            // UWAGI
            if (!Str.IsEmpty(m_invoice.Remarks))
            {
                // Remarks are split by `Str.Chunk` with size 255. Each chunk becomes one
                // `DodatkowyOpis` entry keyed by its position: "Uwagi 0", "Uwagi 1" and so on.
                var remarks = new List<string>(Str.Chunk(m_invoice.Remarks, 255));

                ksefInv.Fa.DodatkowyOpis = new TKluczWartosc[remarks.Count];
                for (int i = 0; i < remarks.Count; i++)
                {
                    ksefInv.Fa.DodatkowyOpis[i] = new TKluczWartosc
                    {
                        Klucz = "Uwagi " + i,
                        Wartosc = remarks[i]
                    };
                }
            }

            // ZALICZKI
            if (DocHlpr.IsAdvance(m_invoice.Type))
            {
                // Each earlier advance invoice is referenced by its ID number when it has one.
                // Otherwise `NrKSeFZN` set to 1 is written together with its ordinary invoice
                // number. The array is assigned only when at least one reference exists.
                var previousAdvInvoices = m_invDAO.GetPreviousAdvanceInvoices(m_invoiceID);
                var previousAdvances = new List<FakturaFAFakturaZaliczkowa>();
                foreach (var previousInvoiceID in previousAdvInvoices)
                {
                    var prevKsefNumber = m_invDAO.GetKsefNumber(previousInvoiceID);

                    var invNumber = m_invDAO.GetNumber(previousInvoiceID);
                    if (Str.IsEmpty(prevKsefNumber))
                    {
                        previousAdvances.Add(new FakturaFAFakturaZaliczkowa
                        {
                            ItemsElementName = new ItemsChoiceType7[]
                            {
                                ItemsChoiceType7.NrKSeFZN,
                                ItemsChoiceType7.NrFaZaliczkowej
                            },
                            Items = new object[]
                            {
                                SB_TRUE,
                                invNumber
                            }
                        });
                        
                    } else
                    {
                        previousAdvances.Add(new FakturaFAFakturaZaliczkowa
                        {
                            ItemsElementName = new ItemsChoiceType7[]
                            {
                            ItemsChoiceType7.NrKSeFFaZaliczkowej,
                            },
                            Items = new object[]
                            {
                                 prevKsefNumber
                            }
                        });
                    }
                }

                if (previousAdvances.Count > 0)
                    ksefInv.Fa.FakturaZaliczkowa = previousAdvances.ToArray();
            }

            // INNE
            if (Mapping.IsFlagSet(m_invoiceID, "FP") || m_invMgr.IsInvoiceToFiscalReceipt(m_invoice))
            {
                ksefInv.Fa.FP = 1;
                ksefInv.Fa.FPSpecified = true;
            }

            // KOREKTA
            if (DocHlpr.IsAccountDocumentCorrection(m_invoice.Type))
            {
                // `correctedDocID` comes from the type switch above. A missing source document
                // stops the build with an error naming this invoice's number.
                var srcInv = (Logika.Model.Documents.Invoices.Invoice)m_invDAO.GetDocument(correctedDocID);
                if (srcInv == null)
                {
                    throw new InvoiceErrorException("Brak faktury źródłowej dla korekty " + m_invoice.Number);
                }

                if(m_invoice.Number != srcInv.Number) //korekta samej wartosci brutto nie jest wymagana
                    ksefInv.Fa.NrFaKorygowany = srcInv.Number;

                // The corrected invoice is identified by its issue date and number. It gets
                // `NrKSeF` set to 1 plus its ID number when the source has one, or `NrKSeFN` set
                // to 1 otherwise. The choice arrays again have to stay parallel.
                ksefInv.Fa.DaneFaKorygowanej = new FakturaFADaneFaKorygowanej[]
                {
                    new FakturaFADaneFaKorygowanej
                    {
                        DataWystFaKorygowanej = srcInv.IssuedDate,
                        NrFaKorygowanej = srcInv.Number
                    }
                };

                if (!Str.IsEmpty(srcInv.KsefNumber))
                {
                    ksefInv.Fa.DaneFaKorygowanej[0].ItemsElementName = new ItemsChoiceType6[]
                    {
                        ItemsChoiceType6.NrKSeF,
                        ItemsChoiceType6.NrKSeFFaKorygowanej,
                    };
                    ksefInv.Fa.DaneFaKorygowanej[0].Items = new object[]
                    {
                        SB_TRUE,
                        srcInv.KsefNumber
                    };
                }
                else
                {
                    ksefInv.Fa.DaneFaKorygowanej[0].ItemsElementName = new ItemsChoiceType6[]
                    {
                        ItemsChoiceType6.NrKSeFN
                    };
                    ksefInv.Fa.DaneFaKorygowanej[0].Items = new object[]
                    {
                        SB_TRUE
                    };
                }

                //przyczyna korekty mozliwa tylko dla j. wartosci korygowanej lub kwot
                if (!Str.IsEmpty(m_invoice.Remarks))
                {
                    // The correction reason reuses the invoice remarks, trimmed to 256 characters.
                    // The same remarks have already been written as `DodatkowyOpis` chunks above.
                    ksefInv.Fa.PrzyczynaKorekty = Str.TrimLength(m_invoice.Remarks, 256);
                }

                ksefInv.Fa.TypKorekty = TTypKorekty.Item2; //w RUZu
                ksefInv.Fa.TypKorektySpecified = true;
            }

            // The `TP` flag is looked up by contractor ID, not by invoice ID like the neighbouring
            // flags, so it follows the buyer recorded on the invoice.
            ksefInv.Fa.TPSpecified = Mapping.IsFlagSet(m_invoice.ContractorID, "TP");
            if(ksefInv.Fa.TPSpecified)
            {
                ksefInv.Fa.TP = 1;
            }

            ksefInv.Fa.ZwrotAkcyzySpecified = Mapping.IsFlagSet(m_invoiceID, "ZwrotAkcyzy");
            if (ksefInv.Fa.ZwrotAkcyzySpecified)
            {
                ksefInv.Fa.ZwrotAkcyzy = 1;
            }

            // WIERSZE

            var lines = new List<FakturaFAFaWiersz>();
            int lineCounter = 0;
            // Rows come from the manager's element differences, so a correction lists changed
            // amounts. Each key is an invoice element, and its value carries the net and gross
            // values written to `P_11`/`P_11A`.
            var diffs = m_invMgr.GetElementsDiff(m_invoiceID, Managers.Documents.InvoiceManager.GetElementsDiffFlags.DiffAmounts);
            foreach (var elem in diffs.Keys)
            {
                // `lineCounter` is incremented before use, so row numbers start at 1 and follow
                // the enumeration order of `diffs`.
                lineCounter++;
                var articleData = DAO.ArticlesDAO.Instance.GetArticle(elem.ArticleID);
                // The barcode is cut to 50 characters. An empty one becomes null, so the
                // serialiser leaves `Indeks` out instead of writing an empty element.
                var barcode = Str.TrimLength(articleData.Barcode, 50);
                if (barcode.IsEmpty())
                {
                    barcode = null;
                }
                // The element's own item name replaces the article name only when it is non-empty
                // and the setting allows renaming on invoices. A missing unit defaults to "szt.".
                // The quantity is rounded to 6 places away from zero, so 1.2345675 becomes
                // 1.234568.
                var newLine = new FakturaFAFaWiersz
                {
                    NrWierszaFa = lineCounter.ToString() ?? "",
                    UU_ID = elem.ID.ToString() ?? "",
                    P_7 = !Str.IsEmpty(elem.ItemName) && Ustawienia.AllowItemNameChangeOnInvoices ? elem.ItemName : articleData.Name,
                    Indeks = barcode,
                    P_8A = elem.Measure.IsEmpty() ? "szt." : elem.Measure,
                    P_8B = Math.Round(elem.Amount, 6, MidpointRounding.AwayFromZero),
                    P_8BSpecified = true,
                    P_9A = m_invoice.IsForeignCurrencyInvoice ? elem.ForeignCurrencyPriceNet : elem.PriceNet,
                    P_9B = m_invoice.IsForeignCurrencyInvoice ? elem.ForeignCurrencyPriceGross : elem.PriceGross,
                    P_11 = KsefUtils.Prec(diffs[elem].NetValue),
                    P_11A = KsefUtils.Prec(diffs[elem].GrossValue),
                };
                newLine.P_9ASpecified = newLine.P_9BSpecified = newLine.P_11Specified = newLine.P_11ASpecified = true;
                // The discount is emitted only when positive; a zero or negative discount leaves
                // `P_10` out.
                newLine.P_10Specified = elem.Discount > 0;
                if (newLine.P_10Specified)
                    newLine.P_10 = elem.Discount;
                var vatRate = VatHelper.InvInstance.GetVatRateDetailed(elem.VatRateID);
                // Lines at a rate with the `Marza` option carry no `P_12` rate; all other lines
                // get the rate converted by `KsefUtils.FromVatRate`.
                newLine.P_12Specified = vatRate.Options != VatRateOptions.Marza;
                if (newLine.P_12Specified)
                {
                    newLine.P_12 = KsefUtils.FromVatRate(vatRate);
                }
                newLine.P_12_Zal_15Specified = Mapping.IsFlagSet(elem.ID, "P_12_Zal_15");
                if (newLine.P_12_Zal_15Specified)
                {
                    newLine.P_12_Zal_15 = SB_1;
                }

                // Only a column mapped to KwotaAkcyzy gives the lines the excise amount,
                // including lines whose value is read as 0.
                if(Mapping.IsColumnMapping("KwotaAkcyzy", out _))
                {
                    newLine.KwotaAkcyzy = Mapping.GetValueDec(elem.ID, "KwotaAkcyzy");
                    newLine.KwotaAkcyzySpecified = true;
                }

                // GTU is read per article and written only when the mapped text is non-empty and
                // parses; unparseable text is skipped without error.
                string gtuStr = Mapping.GetValueStr(elem.ArticleID, "GTU");
                if(!gtuStr.IsEmpty() && KsefUtils.TryParseGTU(gtuStr, out var gtu))
                {
                    newLine.GTU = gtu;
                    newLine.GTUSpecified = true;
                }

                // The row procedure is written only when `ReadRowProcedure` finds one for the
                // element through the mapping.
                if(KsefUtils.ReadRowProcedure(elem.ID, Mapping, out var rowProcedure))
                {
                    newLine.Procedura = rowProcedure;
                    newLine.ProceduraSpecified = true;
                }

                lines.Add(newLine);
            }

            ksefInv.Fa.FaWiersz = lines.ToArray();

            return ksefInv;
        }

        /// <summary>
        /// Builds the choice list for the `Zwolnienie` annotation from the query's rows. A row with
        /// legal basis 0 adds `P_19N`. Any other basis adds `P_19`, then `P_19A`, `P_19B` or
        /// `P_19C` carrying the detail text, depending on whether the basis is `UstawaOVat`,
        /// `Dyrektywa2006_112_WE` or `Inna`. Each row appends its own entries.
        /// </summary>
        private List<KeyValuePair<ItemsChoiceType2, object>> GetExemptDetails(int invID)
        {
            var exemptionFrthr = new List<KeyValuePair<ItemsChoiceType2, object>>();
            using (var rdr = new dbReader(dbReaderTypes.FileWithQuery, "KSeF.InvoiceExemptDetails.sql", db.Par("@InvoiceID", invID)))
            {
                while (rdr.Read())
                {
                    // A null basis column reads as 0 and is treated as "not exempt". A basis value
                    // outside the three named ones adds `P_19` with no detail entry.
                    var legalBasis = (ExemptLegalBasisTypes)rdr.ColumnInt("ExemptLegalBasis", 0);
                    var details = rdr.Column("ExemptLegalBasisDetails");

                    if (legalBasis == 0)
                    {
                        exemptionFrthr.Add(new KeyValuePair<ItemsChoiceType2, object>(ItemsChoiceType2.P_19N, SB_1));
                        continue;
                    }

                    exemptionFrthr.Add(new KeyValuePair<ItemsChoiceType2, object>(ItemsChoiceType2.P_19, SB_1));

                    if (legalBasis == ExemptLegalBasisTypes.UstawaOVat)
                        exemptionFrthr.Add(new KeyValuePair<ItemsChoiceType2, object>(ItemsChoiceType2.P_19A, details));
                    else if (legalBasis == ExemptLegalBasisTypes.Dyrektywa2006_112_WE)
                        exemptionFrthr.Add(new KeyValuePair<ItemsChoiceType2, object>(ItemsChoiceType2.P_19B, details));
                    else if (legalBasis == ExemptLegalBasisTypes.Inna)
                        exemptionFrthr.Add(new KeyValuePair<ItemsChoiceType2, object>(ItemsChoiceType2.P_19C, details));
                }
            }
            // With no rows, the list falls back to a single `P_19N`, so callers always receive at
            // least one entry.
            if (exemptionFrthr.Count == 0)
            {
                exemptionFrthr.Add(new KeyValuePair<ItemsChoiceType2, object>(ItemsChoiceType2.P_19N, SB_1));
            }
            return exemptionFrthr;
        }

        /// <summary>
        /// Returns 0 unless the flag name is mapped to a column. If it is, the manager sums line
        /// VAT for lines matching that column's value, passing the VAT fraction for both fraction
        /// arguments, and the result is passed through `KsefUtils.Prec`.
        /// </summary>
        decimal VatValueForFlag(int invoiceID, string flag, bool fcFlag, decimal vatFraction)
        {
            if (Mapping.IsColumnMapping(flag, out Controls.MappingGrid.Model.FieldValueItem flagField))
            {
                return KsefUtils.Prec(m_invMgr.ValueForRate(Managers.Documents.InvoiceManager.ValueForRateTypes.Vat_LineFlag, invoiceID, 0, VatRateOptions.None, fcFlag, vatFraction, vatFraction, flagField.Value));
            }
            return 0;
        }

        /// <summary>
        /// Net counterpart of `VatValueForFlag`. It uses the same column mapping, passes the net
        /// fraction twice and returns 0 for an unmapped flag.
        /// </summary>
        decimal NetValueForFlag(int invoiceID, string flag, bool fcFlag, decimal netFraction)
        {
            if (Mapping.IsColumnMapping(flag, out Controls.MappingGrid.Model.FieldValueItem flagField))
            {
                return KsefUtils.Prec(m_invMgr.ValueForRate(Managers.Documents.InvoiceManager.ValueForRateTypes.Netto_LineFlag, invoiceID, 0, VatRateOptions.None, fcFlag, netFraction, netFraction, flagField.Value));
            }
            return 0;
        }

        /// <summary>
        /// Rejects invoices that cannot be sent: purchase records, pro forma invoices, receipts and
        /// receipt corrections, invoices without a contractor (-1) or a number, and invoices with
        /// no elements. Each case throws `InvoiceErrorException` with its own message.
        /// </summary>
        internal void VerifyInvoice(Logika.Model.Documents.Invoices.Invoice inv)
        {
            if (m_invoice.Type.IsPurchaseRecord())
                throw new InvoiceErrorException("Nie można wysyłać do KSEF faktur zakupowych");
            if (m_invoice.Type == RRM.FakturaProforma || m_invoice.Type == RRM.Paragon || m_invoice.Type == RRM.KorektaParagonu)
                throw new InvoiceErrorException("Nie można wysyłać do KSEF faktur proforma ani paragonów");
            if (inv.ContractorID == -1)
                throw new InvoiceErrorException(T.R("Brak kontrahenta"));
            if (Str.IsEmpty(inv.Number))
                throw new InvoiceErrorException("Brak numeru faktury" + inv);
            if(m_invDAO.GetElementsCount(inv.ID) == 0)
                throw new InvoiceErrorException("Brak dokumentów na fakturze " + inv);
        }

        void VerifyAccount(Logika.Model.Contractor acc, bool checkNip)
        {
            if (acc == null)
                return; // no third party
            if (Str.IsEmpty(acc.Name))
                throw new InvoiceErrorException("Brak nazwy kontrahenta/firmy");
            var polishOne = CountryDAO.Instance.IsPL(acc.CountryID);
            if (checkNip)
            {
                if (Str.IsEmpty(acc.Nip))
                    throw new InvoiceErrorException("Brak nr NIP dla " + acc.Name);
                if (!ContractorsHelper.Instance.VerifyNipFormat(acc.Nip, polishOne))
                    throw new InvoiceErrorException("Nr NIP (" + acc.Nip + ") niepoprawny dla " + acc.Name);
            }
            if (!Str.IsEmpty(acc.Email) && !new System.Text.RegularExpressions.Regex(".+@.+").IsMatch(acc.Email))
                throw new InvoiceErrorException("Niepoprawny adres email (" + acc.Email + ") dla " + acc.Name);
            if (Str.IsEmpty(acc.Line1Address))
                throw new InvoiceErrorException("Brak adresu dla " + acc.Name);
            if (acc.CountryID == -1)
                throw new InvoiceErrorException("Nieustawiony kraj dla " + acc.Name);

            // The NIP is trimmed in place on the passed contractor object, so the identification
            // blocks built afterwards see the trimmed value.
            acc.Nip = ContractorsHelper.Instance.TrimNip(acc.Nip);
        }

        /// <summary>
        /// Returns the XML text, or null after reporting through `validationError`. Only failures
        /// while building the object are caught and reported; serialisation or schema-loading
        /// exceptions reach the caller.
        /// </summary>
        public string ToKsefInvoiceXML(Action<string, Exception> validationError)
        {
            Faktura objToSerialize;
            try
            {
                objToSerialize = ToKsefInvoice();
            } catch (Exception e)
            {
                Trace.TraceWarning("Błąd poczas generowania fv KSEF: " + e);
                validationError.Invoke(e.Message, e);
                return null;
            }
            // The serialiser comes from the project's factory and writes through a UTF-8
            // `StringWriter` into the builder. The writer is disposed before the text is read.
            var serializer = Logika.Helpers.SelvaRioSerializerFactory.Create(typeof(Faktura));
            var sb = new StringBuilder();

            using (var sw = new StringWriterUtf8(sb))
            {
                serializer.Serialize(sw, objToSerialize);
            }

            var xml = sb.ToString();

            var validationOK = true;

            // The schema is read from the `schemat_fa2.xsd` resource and registered under its
            // target namespace. The XML is then reparsed into an `XmlDocument` so it can be
            // validated against that schema.
            using (StringReader streader = new StringReader(db.RBase("schemat_fa2.xsd", "XSD")))
            {
                var xmlr = XmlReader.Create(streader);
                var xd = new XmlDocument();
                xd.LoadXml(xml);
                xd.Schemas.Add("http://crd.gov.pl/wzor/2023/06/29/12648/", xmlr);
                // Every validation event is passed to the callback and marks the result as failed,
                // warnings included, since severity is not checked. Validation continues after the
                // first event, so several messages can be reported for one invoice.
                xd.Validate((object s, ValidationEventArgs e) =>
                {
                    validationError.Invoke(e.Message, e.Exception);
                    validationOK = false;
                });
            }

            return validationOK ? xml : null;
        }

        #endregion

    }
}
