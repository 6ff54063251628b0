using magazyn.Logika.Exceptions;
using System.Windows.Forms;

namespace magazyn.Logika.Binding.Exceptions
{
    /// <summary>
    /// MyBinding could not read a bound control. Control is the one at fault, so the form can mark
    /// it (ErrorProvider) or bring its tab to the front.
    /// </summary>
    public class LMBindingException : LMException
    {
        private Control m_control;

        public Control Control
        {
            get { return m_control; }
            set { m_control = value; }
        }

        public LMBindingException(Control c, string msg) : base(msg)
        {
            m_control = c;
        }
    }
}
