/*
 * LMException tied to one item: the name fills {0} of the T.R message, and the id and name are
 * kept as settable properties.
 */
namespace magazyn.Logika.Exceptions
{
  internal class LMSerialNumbersAmountMismatchException : LMException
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

    public LMSerialNumbersAmountMismatchException(int id, string name)
      : base(string.Format(T.R("Nieprawidłowa ilość numerów seryjnych dla towaru {0}."), name))
    {
      // Cleared in the constructor, so every new instance carries a false CloseAppIfNotServed
      // until a caller changes it.
      CloseAppIfNotServed = false;
      m_itemID = id;
      m_itemName = name;
    }

  } //end of exception
}
