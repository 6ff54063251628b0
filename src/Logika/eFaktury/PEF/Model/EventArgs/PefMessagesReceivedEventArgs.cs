using System.Collections.Generic;

namespace magazyn.Logika.eFaktury.PEF.Model.EventArgs
{
    /// <summary>
    /// Messages fetched by one pass of the PEF listener (may be empty).
    /// </summary>
    public class PefMessagesReceivedEventArgs : System.EventArgs
    {
        internal List<PefMessage> Messages { get; }

        internal PefMessagesReceivedEventArgs(List<PefMessage> messages)
        {
            Messages = messages;
        }
    }
}
