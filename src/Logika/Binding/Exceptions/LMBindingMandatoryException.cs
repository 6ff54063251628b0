using System.Windows.Forms;

namespace magazyn.Logika.Binding.Exceptions
{
    /// <summary>
    /// A mandatory bound control was left empty.
    /// </summary>
    public class LMBindingMandatoryException : LMBindingException
    {
        public LMBindingMandatoryException(Control c) : base(c, T.R("Pole nie może być puste"))
        {
        }
    }
}
