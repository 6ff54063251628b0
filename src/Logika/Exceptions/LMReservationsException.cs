/*
 * LMException tied to one item: the name fills {0} of the T.R message, and both the id and the
 * name stay available as settable properties.
 */
namespace magazyn.Logika.Exceptions
{
  internal class LMReservationsException :LMException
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

    /// <summary>
    /// The -1 and empty defaults are overwritten by the only constructor.
    /// </summary>
    private int m_itemID = -1;

    private string m_itemName = "";

    public LMReservationsException(int id, string name)
      : base(string.Format(T.R("Rezerwacje na towar {0} zablokowały wykonanie operacji."), name))
    {
      m_itemID = id;
      m_itemName = name;
    }

  } //end of exception
}
