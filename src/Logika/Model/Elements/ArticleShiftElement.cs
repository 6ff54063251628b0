/*
 * Line that moves stock between a source and a destination element and article. SrcArticleID is
 * the inherited ArticleID under another name, so setting either one changes both. The other three
 * IDs are not copied by the inherited CopyFrom.
 */
namespace magazyn.Logika.Model.Elements
{
    class ArticleShiftElement : DocumentElement
    {
        private int m_dstElementID;

        public int DstElementID
        {
            get { return m_dstElementID; }
            set { m_dstElementID = value; }
        }

        private int m_srcElementID;

        public int SrcElementID
        {
            get { return m_srcElementID; }
            set { m_srcElementID = value; }
        }

        private int m_dstArticleID;

        public int DstArticleID
        {
            get { return m_dstArticleID; }
            set { m_dstArticleID = value; }
        }
        public int SrcArticleID
        {
            get { return base.ArticleID; }
            set { base.ArticleID = value; }
        }
    }
}
