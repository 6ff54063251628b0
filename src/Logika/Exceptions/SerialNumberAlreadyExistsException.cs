/*
 * Plain exception that carries a serial number and an item id as settable properties; no text is
 * passed to the base, so Message keeps the Exception default.
 */
using System;

namespace magazyn.Logika.Exceptions
{
  /// <summary>
  /// Exceoption for serial number global uniqueness.
  /// </summary>
  public class SerialNumberAlreadyExistsException : Exception
  {
    public string SerialNumber
    {
      get { return m_serialNumber; }
      set { m_serialNumber = value; }
    }

    public int ItemID
    {
      get { return m_itemID; }
      set { m_itemID = value; }
    }

    public SerialNumberAlreadyExistsException(String sn, int itemID) 
    {
      m_itemID = itemID;
      m_serialNumber = sn;
    }

    private string m_serialNumber;

    private int m_itemID;
  }//end of class
}
