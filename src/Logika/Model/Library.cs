/*
 * Holds one library record as plain read/write properties: an ID that starts at -1 until it is
 * set, a name, a code and the ID of its warehouse.
 */
using System.Data.SqlClient;

namespace magazyn.Logika.Model {
  public class Library {
    private int m_ID = -1;
    private string m_name;
    private string m_code;
    private int m_warehouseID;

    public int ID {
      get { return m_ID; }
      set { m_ID = value; }
    }
    public string Name {
      get { return m_name; }
      set { m_name = value; }
    }
    public string Code {
      get { return m_code; }
      set { m_code = value; }
    }
    public int WarehouseID {
      get { return m_warehouseID; }
      set { m_warehouseID = value; }
    }
  }
}
