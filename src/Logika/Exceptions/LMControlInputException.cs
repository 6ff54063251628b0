using System.Windows.Forms;

namespace magazyn.Logika.Exceptions
{
  /// <summary>
  /// User input error
  /// </summary>
  internal class LMControlInputException : LMException
  {
    /// <summary>
    /// The control with the bad input, so the user interface can focus or mark it.
    /// </summary>
    public Control Control
    {
      get { return m_control; }
      set { m_control = value; }
    }
    
    public LMControlInputException(Control c)
    {
      m_control = c;
    }

    private Control m_control;
  }//end of class
}
