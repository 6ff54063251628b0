/*
 * Pair of net and gross amounts for a document. Both start at -1; the parameterless constructor
 * leaves them there, while the other constructor sets both.
 */
namespace magazyn.Logika.Model.Documents;

public class DocumentValue
{
    private decimal m_netValue = -1;

    public decimal NetValue
    {
        get { return m_netValue; }
        set { m_netValue = value; }
    }

    private decimal m_grossValue = -1;

    public decimal GrossValue
    {
        get { return m_grossValue; }
        set { m_grossValue = value; }
    }

    public DocumentValue()
    {}

    public DocumentValue(decimal net, decimal gross)
    {
        m_netValue = net;
        m_grossValue = gross;
    }
}
