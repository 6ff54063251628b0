/*
 * Plain data holder with auto-properties; nothing here validates or links the ids, so callers must
 * fill each field themselves.
 */
namespace magazyn.Logika.eFaktury.PEF.Model
{
  internal class PefMessage
  {
    public PefMessageTypes MessageType { get; set; }
    public string Message { get; set; }
    public string PefMessageId { get; set; }
    public int Id { get; set; }
    public string PefDocumentId { get; set; }
    public bool IsRead { get; set; }
  }//end of class
}
