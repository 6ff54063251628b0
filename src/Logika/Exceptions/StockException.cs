/*
 * LMException for one item: the name fills {0} of the T.R message, and the id and name are set
 * from the constructor's arguments and exposed as properties.
 */
namespace magazyn.Logika.Exceptions
{
  internal class StockException :LMException
  {
    public int ItemID
    {
      get { return m_itemID; }
      set { m_itemID = value; }
    }

    public string ItemName
    {
      get { return m_itemName; }
      set { m_itemName = value; }
    }

    private int m_itemID = -1;

    private string m_itemName = "";

    public StockException(int id, string name)
      : base(string.Format(T.R("Brak wystarczającej ilości towaru {0}."),name))
    {
      m_itemID = id;
      m_itemName = name;
    }

  } //end of exception
}
