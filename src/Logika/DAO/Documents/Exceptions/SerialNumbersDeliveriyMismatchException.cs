using System;

using magazyn.Logika.Exceptions;
using magazyn.Commons.Utils;

namespace magazyn.Logika.DAO.Documents.Exceptions {
  /// <summary>
  /// Represents error occured while recalculating documents. 
  /// There're two error codes associated:
  /// <list type="bullet">
  ///   <item>
  ///     <term><see cref="dboMessageNumbers.SerialNumberDeliveryNotFoundRemanent"/></term>
  ///     <description>In case when serial number delivery could not be found in a system</description>
  ///   </item>
  ///   <item>
  ///     <term><see cref="dboMessageNumbers.SerialNumberDeliveryToManyFoundRemanent"/></term>
  ///     <description>In case when more than one serial number is assigned to source of delivery</description>
  ///   </item>
  /// </list>
  /// </summary>
  class SerialNumbersDeliveriyMismatchException : LMLogicException{
    /// <summary>
    /// The constructor receives the database error text as sn, so SerialNumber holds whatever text
    /// the procedure reported.
    /// </summary>
    private String m_serialNumber = null;
    private int m_errorCode = 0;

    /// <summary>
    /// A serial number string which caused a problem with dilivery source
    /// </summary>
    public String SerialNumber {
      get { return m_serialNumber; }
      set { m_serialNumber = value; }
    }

    /// <summary>
    /// Procedure error code 
    /// </summary>
    public int ErrorCode {
      get { return m_errorCode; }
      set { m_errorCode = value; }
    }

    public SerialNumbersDeliveriyMismatchException(String sn, int code) 
      : base(Str.FormatMessage(T.R("Nie znaleziono dostawy źródłowej dla numeru seryjnego @1. Kod błędu: @2"),sn,code)) 
    {
      m_serialNumber = sn;
      m_errorCode = code;
    }

  }
}
