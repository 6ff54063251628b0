namespace magazyn.Logika.Exceptions
{
  /// <summary>
  /// Több kdedikált columnot próbálunk beállítani
  /// </summary>
  internal class LMDedicatedColumnDuplicateException:LMException
  {
    /// <summary>
    /// No message is set, so handlers get only the type.
    /// </summary>
    public LMDedicatedColumnDuplicateException()
    { }
  }//end of class
}
