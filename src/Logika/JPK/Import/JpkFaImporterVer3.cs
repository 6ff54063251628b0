/*
 * Imports invoices from version 3 JPK files by specializing the version 2 importer: it reads
 * invoices and lines from the v3 model and classifies invoices by kind. After the base class
 * creates each invoice, a non-default currency and an exchange rate are attached to it. The rate
 * is derived from the invoice's own amounts and stored, or an equal stored rate is reused; failing
 * that, it can be fetched from NBP after asking the user. If this step throws, the new invoice is
 * deleted and the exception rethrown.
 */
using System;
using magazyn.Logika.JPK.Utils;
using magazyn.Logika.JPK.Model.Enums.v2_0;
using magazyn.Logika.JPK.Model.Invoices.v3_0;
using magazyn.Commons.Utils;
using System.ServiceModel;
using magazyn.Logika.JPK.Model.Interfaces;

namespace magazyn.Logika.JPK.Import
{
    public class JpkFaImporterVer3 : JpkFaImporterVer2
    {
        /// <summary>
        /// Answer to the NBP question, kept for the life of this importer so that a remembered
        /// choice is applied to later invoices without asking again.
        /// </summary>
        ComplexDialogResult m_msgBoxResultNbpRate;

        public JpkFaImporterVer3(IJPK jpk, System.Windows.Forms.Form parentForm)
            : base(jpk, parentForm)
        {
        }

        protected override string InvoiceFieldP12Value(IJPKFakturaWiersz fakturaWiersz)
        {
            // The cast throws InvalidCastException for a line of another JPK version; Enum.GetName
            // yields null when P_12 holds an undefined value.
            return Enum.GetName(typeof(JPKFakturaWierszP_12), ((Logika.JPK.Model.Invoices.v3_0.JPKFakturaWiersz)fakturaWiersz).P_12);
        }

        public override IJPKFaktura[] GetIJPKFakturaCollection()
        {
            return ((Model.Invoices.v3_0.JPK)m_jpk).Faktura;
        }

        protected override IJPKFakturaWiersz[] GetIJPKFakturaWierszCollection()
        {
            return ((Model.Invoices.v3_0.JPK)m_jpk).FakturaWiersz;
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
            return ((Model.Invoices.v3_0.JPKFaktura)faktura).P_5A.ToString();
        }

        protected virtual string GetInvoiceCurrency(IJPKFaktura faktura)
        {
            // Non-v3 invoices yield null, which is then passed on as the currency code to look up.
            if (!(faktura is Model.Invoices.v3_0.JPKFaktura))
                return null;

            return Enum.GetName(typeof(currCode_Type), (faktura as Model.Invoices.v3_0.JPKFaktura).KodWaluty);
        }

        protected override int CreateInvoice(IJPKFaktura faktura)
        {
            // Called outside the try, so a failure in base creation leaves nothing to delete here.
            int invoiceID = base.CreateInvoice(faktura);

            //Create a currency rate only if the invoice is attached to a foreign currency
            try
            {
                if (!(faktura is IJPKFaktura_v3on))
                    return invoiceID; //No currency will be written in case of a unknown JPK version.

                Logika.JPK.Model.Interfaces.IJPKFaktura_v3on inv3 = (Logika.JPK.Model.Interfaces.IJPKFaktura_v3on)faktura;
                string strCode = GetInvoiceCurrency(inv3);
                int currencyInvoiceID = Logika.DAO.CurrencyDAO.Instance.FindCurrency(strCode);
                // FindCurrency returns -1 when the code is unknown; if the call below throws, the
                // catch deletes the invoice.
                if (currencyInvoiceID == -1)
                {
                    Logika.Exceptions.ExceptionHelper.ThrowLMExceptionSoft(
                        Str.FormatMessage("Brak waluty @1 w programie.", strCode));
                }

                //No need to create rates for default currency
                if (currencyInvoiceID == Ustawienia.DefaultCurrency.ID)
                    return invoiceID;

                int currencyRateID = -1;
                decimal rate = default(decimal);

                // Tries the P_14_1, P_14_2 and P_14_3 pairs in order, and the first pair with both
                // values non-zero sets the rate; the zero checks also prevent division by zero.
                // Example: P_14_1W = 230 and P_14_1 = 50 give a rate of 4.6.
                if (inv3.P_14_1W != decimal.Zero && inv3.P_14_1 != decimal.Zero)
                    rate = inv3.P_14_1W / inv3.P_14_1;
                if (rate == decimal.Zero && inv3.P_14_2W != decimal.Zero && inv3.P_14_2 != decimal.Zero)
                    rate = inv3.P_14_2W / inv3.P_14_2;
                if (rate == decimal.Zero && inv3.P_14_3W != decimal.Zero && inv3.P_14_3 != decimal.Zero)
                    rate = inv3.P_14_3W / inv3.P_14_3;

                if (rate != decimal.Zero)
                {
                    // Reuses a stored rate from the invoice currency to the default currency with
                    // exactly this value, so repeated imports add no duplicates.
                    currencyRateID = Logika.DAO.CurrencyDAO.Instance.FindCurrencyRate(Ustawienia.DefaultCurrency.ID, currencyInvoiceID, rate);
                    if (currencyRateID == -1)
                    {
                        Logika.Model.Currencies.CurrencyRate cr = new Logika.Model.Currencies.CurrencyRate();
                        cr.DstCurrencyID = Ustawienia.DefaultCurrency.ID;
                        cr.SrcCurrencyID = currencyInvoiceID;
                        cr.Rate = rate;
                        // The new rate is dated one day before the invoice date P_1.
                        cr.Date = inv3.P_1.AddDays(-1);
                        currencyRateID = Logika.DAO.CurrencyDAO.Instance.SaveCurrencyRate(cr);
                    }
                }
                // Reached when no rate could be derived, or when saving returned -1.
                if (currencyRateID == -1)
                {
                    // Asks again only if there is no earlier answer or the user did not ask for it
                    // to be remembered.
                    if (m_msgBoxResultNbpRate == null || !m_msgBoxResultNbpRate.RememberChoice)
                        m_msgBoxResultNbpRate = MsgBox.ShowQuestionRC("W fakturze @1 brak jest wystarczajacych danych do obliczenia kursu waluty. Czy pobrać kurs waluty ze strony NBP?", inv3.P_2A);

                    if (m_msgBoxResultNbpRate.DialogResult == System.Windows.Forms.DialogResult.Yes)
                        currencyRateID = GetRateFromNBP(currencyInvoiceID, Ustawienia.DefaultCurrency.ID, inv3.P_1.AddDays(-1));
                }
                if (currencyRateID == -1)
                {
                    Logika.Exceptions.ExceptionHelper.ThrowLMExceptionSoft("Nie udało się utworzyć kursu waluty.");
                }

                //Update the invoice entries
                InvDAO.Update(invoiceID, "IDCurrency", currencyInvoiceID);
                InvDAO.Update(invoiceID, "IDCurrencyRate", currencyRateID);
            }
            catch
            {
                // Rolls back the invoice so that a failed currency step leaves no invoice without
                // a currency.
                if (invoiceID != -1)
                    InvDAO.DeleteDocument(invoiceID);
                throw; //Rethrow the current exception, but don't destroy its stack.
            }
            return invoiceID;
        }

        protected override int AddInvoiceLine(int invoiceID, IJPKFakturaWiersz fakturaWiersz)
        {
            int line = base.AddInvoiceLine(invoiceID, fakturaWiersz);
            // The base returns -1 on failure; this is turned into an error naming the product from
            // P_7.
            if (line == -1)
            {
                Logika.Exceptions.ExceptionHelper.ThrowLMExceptionSoft("Nie udało się utworzyć elementu dla towaru: " + fakturaWiersz.P_7);
            }
            return line;
        }

        /// <summary>
        /// Returns the ID of the saved NBP rate, or -1 when no rate was returned or any error
        /// occurred; errors are only traced, so the caller decides how to fail.
        /// </summary>
        private int GetRateFromNBP(int currID1, int currID2, DateTime date)
        {
            try
            {
                Logika.Helpers.NBPproxy p = new Logika.Helpers.NBPproxy();
                Logika.Model.Currencies.CurrencyRate r = p.GetCurrencyRate(currID1, currID2, date);
                if (r != null)
                    return Logika.DAO.CurrencyDAO.Instance.SaveCurrencyRate(r);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceError("Nie udało się pobrać kursu z NBP: " + ex);
            }

            return -1;
        }

    }
}
