using System;

namespace magazyn.MIRALIO.Model.DAO
{
    /// <summary>
    /// Dane zdarzenia wydruku szablonu: identyfikator drukowanego szablonu.
    /// </summary>
    public class TemplatePrintingEventArgs : EventArgs
    {
        public int TemplateID { get; set; }
    }
}
