/*
 * Parser errors are an LMException kind, and both constructors turn CloseAppIfNotServed off.
 */
using magazyn.Logika.Exceptions;


namespace magazyn.Commons.Json
{
    class JsonException : LMException
    {
        public JsonException() 
            : base()
        {
            CloseAppIfNotServed = false;
        }

        public JsonException(string msg)
            : base(msg)
        {
            CloseAppIfNotServed = false;
        }
    }
}
