/*
 * Logic exception whose message is T.R text followed by ": " and the document id.
 */
namespace magazyn.Logika.Exceptions
{
  internal class DocumentNotExistsException : LMLogicException
  {
    public DocumentNotExistsException(int id)
      : base(T.R("Dokument o podanym ID nie istnieje") + ": " + id)
    {}
  }//end of class
}
