/*
 * A static shortcut that passes an RRM value to DocumentTypeManager.Instance.GetType; get and Get
 * are the same lookup under two spellings.
 */
using magazyn.Logika.Managers;
using magazyn.Logika.Model.Documents;

namespace magazyn.Logika.Accelerators
{
    /// <summary>
    /// Skrót do definicji typu dokumentu (DocumentTypeManager).
    /// </summary>
    public static class doctype
    {
        public static DocumentType get(RRM type)
        {
            return DocumentTypeManager.Instance.GetType(type);
        }

        public static DocumentType Get(RRM type)
        {
            return get(type);
        }
    }
}
