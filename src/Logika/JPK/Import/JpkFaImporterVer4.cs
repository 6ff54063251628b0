/*
 * Imports invoices from a JPK_FA version 4 document by reusing the version 3 import flow. Each
 * method the base class calls to read the file is replaced with one that reads the v4_0 model. The
 * overrides cast the stored document, invoice or row to its v4_0 type, which throws if another
 * version is passed. Only VAT rate lookup adds new behaviour. When a row gives an explicit
 * percentage rate, that rate is found or created in the rate table.
 */
using magazyn.Logika.Helpers;
using v4_0 = magazyn.Logika.JPK.Model.Invoices.v4_0;
using magazyn.Logika.JPK.Model.Interfaces;
using magazyn.Logika.JPK;
using System;
using System.Windows.Forms;


namespace magazyn.Logika.JPK.Import
{ 
    internal class JpkFaImporterVer4 : JpkFaImporterVer3
    {
        public JpkFaImporterVer4(IJPK jpk, Form parentForm) : base(jpk, parentForm) {}


        public override IJPKFaktura[] GetIJPKFakturaCollection()
        {
            return ((v4_0.JPK)m_jpk).Faktura;
        }
        protected override IJPKFakturaWiersz[] GetIJPKFakturaWierszCollection()
        {
            return ((v4_0.JPK)m_jpk).FakturaWiersz;
        }

        protected override bool IsCorrectionInvoice(IJPKFaktura faktura)
        {
            return ((v4_0.JPKFaktura)faktura).RodzajFaktury == v4_0.JPKFakturaRodzajFaktury.KOREKTA;
        }
        protected override bool IsAdvanceInvoice(IJPKFaktura faktura)
        {
            return ((v4_0.JPKFaktura)faktura).RodzajFaktury == v4_0.JPKFakturaRodzajFaktury.ZAL;
        }
        protected override string GetContractorCountryCodeAsString(IJPKFaktura faktura)
        {
            return ((v4_0.JPKFaktura)faktura).P_5A.ToString();
        }
        protected override string GetInvoiceCurrency(IJPKFaktura faktura)
        {
            // Unlike the other overrides, this one does not cast blindly; an invoice that is not a
            // v4_0 invoice gives null instead of throwing.
            return faktura is v4_0.JPKFaktura ? Enum.GetName(typeof(v4_0.TKodWaluty), (faktura as v4_0.JPKFaktura).KodWaluty) : null;
        }
        protected override string InvoiceFieldP12Value(IJPKFakturaWiersz fakturaWiersz) 
        {
            return Enum.GetName(typeof(v4_0.JPKFakturaWierszP_12), ((v4_0.JPKFakturaWiersz)fakturaWiersz).P_12); 
        }
        /// <summary>
        /// A row with P_12_XII specified gives its rate as a number. For example, 8.5 not found in
        /// the table is added with "8.5" as both of its text values, and the new ID is returned.
        /// </summary>
        protected override int GetVatRateID(IJPKFakturaWiersz fakturaWiersz)
        {
            if ((fakturaWiersz as v4_0.JPKFakturaWiersz).P_12_XIISpecified)
            {
                decimal vatRatePercent = (fakturaWiersz as v4_0.JPKFakturaWiersz).P_12_XII;
                int vatRateID = VatHelper.InvInstance.FindVatRateIDByValue(vatRatePercent);
                // The value -1 means the rate was not found, and after AddVatRate it means
                // creation failed.
                if (vatRateID == -1)  
                    vatRateID = VatHelper.InvInstance.AddVatRate(vatRatePercent.ToString(), vatRatePercent.ToString(), vatRatePercent, false);

                if (vatRateID == -1)
                    Exceptions.ExceptionHelper.ThrowLMExceptionSoft("Nie udało się utowrzyć stawki VAT: " + vatRatePercent.ToString());

                return vatRateID;
            }

            // Rows without a numeric rate use the version 3 lookup from the rate code.
            return base.GetVatRateID(fakturaWiersz);
        }

  }
}
