using System;

namespace magazyn.Logika.Exceptions
{
  /// <summary>
  /// Exception when no warehouse is open
  /// </summary>
  internal class LMNoWarehouseOpenedException : LMException
  {
    /// <summary>
    /// The message is translated when the exception is built.
    /// </summary>
    public LMNoWarehouseOpenedException() : base(T.R("Brak otwartego magazynu."))
    { }
  }//end of class
}
