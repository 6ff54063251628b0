using System;

namespace magazyn.Logika.Exceptions
{
  /// <summary>
  /// Unknown document type
  /// </summary>
  internal class DocumentTypeException : Exception
  {
    public DocumentTypeException(int id)
      : base(T.R("Nieznany typ dokumentu") + ": " + id)
    {}
    /// <summary>
    /// Same message as the ID overload, built from the type's TypeID.
    /// </summary>
    public DocumentTypeException(RRM type)
      : base(T.R("Nieznany typ dokumentu") + ": " + type.TypeID)
    { }
  } //end of exception
}
