using magazyn.Commons.Utils;
using magazyn.Logika.DAO;
using magazyn.Logika.Model;
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace magazyn.Logika.Helpers
{
    /// <summary>
    /// Contractor data checks: NIP, VAT UE, REGON, postal code and phone formats, address parsing
    /// and the credit limit check.
    /// </summary>
    public class ContractorsHelper
    {
        private static readonly int[] NipWeights = { 6, 5, 7, 2, 3, 4, 5, 6, 7 };
        private static readonly int[] Regon9Weights = { 8, 9, 2, 3, 4, 5, 6, 7 };
        private static readonly int[] Regon14Weights = { 2, 4, 8, 5, 0, 9, 7, 3, 6, 1, 2, 4, 8 };

        private static readonly Regex PolishNipRegex = new Regex(@"^\d{10}$");
        private static readonly Regex ForeignNipRegex = new Regex(@"^[0-9A-Z]{2,30}$");
        private static readonly Regex VatUERegex = new Regex(@"^([A-Z]{2})?[0-9A-Z+*]{2,12}$");
        private static readonly Regex PostalCodeRegex = new Regex(@"^\d{2}-\d{3}$");
        private static readonly Regex PostalCodeInTextRegex = new Regex(@"\b\d{2}-\d{3}\b");
        private static readonly Regex PhoneRegex = new Regex(@"^\+?[0-9 ()\-/]+$");

        /// <summary>
        /// A single lazily created instance; the check is not locked, so it is meant for a single
        /// thread.
        /// </summary>
        static ContractorsHelper m_instance = null;
        public static ContractorsHelper Instance
        {
            get
            {
                if (m_instance == null)
                    m_instance = new ContractorsHelper();

                return m_instance;
            }
        }

        private ContractorsHelper()
        {
        }

        #region NIP

        /// <summary>
        /// NIP without spaces, dashes and dots, in upper case. A "PL" prefix is dropped when ten
        /// digits follow it. Null gives an empty string.
        /// </summary>
        public string TrimNip(string nip)
        {
            if (nip == null)
                return "";

            StringBuilder sb = new StringBuilder();
            foreach (char c in nip.Trim())
            {
                if (c == ' ' || c == '-' || c == '.' || c == '\t')
                    continue;
                sb.Append(Char.ToUpperInvariant(c));
            }

            string result = sb.ToString();
            if (result.StartsWith("PL") && PolishNipRegex.IsMatch(result.Substring(2)))
                result = result.Substring(2);

            return result;
        }

        public bool VerifyNipFormat(string nip)
        {
            return VerifyNipFormat(nip, true);
        }

        /// <summary>
        /// A Polish NIP has ten digits with a valid check digit. With polish false a foreign tax
        /// number of 2 to 30 letters and digits passes too, but ten digits are still checked as a
        /// Polish NIP.
        /// </summary>
        public bool VerifyNipFormat(string nip, bool polish)
        {
            nip = TrimNip(nip);
            if (nip.Length == 0)
                return false;

            if (PolishNipRegex.IsMatch(nip))
                return IsNipChecksumValid(nip);

            if (polish)
                return false;

            return ForeignNipRegex.IsMatch(nip);
        }

        private bool IsNipChecksumValid(string nip)
        {
            int sum = 0;
            for (int i = 0; i < NipWeights.Length; i++)
                sum += (nip[i] - '0') * NipWeights[i];

            int control = sum % 11;
            // A remainder of 10 is never issued as a NIP.
            return control != 10 && control == nip[9] - '0';
        }

        /// <summary>
        /// EU VAT number: an optional two-letter country code and 2 to 12 letters, digits, '+'
        /// or '*'.
        /// </summary>
        public bool VerifyVatUEFormat(string nip)
        {
            nip = TrimNip(nip);
            return nip.Length > 0 && VatUERegex.IsMatch(nip);
        }

        /// <summary>
        /// Two NIPs are the same when they are equal after TrimNip; two empty ones are not.
        /// </summary>
        public bool CompareNIP(string nip1, string nip2)
        {
            string n1 = TrimNip(nip1);
            string n2 = TrimNip(nip2);
            return n1.Length > 0 && n1 == n2;
        }

        #endregion

        #region REGON

        /// <summary>
        /// REGON without spaces and dashes. Null gives an empty string.
        /// </summary>
        public string TrimRegon(string regon)
        {
            if (regon == null)
                return "";

            return regon.Trim().Replace(" ", "").Replace("-", "").Replace("\t", "");
        }

        /// <summary>
        /// A REGON has 9 or 14 digits with a valid check digit.
        /// </summary>
        public bool VerifyRegonFormat(string regon)
        {
            regon = TrimRegon(regon);
            int[] weights;
            if (regon.Length == 9)
                weights = Regon9Weights;
            else if (regon.Length == 14)
                weights = Regon14Weights;
            else
                return false;

            foreach (char c in regon)
            {
                if (c < '0' || c > '9')
                    return false;
            }

            int sum = 0;
            for (int i = 0; i < weights.Length; i++)
                sum += (regon[i] - '0') * weights[i];

            int control = sum % 11;
            if (control == 10)
                control = 0;

            return control == regon[regon.Length - 1] - '0';
        }

        #endregion

        #region Adres i telefon

        /// <summary>
        /// Polish postal code: two digits, a dash and three digits (00-950).
        /// </summary>
        public bool VerifyPostalCode(string postalCode)
        {
            return postalCode != null && PostalCodeRegex.IsMatch(postalCode.Trim());
        }

        /// <summary>
        /// Digits, spaces, brackets, dashes and slashes with an optional leading '+', and at least
        /// 6 digits.
        /// </summary>
        public bool VerifyPhoneNr(string phone)
        {
            if (phone == null)
                return false;

            phone = phone.Trim();
            if (!PhoneRegex.IsMatch(phone))
                return false;

            int digits = 0;
            foreach (char c in phone)
            {
                if (Char.IsDigit(c))
                    digits++;
            }

            return digits >= 6;
        }

        /// <summary>
        /// Splits a one-line address such as "ul. Polna 1, 00-950 Warszawa" or
        /// "00-950 Warszawa, ul. Polna 1" into postal code, city and street. The city is the text
        /// after the postal code up to the next comma; the street is the rest. False when the
        /// address holds no postal code.
        /// </summary>
        public bool ParseAddress(string address, out string postalCode, out string city, out string street)
        {
            postalCode = city = street = "";
            if (Str.IsEmpty(address))
                return false;

            Match m = PostalCodeInTextRegex.Match(address);
            if (!m.Success)
                return false;

            postalCode = m.Value;

            string before = address.Substring(0, m.Index);
            string after = address.Substring(m.Index + m.Length);

            int comma = after.IndexOf(',');
            if (comma >= 0)
            {
                city = after.Substring(0, comma);
                after = after.Substring(comma + 1);
            }
            else
            {
                city = after;
                after = "";
            }

            city = city.Trim(' ', ',', '\t');
            street = (before.Trim(' ', ',', '\t') + " " + after.Trim(' ', ',', '\t')).Trim();

            return true;
        }

        #endregion

        #region Limit kredytu

        /// <summary>
        /// Checks the contractor's credit limit against its unpaid debt plus documentValue (a
        /// value of 0 or less checks the debt alone). Over the limit the user is warned and false
        /// is returned; a user allowed to raise credit limits may choose to continue.
        /// </summary>
        public bool ValidateAccountDebit(int accountID, decimal documentValue)
        {
            Contractor contractor = ContractorDAO.Instance.GetContractor(accountID);
            if (contractor == null || !contractor.IsCreditLimit)
                return true;

            decimal currentDebt = ContractorDAO.Instance.GetAccountDebt(accountID);

            if (currentDebt <= contractor.CreditLimit
                && (documentValue <= 0 || currentDebt + documentValue <= contractor.CreditLimit))
                return true;

            string msg;
            if (documentValue > 0)
                msg = Str.FormatMessage(T.R("Uwaga: wartość bieżącego dokumentu @1 wraz z zadłużeniem kontrahenta @2 przekraczają przyznany limit kredytu: @3"), Fmt.Price(documentValue), Fmt.Price(currentDebt), Fmt.Price(contractor.CreditLimit));
            else
                msg = Str.FormatMessage(T.R("Uwaga: dla kontrahenta @1 przekroczono limit kredytu: @2. Zadłużenie wynosi: @3"), contractor.Name, contractor.CreditLimit.ToString(Fmt.FormatCeny()), currentDebt.ToString(Fmt.FormatCeny()));

            if (PermissionsDAO.Instance.IsSettingAllowed(OperationNames.RaisingAccountCreditLimit))
                return MsgBox.ShowQuestionT(msg + Environment.NewLine + T.R("Czy kontynuować?")) == DialogResult.Yes;

            MsgBox.ShowWarningT(msg);
            return false;
        }

        #endregion
    }
}
