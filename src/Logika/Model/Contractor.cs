/*
 * Holds one contractor record as plain properties over private fields: name, receiver, supplier
 * and worker flags, tax numbers, main and supply addresses, bank data, and default payment,
 * transport and price-list IDs. Most fields start as "" or -1, and -1 is the value the class
 * itself treats as "no credit limit" and gives to a copy's Id. A few members derive values instead
 * of storing them. NipWithCountryPrefix and CountryPrefix look up the country code through
 * CountryDAO for CountryID, and Line1Address joins street, postal code and city.
 * IsSupplyAddressProvided and IsCreditLimit test fields, and CreateCopy builds a duplicate with a
 * reset Id.
 */
using System;
using magazyn.Commons.Utils;
using magazyn.Logika.DAO;


namespace magazyn.Logika.Model
{
    /// <summary>
    /// Klient, Dostawca, Pracownik
    /// </summary>
    public class Contractor
    {
        public const string OwnerFirm = "__Firma";

        /// <summary>
        /// Stays -1 until the record gets a database ID; CreateCopy also sets its copy back to -1.
        /// </summary>
        private int m_id = -1; // ID w bazie
        private string m_name = "";
        private string m_accountName = "";
        /// <summary>
        /// The three roles are independent flags, so one contractor can be receiver, supplier and
        /// worker at the same time.
        /// </summary>
        private bool m_receiver = false; // Odbiorca
        private bool m_supplier = false; // Dostawca
        private bool m_worker = false; // Pracownik
        private string m_nip = "";
        private string m_regon = "";
        private string m_comment = "";
        private string m_code = ""; // kod
        private string m_city = ""; // miasto
        private string m_streetAddr = ""; // adres
        private string m_www = "";
        private string m_email = "";
        private string m_phone = "";
        private string m_fax = "";
        private string m_contactPerson = "";
        /// <summary>
        /// -1 until a country is assigned; CountryPrefix and NipWithCountryPrefix pass this value
        /// to CountryDAO.GetCode as it stands.
        /// </summary>
        private int m_countryID = -1;
        private string m_iban = "";
        private string m_bic = "";
        private string m_bank = "";
        private int m_defaultPaymentTypeID = -1;
        private int m_defaultTransportTypeID = -1;
        private string m_supplyCity = "";
        private string m_supplyCode = "";
        private string m_supplyStreet = "";
        private string m_supplyContactPerson = "";
        private string m_supplyPhone = "";
        private string m_supplyName = "";
        private int m_vatPayer = -1; // płatnik VAT
        private ContractorTypes m_type = ContractorTypes.Unknown; // typ firmy, osoby itd.
        private string m_ceidgType = "";
        private bool m_isCompanyAccount = false;
        private bool m_isMainCompanyAccount = false;
        /// <summary>
        /// Kept as a string that starts as "0", not "" like the other text fields.
        /// </summary>
        private string m_silosID = "0";
        /// <summary>
        /// A new Contractor starts archived (true) until a caller sets the flag otherwise.
        /// </summary>
        private bool m_isArchived = true;
        /// <summary>
        /// -1 means no credit limit; IsCreditLimit compares against exactly this value, so any
        /// other amount, 0 included, counts as a limit.
        /// </summary>
        private decimal m_creditLimit = -1;
        private int m_priceListID = -1;

        /// <summary>
        /// Neither this nor DefaultCurrencyID is copied by CreateCopy, so a copy has both at -1.
        /// </summary>
        public int DiscountID { get; set; } = -1;
        public int DefaultCurrencyID { get; internal set; } = -1;

        public int Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public string AccountName
        {
            get { return m_accountName; }
            set { m_accountName = value; }
        }

        public bool Receiver
        {
            get { return m_receiver; }
            set { m_receiver = value; }
        }

        public bool Supplier
        {
            get { return m_supplier; }
            set { m_supplier = value; }
        }

        public bool Worker
        {
            get { return m_worker; }
            set { m_worker = value; }
        }

        public string Nip
        {
            get { return m_nip; }
            set { m_nip = value; }
        }

        public string NipWithCountryPrefix
        {
            get
            {
                // An empty NIP is returned unchanged, so a bare country code is never produced.
                if (Str.IsEmpty (m_nip)) return m_nip; // pusty NIP

                // A NIP longer than two characters whose first two characters are letters is taken
                // to carry its prefix already. For example, "PL8971234560" comes back as is, while
                // a two-letter value such as "AB" fails the length test and gets a prefix.
                if (m_nip.Length > 2 && char.IsLetter(m_nip[0]) && char.IsLetter(m_nip[1])) return m_nip;   // wykrycie prefiksu

                // Otherwise the country code for m_countryID is put in front: if GetCode returns
                // "DE" and the NIP is "123456789", the result is "DE123456789".
                return CountryDAO.Instance.GetCode(m_countryID) + m_nip;
            }
        }

        public string Regon
        {
            get { return m_regon; }
            set { m_regon = value; }
        }

        public string Comment
        {
            get { return m_comment; }
            set { m_comment = value; }
        }

        public string Code
        {
            get { return m_code; }
            set { m_code = value; }
        }

        public string City
        {
            get { return m_city; }
            set { m_city = value; }
        }

        public string StreetAddr
        {
            get { return m_streetAddr; }
            set { m_streetAddr = value; }
        }

        /// <summary>
        /// Line1Address
        /// </summary>
        public string Line1Address
        {
            get
            {
                // Starts from the street and appends ", " plus the code and " " plus the city,
                // each only when non-empty. For example, "Polna 1", "00-950", "Warszawa" gives
                // "Polna 1, 00-950 Warszawa", and with no code it gives "Polna 1 Warszawa".
                string addr = StreetAddr;
                if (!Str.IsEmpty (Code)) addr += ", " + Code;
                if (!Str.IsEmpty (City)) addr += " " + City;
                return addr;
            }
        }


        public string Www
        {
            get { return m_www; }
            set { m_www = value; }
        }

        public string Email
        {
            get { return m_email; }
            set { m_email = value; }
        }

        public string Phone
        {
            get { return m_phone; }
            set { m_phone = value; }
        }

        public string Fax
        {
            get { return m_fax; }
            set { m_fax = value; }
        }

        public string ContactPerson
        {
            get { return m_contactPerson; }
            set { m_contactPerson = value; }
        }

        public int CountryID
        {
            get { return m_countryID; }
            set { m_countryID = value; }
        }

        public string CountryPrefix
        {
            get
            {
                // Looked up through CountryDAO on every read, not cached, so it follows any change
                // to CountryID.
                return CountryDAO.Instance.GetCode(m_countryID);
            }
        }

        public string Iban
        {
            get { return m_iban; }
            set { m_iban = value; }
        }

        public string Bic
        {
            get { return m_bic; }
            set { m_bic = value; }
        }

        public string Bank
        {
            get { return m_bank; }
            set { m_bank = value; }
        }

        public int DefaultPaymentTypeID
        {
            get { return m_defaultPaymentTypeID; }
            set { m_defaultPaymentTypeID = value; }
        }

        public int DefaultTransportTypeID
        {
            get { return m_defaultTransportTypeID; }
            set { m_defaultTransportTypeID = value; }
        }

        public string SupplyCity
        {
            get { return m_supplyCity; }
            set { m_supplyCity = value; }
        }

        public string SupplyCode
        {
            get { return m_supplyCode; }
            set { m_supplyCode = value; }
        }

        public string SupplyStreet
        {
            get { return m_supplyStreet; }
            set { m_supplyStreet = value; }
        }

        public string SupplyContactPerson
        {
            get { return m_supplyContactPerson; }
            set { m_supplyContactPerson = value; }
        }

        public string SupplyPhone
        {
            get { return m_supplyPhone; }
            set { m_supplyPhone = value; }
        }

        public string SupplyName
        {
            get { return m_supplyName; }
            set { m_supplyName = value; }
        }

        public int VatPayer
        {
            get { return m_vatPayer; }
            set { m_vatPayer = value; }
        }

        public ContractorTypes Type
        {
            get { return m_type; }
            set { m_type = value; }
        }
        
        public string CeidgType
        {
            get { return m_ceidgType; }
            set { m_ceidgType = value; }
        }

        public string SilosID
        {
            get { return m_silosID; }
            set { m_silosID = value; }
        }

        public bool IsArchived
        {
            get { return m_isArchived; }
            set { m_isArchived = value; }
        }

        public bool IsCompanyAccount
        {
            get { return m_isCompanyAccount; }
            set { m_isCompanyAccount = value; }
        }
        
        public bool IsMainCompanyAccount
        {
            get { return m_isMainCompanyAccount; }
            set { m_isMainCompanyAccount = value; }
        }

        public bool IsSupplyAddressProvided()
        {
            // Each supply field is compared with "" rather than tested for null, so a field set to
            // null counts as provided. Any single non-empty field makes the whole supply address
            // count as given.
            if (SupplyPhone != "" || SupplyStreet != "" || SupplyContactPerson != ""
                || SupplyCode != "" || SupplyCity != "" || SupplyName != "")
            {
                return true;
            }

            return false;
        }

        public decimal CreditLimit
        {
            get { return m_creditLimit; }
            set { m_creditLimit = value; }
        }

        public bool IsCreditLimit
        {
            // True for any value other than the -1 sentinel.
            get { return m_creditLimit != -1; }
        }

        public int PriceListID
        {
            get { return m_priceListID; }
            set { m_priceListID = value; }
        }

        public string OrderRemarks { get; internal set; }

        public Contractor CreateCopy()
        {
            // Id is set to -1 rather than copied. DiscountID, DefaultCurrencyID, CreditLimit,
            // IsMainCompanyAccount and OrderRemarks are not copied and keep their defaults (-1,
            // -1, -1, false, null), so the copy never has a credit limit.
            return new Contractor()
            {
                Name = this.Name,
                Nip = this.Nip,
                Phone = this.Phone,
                Receiver = this.Receiver,
                Regon = this.Regon,
                SilosID = this.SilosID,
                StreetAddr = this.StreetAddr,
                Supplier = this.Supplier,
                SupplyCity = this.SupplyCity,
                SupplyCode = this.SupplyCode,
                SupplyContactPerson = this.SupplyContactPerson,
                SupplyName = this.SupplyName,
                SupplyPhone = this.SupplyPhone,
                SupplyStreet = this.SupplyStreet,
                Type = this.Type,
                VatPayer = this.VatPayer,
                Worker = this.Worker,
                Www = this.Www,
                AccountName = this.AccountName,
                Bank = this.Bank,
                Bic = this.Bic,
                CeidgType = this.CeidgType,
                City = this.City,
                Code = this.Code,
                Comment = this.Comment,
                ContactPerson = this.ContactPerson,
                CountryID = this.CountryID,
                DefaultPaymentTypeID = this.DefaultPaymentTypeID,
                DefaultTransportTypeID = this.DefaultTransportTypeID,
                Email = this.Email,
                Fax = this.Fax,
                Iban = this.Iban,
                IsArchived = this.IsArchived,
                IsCompanyAccount = this.IsCompanyAccount,
                Id = -1,
                PriceListID = this.PriceListID
            };
        }

        public override string ToString()
        {
            // Returns only the name, which is what controls that display items through ToString
            // will show.
            return m_name;
        }


    }

}
