/*
 * Incoming message, built either empty or from received bytes. Subclasses override Parse to read
 * the raw bytes into the message fields; the base version does nothing.
 */
using magazyn.Logika.FiscalPrinters.Posnet.Exceptions;

namespace magazyn.Logika.FiscalPrinters.Commons.Messages
{
    public class FPResponse : FPMessage
    {
        public FPResponse() : base()
        {
            
        }

        public FPResponse(byte[] data)
            : base(data)
        {
            
        }

        public virtual void Parse()
        {
            
        }

        
    }
}
