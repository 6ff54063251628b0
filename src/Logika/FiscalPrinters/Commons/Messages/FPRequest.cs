/*
 * Outgoing message whose Prepare hook subclasses override to build the request; here it does
 * nothing.
 */
namespace magazyn.Logika.FiscalPrinters.Commons.Messages
{
    public class FPRequest : FPMessage
    {
        public virtual void Prepare()
        {
            
        }
       
    }
}
