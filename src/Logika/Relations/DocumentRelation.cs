namespace magazyn.Logika.Relations
{
    /// <summary>
    /// Określa regułę powiązania między dokumentami.
    /// </summary>
    public class DocumentRelation
    {
        /// <summary>
        /// Typ dokumentu źródłowego.
        /// </summary>
        private RRM m_srcDocType;

        /// <summary>
        /// Określa ile on może być powiązany z dokumentami docelowymi danego typu.
        /// </summary>
        private DocumentRelationRules m_srcRelationRule;

        /// <summary>
        /// Typ dokumentu docelowego.
        /// </summary>
        private RRM m_dstDocType;

        /// <summary>
        /// Określa ile on może być powiązany z dokumentami źródłowymi danego typu.
        /// </summary>
        private DocumentRelationRules m_dstRelationRule;

        /// <summary>
        /// Typ dokumentu źródłowego.
        /// </summary>
        public RRM SrcDocType
        {
            get { return m_srcDocType; }
            set { m_srcDocType = value; }
        }

        /// <summary>
        /// Określa ile dokument może być powiązany z dokumentami docelowymi danego typu.
        /// </summary>
        public DocumentRelationRules SrcRelationRule
        {
            get { return m_srcRelationRule; }
            set { m_srcRelationRule = value; }
        }

        /// <summary>
        /// Typ dokumentu docelowego.
        /// </summary>
        public RRM DstDocType
        {
            get { return m_dstDocType; }
            set { m_dstDocType = value; }
        }

        /// <summary>
        /// Określa ile dokument może być powiązany z dokumentami źródłowymi danego typu.
        /// </summary>
        public DocumentRelationRules DstRelationRule
        {
            get { return m_dstRelationRule; }
            set { m_dstRelationRule = value; }
        }

        /// <summary>
        /// Tworzy instancję klasy.
        /// </summary>
        /// <param name="srcDoc">Typ dokumentu źródłowego</param>
        /// <param name="srcRule">Reguła powiązań dla dokumentu źródłowego</param>
        /// <param name="dstDoc">Typ dokumentu docelowego</param>
        /// <param name="dstRule">Reguła powiązań dla dokumentu docelowego</param>
        public DocumentRelation(RRM srcDoc, DocumentRelationRules srcRule, RRM dstDoc, DocumentRelationRules dstRule)
        {
            m_srcDocType = srcDoc;
            m_srcRelationRule = srcRule;
            m_dstDocType = dstDoc;
            m_dstRelationRule = dstRule;
        }
    }
}
