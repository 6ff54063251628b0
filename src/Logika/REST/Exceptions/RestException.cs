/*
 * Exception for REST calls, carrying a message and optionally an inner exception or the HTTP
 * status code of a failed response.
 */
using System;
using System.Net;
using magazyn.Logika.Exceptions;

namespace magazyn.Logika.REST.Exceptions
{
    public class RestException : LMException
    {
        private HttpStatusCode StatusCode { get; set; }

        public RestException() : base() { }
        public RestException(string msg) : base(msg) { }
        public RestException(string msg, HttpStatusCode code) : base(msg)
        { StatusCode = code; }
        public RestException(string msg, Exception ex) : base(msg, ex) { }
    }
}
