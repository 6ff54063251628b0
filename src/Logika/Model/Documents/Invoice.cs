/*
 * Extends Document with invoice payment data: a payment type ID, payment and issue dates, a status
 * string and an Algorithm number. All of these are plain get/set properties that store whatever
 * they are given, with no checks on ranges, date order or status text.
 */
using System;

namespace magazyn.Logika.Model.Documents {
  public class Invoice : Document {

    private int m_paymentTypeID;
    public int PaymentTypeID {
      get { return m_paymentTypeID; }
      set { m_paymentTypeID = value; }
    }

    private DateTime m_paymentDate;
    public DateTime PaymentDate {
      get { return m_paymentDate; }
      set { m_paymentDate = value; }
    }

    private string m_invoiceStatus;
    public string InvoiceStatus {
      get { return m_invoiceStatus; }
      set { m_invoiceStatus = value; }
    }

    private DateTime m_issuedDate;
    public DateTime IssuedDate {
      get { return m_issuedDate; }
      set { m_issuedDate = value; }
    }

    private int m_algorithm;
    public int Algorithm {
      get { return m_algorithm; }
      set { m_algorithm = value; }
    }

  }
}
