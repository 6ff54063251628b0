/*
 * Exception for KSeF failures. Alongside the message and inner exception, it can carry a list of
 * numeric error codes.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace magazyn.Logika.eFaktury.KSeF.Exceptions
{
    class KsefException : magazyn.Logika.Exceptions.LMException
    {
        [Obsolete("NIE UŻYWAĆ!!! kody błędów z KSEF są w ErrorCodes")]
        public int ErrorCode { get; }
        /// <summary>
        /// Starts as an empty list, so an exception built with the first two constructors can be
        /// checked with Count and needs no null test.
        /// </summary>
        public List<int> ErrorCodes { get; set; } = new List<int>();
        public KsefException(string msg) : base(msg)
        {
        }

        public KsefException(string msg, Exception innerEx) : base(msg, innerEx)
        {
        }

        public KsefException(string msg, Exception innerEx, List<int> errorCodes) : base(msg, innerEx)
        {
            // Replaces the default list with the caller's list as given, so passing null leaves
            // ErrorCodes null.
            this.ErrorCodes = errorCodes;
        }

        
    }
}
