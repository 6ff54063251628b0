using System;

namespace magazyn.Logika.eFaktury.PEF.Model.EventArgs
{
    /// <summary>
    /// An exception raised in the PEF listener thread.
    /// </summary>
    public class PefMessagesLoopErrorEventArgs : System.EventArgs
    {
        public Exception Error { get; }

        public PefMessagesLoopErrorEventArgs(Exception error)
        {
            Error = error;
        }
    }
}
