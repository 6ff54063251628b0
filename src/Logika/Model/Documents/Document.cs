/*
 * Common base for stored documents: it holds identity (an ID plus an RRM type), dates, number,
 * contractor, template, cost group, transport, user, warehouse, currency, company, payment, value
 * and acceptance data. Equality is built on identity: DocumentID pairs the ID with Type, Equals
 * compares those pairs, and the hash uses the ID alone. CurrencyID and CompanyID return a fallback
 * whenever their field is -1, and they resolve it again on every read. Clone makes a shallow copy
 * of the runtime type. Browsable(false) hides the marked properties from components that honour
 * that attribute, such as property grids.
 */
using System;

namespace magazyn.Logika.Model.Documents
{
    public class Document
    {
        /// <summary>
        /// -1 is the ID of a document not yet stored, the same value as DocumentID.INVALID_ID.
        /// </summary>
        private int m_ID = -1;

        [System.ComponentModel.Browsable(false)]
        public int ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        private RRM m_type;

        [System.ComponentModel.Browsable(false)]
        public RRM Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public DocumentID DocumentID
        {
            // Builds a new DocumentID on every read, so two reads are never the same instance;
            // compare the results with Equals.
            get { return new DocumentID(m_ID, m_type); }
        }

        /**
         * Data pojawienia sie/ wydania w/ w dok. itd. itd.
         */
        private System.DateTime m_date;

        public System.DateTime Date
        {
            get { return m_date; }
            set { m_date = value; }
        }

        /**
         * Data utworzenia dokumentu.
         */
        private System.DateTime m_createDate;
        [System.ComponentModel.Browsable(false)]
        public System.DateTime CreateDate
        {
            get { return m_createDate; }
            set { m_createDate = value; }
        }

        /**
         * Data ostatniej modyfikacji.
         */
        private System.DateTime m_modifyDate;
        [System.ComponentModel.Browsable(false)]
        public System.DateTime ModifyDate
        {
            get { return m_modifyDate; }
            set { m_modifyDate = value; }
        }

        private string m_number;

        public string Number
        {
            get { return m_number; }
            set { m_number = value; }
        }

        /// <summary>
        /// Returns the document number, which is null until Number is set.
        /// </summary>
        public override string ToString()
        {
            return m_number;
        }

        private int m_contractorID = -1;

        [System.ComponentModel.Browsable(false)]
        public int ContractorID
        {
            get { return m_contractorID; }
            set { m_contractorID = value; }
        }

        public int TemplateID { get; set; } = -1;

        private string m_remarks;

        public string Remarks
        {
            get { return m_remarks; }
            set { m_remarks = value; }
        }

        private int m_groupOfCosts = -1;

        [System.ComponentModel.Browsable(false)]
        public int GroupOfCostsID
        {
            get { return m_groupOfCosts; }
            set { m_groupOfCosts = value; }
        }

        private int m_transportType;

        [System.ComponentModel.Browsable(false)]
        public int TransportType
        {
            get { return m_transportType; }
            set { m_transportType = value; }
        }

        private string m_transportNr;

        public string TransportNr
        {
            get { return m_transportNr; }
            set { m_transportNr = value; }
        }

        private int m_userID;

        [System.ComponentModel.Browsable(false)]
        public int UserID
        {
            get { return m_userID; }
            set { m_userID = value; }
        }

        private int m_operator = -1;

        [System.ComponentModel.Browsable(false)]
        public int Operator
        {
            get { return m_operator; }
            set { m_operator = value; }
        }

        /// <summary>
        /// Can be set only inside this assembly; it stays -1 until then.
        /// </summary>
        public int SupplyAddressID { get; internal set; } = -1;

        private int m_warehouseID = -1;
        [System.ComponentModel.Browsable(false)]
        public int WarehouseID
        {
            get { return m_warehouseID; }
            set { m_warehouseID = value; }
        }

        private int m_currencyID = -1;

        public int CurrencyID
        {
            // -1 means no currency was chosen. Each read then returns
            // Ustawienia.DefaultCurrency.ID, so a later change of that default shows up here, and
            // setting -1 brings the fallback back.
            get 
            {
                if (m_currencyID == -1)
                    return Ustawienia.DefaultCurrency.ID;
                return m_currencyID;
            }
            set { m_currencyID = value; }
        }

        private int m_currencyRateID = -1;

        public int CurrencyRateID
        {
            get { return m_currencyRateID; }
            set { m_currencyRateID = value; }
        }

        private int m_companyID = -1;

        public int CompanyID
        {
            // An unset company (-1) is looked up through ContractorDAO with the current warehouse
            // ID on every read. The result is not stored, so the value can differ if WarehouseID
            // changes between reads.
            get 
            {
                if (m_companyID == -1)
                    return DAO.ContractorDAO.Instance.GetMainCompanyAccountID(true, m_warehouseID);
                return m_companyID;
            }
            set { m_companyID = value; }
        }

        private int m_paymentType = -1;

        public int PaymentType
        {
            get { return m_paymentType; }
            set { m_paymentType = value; }
        }

        private decimal m_value;

        public decimal Value
        {
            get { return m_value; }
            set { m_value = value; }
        }

        private int m_acceptedUserID = -1;

        public int AcceptedUserID
        {
            get { return m_acceptedUserID; }
            set { m_acceptedUserID = value; }
        }

        /// <summary>
        /// Starts at db.ERROR_DATE until an acceptance date is set.
        /// </summary>
        private DateTime m_acceptanceDate = db.ERROR_DATE;

        public DateTime AcceptanceDate
        {
            get { return m_acceptanceDate; }
            set { m_acceptanceDate = value; }
        }
        public Document()
        {}

        public Document(int id)
        {
            m_ID = id;
        }

        /// <summary>
        /// Any Document subclass can match, because the comparison is only on type and ID. Two
        /// unsaved documents of the same type, both with ID -1, therefore count as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (!(obj is Document))
                return false;

            Document d = (Document)obj;
            return d.DocumentID.Equals(DocumentID);
        }

        /// <summary>
        /// Uses only the ID, which stays consistent with Equals because equal documents share an
        /// ID. Documents of different types with the same ID share a hash but are not equal.
        /// </summary>
        public override int GetHashCode()
        {
            return m_ID.GetHashCode();
        }

        /// <summary>
        /// MemberwiseClone copies the runtime type and every field, so a subclass clone keeps its
        /// own fields but shares reference-typed ones such as collections. Type is then rebuilt
        /// from its integer value through the RRM constructor instead of keeping the copied value.
        /// </summary>
        public virtual Document Clone()
        {
            Document d = (Document)this.MemberwiseClone();
            d.Date = this.Date;
            d.CreateDate = this.CreateDate;
            d.ModifyDate = this.ModifyDate;
            d.AcceptanceDate = this.AcceptanceDate;
            d.Type = new RRM((int)this.Type);
            return d;
        }
    }
}
