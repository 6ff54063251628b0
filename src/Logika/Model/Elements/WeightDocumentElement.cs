/*
 * Line that adds a single weight, which the inherited CopyFrom does not copy.
 */
using magazyn.Logika.Model.Documents;

namespace magazyn.Logika.Model.Elements
{
    class WeightDocumentElement : DocumentElement
    {
        private decimal m_weight;

        public decimal Weight
        {
            get { return m_weight; }
            set { m_weight = value; }
        }
    }
}
