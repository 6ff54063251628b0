/*
 * Holds one relation between two warehouse movement types, pairing a source type and its rule with
 * a destination type and its rule. The constructor sets all four values at once, and each property
 * reads or replaces one value on its own, with nothing tying the source and destination sides
 * together.
 */
namespace magazyn.Logika.Helpers
{
    public class DocumentRelation
    {
        // pola prywatne
        private RodzajRuchowMagazynowych m_srcDocType;
        private DocumentRelationRules m_srcRelationRule;
        private RodzajRuchowMagazynowych m_dstDocType;
        private DocumentRelationRules m_dstRelationRule;

        // właściwości publiczne
        public RodzajRuchowMagazynowych SrcDocType
        {
            get { return m_srcDocType; }
            set { m_srcDocType = value; }
        }
        public DocumentRelationRules SrcRelationRule
        {
            get { return m_srcRelationRule; }
            set { m_srcRelationRule = value; }
        }

        public RodzajRuchowMagazynowych DstDocType
        {
            get { return m_dstDocType; }
            set { m_dstDocType = value; }
        }
        public DocumentRelationRules DstRelationRule
        {
            get { return m_dstRelationRule; }
            set { m_dstRelationRule = value; }
        }

        // ctor
        public DocumentRelation(RodzajRuchowMagazynowych srcDoc, 
            DocumentRelationRules srcRule, 
            RodzajRuchowMagazynowych dstDoc, 
            DocumentRelationRules dstRule)
        {
            // Arguments are stored as given, and an enum value outside the declared members is
            // kept unchanged because nothing here checks it.
            m_srcDocType = srcDoc;
            m_srcRelationRule = srcRule;
            m_dstDocType = dstDoc;
            m_dstRelationRule = dstRule;
        }
    }
}
