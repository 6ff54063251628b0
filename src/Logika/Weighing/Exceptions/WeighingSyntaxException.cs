/*
 * Raised by IT1Scales when a scale reply lacks the expected layout.
 */
using magazyn.Logika.Exceptions;

namespace magazyn.Logika.Weighing.Exceptions
{
    class WeighingSyntaxException : LMException
    {
        public WeighingSyntaxException(string msg) : base(msg)
        { 
        }
    }
}
