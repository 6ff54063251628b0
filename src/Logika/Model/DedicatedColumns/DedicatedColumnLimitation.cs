/*
 * Holds one visibility rule for a dedicated column: a document type, a Trilean IsProduct that
 * defaults to Unset, and an IsVisible flag that defaults to true. The shorter constructors chain
 * into the two-argument one. DedicatedColumn.InitLimitations builds a list of these and adds True
 * and False entries beside Unset for RRM.Kompletacja.
 */
using magazyn.Commons.Enums;
using magazyn.Logika.Model.Documents;

namespace magazyn.Logika.Model.DedicatedColumns
{
    public class DedicatedColumnLimitation
    {
        private bool m_isVisible = true;

        public bool IsVisible
        {
            get { return m_isVisible; }
            set { m_isVisible = value; }
        }

        private Trilean m_isProduct = Trilean.Unset;

        public Trilean IsProduct
        {
            get { return m_isProduct; }
            set { m_isProduct = value; }
        }

        private RRM m_docType;

        public RRM DocType
        {
            get { return m_docType; }
            set { m_docType = value; }
        }

        public DedicatedColumnLimitation(RRM docType, Trilean isProd)
        {
            this.m_docType = docType;
            this.m_isProduct = isProd;
        }

        public DedicatedColumnLimitation(RRM docType) : this(docType, Trilean.Unset) 
        { }

        public DedicatedColumnLimitation(RRM docType, Trilean isProd, bool isVisible) : this(docType, isProd)
        {
            this.m_isVisible = isVisible;
        }

    }
}
