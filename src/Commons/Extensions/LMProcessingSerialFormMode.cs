namespace magazyn.Commons.Extensions
{
    /// <summary>
    /// Amount passed to frmSerialNumbersPZ when the serials of whole assembly lines are collected:
    /// the form multiplies each line's quantity by it, so 1 asks for exactly one serial per unit.
    /// </summary>
    public static class LMProcessingSerialFormMode
    {
        public const int SaveSerialLines = 1;
    }
}
