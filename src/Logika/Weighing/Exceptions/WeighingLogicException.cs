/*
 * Raised by IT1Scales when the scale returns a nonzero status code.
 */
using magazyn.Logika.Exceptions;

namespace magazyn.Logika.Weighing.Exceptions
{
    class WeighingLogicException : LMException
    {
        public WeighingLogicException(string msg) : base(msg)
        { 
        }
    }
}
