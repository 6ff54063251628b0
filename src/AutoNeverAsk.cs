using System.Windows.Forms;
using magazyn.Commons.Attributes;

namespace magazyn
{
    /// <summary>
    /// Never is 0, so an uninitialised value means "never".
    /// </summary>
    public enum AutoNeverAsk
    {
        /// <summary>
        /// Automatycznie
        /// </summary>
        [LocalizedDescription("Automatycznie")]
        Auto = 1,

        /// <summary>
        /// Pytaj
        /// </summary>
        [LocalizedDescription("Pytaj")]
        Ask = 2,

        /// <summary>
        /// Pokazuj nigdy
        /// </summary>
        [LocalizedDescription("Nigdy")]
        Never = 0
    }
}
