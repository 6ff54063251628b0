/*
 * Adapts the JPK_FA importer to the version-2.0 model. It overrides the five model accessors with
 * casts to the 2.0 types and replaces the VAT rate lookup. That lookup reads P_12 as an enum
 * member name, adds a 4 percent rate, and maps the codes zw, np and oo to rate options that each
 * have their own dedicated rate. Every other import step runs unchanged in the base class.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using magazyn.Logika.JPK.Model.Invoices.v2_0;
using magazyn.Logika.Helpers;

using magazyn.Logika.JPK.Model.Interfaces;
using magazyn.Logika.Model;

namespace magazyn.Logika.JPK.Import
{
    public class JpkFaImporterVer2 : JpkFaImporter
    {
        public JpkFaImporterVer2(IJPK jpk, Form parentForm):
            base(jpk, parentForm)
        {
        }

        /// <summary>
        /// Returns the member name of P_12 in the 2.0 enum, such as Item23 or zw, which the switch
        /// in GetVatRateID compares. Enum.GetName returns null for a value that is not a member,
        /// which falls to the default case.
        /// </summary>
        protected virtual string InvoiceFieldP12Value(IJPKFakturaWiersz fakturaWiersz)
        {
            object p_12Val = ((JPKFakturaWiersz)fakturaWiersz).P_12;
            return Enum.GetName(typeof(Model.Enums.v2_0.JPKFakturaWierszP_12), p_12Val);
        }

        /// <summary>
        /// Resolution order: the dedicated rate for the option, then a rate found by value, then a
        /// newly created rate that also gets the option. For zw, np and oo the percent stays 0, so
        /// when the dedicated rate is missing an existing rate of 0 can be returned untagged. Only
        /// a newly created rate is tagged with the option.
        /// </summary>
        protected override int GetVatRateID(IJPKFakturaWiersz fakturaWiersz)
        {
            int vatRateID = -1;
            decimal stawka = 0;
            VatRateOptions rateOpt = VatRateOptions.None;

            if (fakturaWiersz.P_12Specified)
            {
                switch (InvoiceFieldP12Value(fakturaWiersz))
                {
                    case "zw":
                        rateOpt = VatRateOptions.Exempt;
                        break;
                    case "np":
                        rateOpt = VatRateOptions.Export;
                        break;
                    case "oo":
                        rateOpt = VatRateOptions.ProcOO;
                        break;
                    case "Item22":
                        stawka = 22;
                        break;
                    case "Item23":
                        stawka = 23;
                        break;
                    case "Item3":
                        stawka = 3;
                        break;
                    case "Item4":
                        stawka = 4;
                        break;
                    case "Item5":
                        stawka = 5;
                        break;
                    case "Item7":
                        stawka = 7;
                        break;
                    case "Item8":
                        stawka = 8;
                        break;
                    default:
                        stawka = 0;
                        break;
                }
            }
            else
            {
                decimal netto = fakturaWiersz.P_9A;
                decimal brutto = fakturaWiersz.P_9B;
                if (netto == 0)
                {
                    stawka = 0;
                }
                else
                {
                    // Same price-based derivation as the base class. Example: net 10.00 and gross
                    // 10.80 give 8.
                    stawka = Math.Round(((brutto / netto) - 1) * 100.0M);
                }

                if (stawka < 0)
                {
                    stawka = 0;
                }
            }

            if (rateOpt == VatRateOptions.Exempt)
            {
                vatRateID = VatHelper.InvInstance.GetExemptVatRateID();
            }
            else if (rateOpt == VatRateOptions.Export)
            {
                vatRateID = VatHelper.InvInstance.GetExportVatRateID();
            }
            else if (rateOpt == VatRateOptions.ProcOO)
            {
                vatRateID = VatHelper.InvInstance.GetProcOOVatRateID();
            }
            else if (rateOpt == VatRateOptions.WDT)
            {
                vatRateID = VatHelper.InvInstance.GetWDTVatRateID();
            }

            if (vatRateID == -1)
            {
                vatRateID = VatHelper.InvInstance.FindVatRateIDByValue(stawka);
            }

            if (vatRateID == -1)
            {
                vatRateID = VatHelper.InvInstance.AddVatRate(stawka.ToString(), stawka.ToString(), stawka, false);
                if (rateOpt != VatRateOptions.None)
                {
                    VatHelper.InvInstance.SetRateOption(vatRateID, rateOpt);
                }
            }
            if (vatRateID == -1)
            {
                Logika.Exceptions.ExceptionHelper.ThrowLMExceptionSoft("Nie udało się utowrzyć stawki VAT: " + stawka.ToString());
            }

            return vatRateID;
        }

        /// <summary>
        /// The remaining overrides read the version-2.0 model. If the importer is given a parsed
        /// object of another model type, these casts throw InvalidCastException.
        /// </summary>
        public override IJPKFaktura[] GetIJPKFakturaCollection()
        {
            return ((Model.Invoices.v2_0.JPK)m_jpk).Faktura;
        }

        protected override IJPKFakturaWiersz[] GetIJPKFakturaWierszCollection()
        {
            return ((Model.Invoices.v2_0.JPK)m_jpk).FakturaWiersz;
        }

        protected override bool IsCorrectionInvoice(IJPKFaktura faktura)
        {
            return ((JPKFaktura)faktura).RodzajFaktury == JPKFakturaRodzajFaktury.KOREKTA;
        }

        protected override bool IsAdvanceInvoice(IJPKFaktura faktura)
        {
            return ((JPKFaktura)faktura).RodzajFaktury == JPKFakturaRodzajFaktury.ZAL;
        }

        protected override string GetContractorCountryCodeAsString(IJPKFaktura faktura)
        {
            return ((JPKFaktura)faktura).P_5A.ToString();
        }
    }
}
