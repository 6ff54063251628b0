/*
 * Holds one imported bank operation and serves as the event argument that importers pass to
 * BankOperationReadEvent handlers. Amount is kept without its sign and Sign holds the direction
 * separately.
 */
using System;

namespace magazyn.Logika.DataImport.Payments.Model
{
    class BankTransaction : EventArgs
    {
        private decimal m_amount;
        private string m_operationCode;
        /// <summary>
        /// Details, Iban and ContractorName start as empty strings rather than null, so the MT940
        /// importer can append to them with +=.
        /// </summary>
        private string m_details = "";
        private string m_currency;
        private int m_sign;
        private DateTime m_bookDate;
        private DateTime m_currencyDate;
        private string m_iban="";
        private string m_contractorName = "";

        public decimal Amount
        { 
            get { return m_amount; }
            set { this.m_amount = value; }
        }

        /// <summary>
        /// Computed on each read; for example, Amount 120.50 with Sign -1 gives -120.50, and a Sign
        /// left at its default of 0 gives 0.
        /// </summary>
        public decimal AmountWithSign
        {
            get { return Amount * Sign; }
        }
        public string OperationCode
        {
            get { return m_operationCode; }
            set { this.m_operationCode = value; }
        }
        public string Currency
        {
            get { return m_currency; }
            set { this.m_currency = value; }
        }
        public int Sign
        {
            get { return m_sign; }
            set { this.m_sign = value; }
        }
        public DateTime BookDate
        {
            get { return m_bookDate; }
            set { this.m_bookDate = value; }
        }
        public DateTime CurrencyDate
        {
            get { return m_currencyDate; }
            set { this.m_currencyDate = value; }
        }
        public string Details
        {
            get { return m_details; }
            set { this.m_details = value; }
        }
        public string Iban { get => m_iban; set => m_iban = value; }
        public string ContractorName { get => m_contractorName; set => m_contractorName = value; }
    }
}
