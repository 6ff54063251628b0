namespace magazyn.Forms.Loading
{
    /// <summary>
    /// Label printing: what the printed records are. The values are the template type IDs of
    /// the label templates (TemplateType), which the label print form takes as an int.
    /// </summary>
    public static class ZebraDAO
    {
        public enum ESourceType
        {
            /// <summary>
            /// Contractors (TemplateType.Klienci).
            /// </summary>
            Contractor = (int)magazyn.MIRALIO.UI.Dialogs.TemplateType.Klienci
        }
    }
}
