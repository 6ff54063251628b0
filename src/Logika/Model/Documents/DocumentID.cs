using magazyn.Logika.Helpers;

namespace magazyn.Logika.Model.Documents
{   
  
    /// <summary>
    /// Pairs a document ID with its type, since IDs are unique only within one type.
    /// </summary>
    public class DocumentID
    {
        /// <summary>
        /// Sentinel for no document. It is a static mutable field, so assigning it or setting its
        /// properties affects every user.
        /// </summary>
        public static DocumentID None = new DocumentID(-1, RRM.ArkuszSpisowy);

        /// <summary>
        /// ID of no document or line (the -1 that ID starts at).
        /// </summary>
        public const int INVALID_ID = -1;

        private int m_ID = -1;
        private RRM m_type;

        public int ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        public RRM Type
        {
            get { return m_type; }
            set { m_type = value; }
        }
        public bool IsArchive { get; set; } = false;

        /// <summary>
        /// The ID must stay below this value, or it spills into the type part. For example, type 3
        /// with ID 42 gives 30000042.
        /// </summary>
        public static long TypeMultiplier = 10000000;

        /**
         * Konstruktor klasy DocumentID.
         * @param docID - ID dokumentu
         * @param docType - typ dokumentu
         */
        public DocumentID(int docID, RRM docType)
        {
            m_ID = docID;
            m_type = docType;
        }

        /**
         * Tworzy unikalny ID dla pary (ID dokumentu, typ dokumentu), wymagane w celu dodania go do listy  gdzie nie miesci sie pelna klasa DocumentID
         * @return unikalny identyfikator dokumentu
         */
        public long GetUniqueID()
        {
            // The type is cast to int, so this depends on RRM converting to an int.
            return (int)m_type * TypeMultiplier + m_ID;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (!(obj is DocumentID))
                return false;

            DocumentID doc = (DocumentID)obj;

            if (doc.Type == Type && doc.ID == ID)
                return true;

            return false;
        }

        public override string ToString()
        {
            return m_type + "." + m_ID;
        }

        /// <summary>
        /// Consistent with Equals, which compares ID and Type. IsArchive is ignored by both.
        /// </summary>
        public override int GetHashCode()
        {
            return m_ID.GetHashCode() + m_type.GetHashCode();
        }

        /**
         * Tworzy DocumentID na podstawie unikalnego ID
         */
        public static DocumentID FormUniqueID(long id)
        {
            return new DocumentID(DocHlpr.GetDocumentIDFromUniqueID(id), DocHlpr.GetDocumentTypeFromUniqueID(id));
        }

        /**
         * Sprawdza czy identyfikator dokumentu jest pusty
         * @param d - DocumentID 
         * @retval True - jeœli param d jest null lub None
         * @retval False - jeœli param d nie jest null ani puste
         */
        public static bool IsNullOrEmpty(DocumentID d)
        {
            // Uses ==, which is not overloaded here, so this matches only the None instance
            // itself. A separately built (-1, ArkuszSpisowy) pair does not count as empty.
            if (d == null || d == DocumentID.None)
                return true;
            return false;
        }
    }
}
