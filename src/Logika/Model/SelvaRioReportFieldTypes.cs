namespace magazyn.Logika.Model
{
    /// <summary>
    /// Enum wyliczeniowy - zwraca typ pola (kontrola) formatki raportów.
    /// </summary>
    public enum SelvaRioReportFieldTypes
    {
        /// <summary>
        /// Implicit values 0 to 7 follow declaration order, so new members belong at the end.
        /// </summary>
        LORMENEX,
        Text,
        Combo,
        Date,
        Check,
        NumericInt,
        NumericDec,
        DateTimePicker
    }
}
