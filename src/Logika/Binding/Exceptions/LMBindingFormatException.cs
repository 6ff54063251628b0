using System.Windows.Forms;

namespace magazyn.Logika.Binding.Exceptions
{
    /// <summary>
    /// A bound text box holds text that does not parse as its value type.
    /// </summary>
    public class LMBindingFormatException : LMBindingException
    {
        public LMBindingFormatException(Control c) : base(c, T.R("Niepoprawny format danych"))
        {
        }
    }
}
