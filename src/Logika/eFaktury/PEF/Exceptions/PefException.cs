using System;

namespace magazyn.Logika.eFaktury.PEF.Exceptions
{
    /// <summary>
    /// Base of the errors raised while talking to the e-invoicing platform (PEF); the status strip
    /// shows these as plain warnings rather than as program errors.
    /// </summary>
    public class PefException : magazyn.Logika.Exceptions.LMException
    {
        public PefException(string msg) : base(msg)
        {
        }

        public PefException(string msg, int code) : base(msg, code)
        {
        }

        public PefException(string msg, Exception innerEx) : base(msg, innerEx)
        {
        }
    }
}
