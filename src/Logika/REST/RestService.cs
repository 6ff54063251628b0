/*
 * Runs one HTTP call against a REST API and turns the reply into a typed object. A subclass
 * supplies the base address through GetApiUrl and the result type through GetResponseType; both
 * base versions throw, so both must be overridden. Execute joins the base address with the
 * relative path and lets PrepareRequest adjust the request. It then sends the request through the
 * given HttpClient and either deserializes a success body from JSON or calls the ParseError hook
 * and throws RestException with the status code.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Http;
using System.Threading.Tasks;
using magazyn.Commons.Utils;
using magazyn.Logika.REST.Exceptions;
using Newtonsoft.Json;

namespace magazyn.Logika.REST
{
    public class RestServiceResultEventArgs : EventArgs
    {
        private RestService m_service;
        private string m_result;

        public string Result { get => m_result; set => m_result = value; }

        public RestServiceResultEventArgs(RestService service, string result)
        {
            m_result = result;
            m_service = service;
        }
    }

    public class RestService
    {
        /// <summary>
        /// Model of an error reply: a list of coded errors plus an id, a timestamp and a
        /// description.
        /// </summary>
        public class RestServiceData
        {
            public class ErrorData
            {
                public int ErrorCode { get; set; }
                public string ErrorMessage { get; set; }
            }
            /// <summary>
            /// Builds one line per error, e.g. "Not found (code: 404)" followed by a newline.
            /// </summary>
            public string ErrorsToString()
            {
                string outStr = "";
                foreach (ErrorData ed in Errors)
                    outStr += ed.ErrorMessage + " (code: " + ed.ErrorCode + ")" + Environment.NewLine;
                return outStr;
            }
            public ErrorData[] Errors { get; set; }
            public string ErrorId { get; set; }
            public DateTime Timestamp { get; set; }
            public string Description { get; set; }
        }
        private HttpClient Http_Client { get; set; }
        private string m_url;
        private HttpMethod m_method;
        public RestService(HttpClient _httpClient, string url, HttpMethod method)
        {
            Http_Client = _httpClient;
            m_url = url;
            m_method = method;
        }

        /// <summary>
        /// Wywołaj usługę api i zwróć wynik.
        /// </summary>
        public async Task<object> Execute()
        {
            // Checked first, so a missing client fails with RestException before any request is
            // built.
            if (Http_Client == null)
                throw new RestException("Http_Client not set");
            Trace.TraceInformation("Wywołuję usługę REST: " + m_method?.ToString() + " " + m_url);
            // GetApiUrl is called on every Execute, so an override can return a different base
            // address between calls.
            string url = JoinUrls(GetApiUrl(), m_url);
            using (HttpRequestMessage request = new HttpRequestMessage(m_method, url)) {
                PrepareRequest(request);
                HttpResponseMessage response = await Http_Client.SendAsync(request);
                Trace.TraceInformation("Otrzymałem odpowiedź: " + response.StatusCode);

                if (response.IsSuccessStatusCode)
                    return await ParseResponse(response);
                // ParseError runs before the RestException is thrown, so an override can throw a
                // more specific exception of its own.
                ParseError(response);
                throw new RestException(response.ReasonPhrase, response.StatusCode);
            }
        }
        /// <summary>
        /// Zwraca pełen url używany podczas wywołania endpoint'u.
        /// </summary>
        protected virtual string GetApiUrl()
        {
            throw new NotImplementedException("must impl in child class");
        }
        private string JoinUrls(string url1, string url2)
        {
            return url1.TrimEnd('/') + "/" + url2.TrimStart('/');
        }
        /// <summary>
        /// Ustawia dodatkowe właściwości wywołania.
        /// </summary>
        protected virtual void PrepareRequest(HttpRequestMessage request)
        { }
        protected void AddParametersToRequestUri(HttpRequestMessage request, Dictionary<string, string> paramMap)
        {
            // An empty map leaves the URI untouched, so no bare "?" is appended.
            if (paramMap.Count == 0) return;
            string url = "";
            foreach (string paramName in paramMap.Keys)
            {
                if (!Str.IsEmpty(url)) url += "&";
                // Null values become empty, e.g. {"q":"a b","p":null} gives "q=a%20b&p=".
                url += Uri.EscapeDataString(paramName) + "=" + Uri.EscapeDataString(paramMap[paramName] ?? "");
            }
            // Each name and value is escaped, and the query string is appended to the request URI.
            string baseUri = request.RequestUri.OriginalString;
            // The separator depends on whether the URI already has a query: "items?x=1" gets "&",
            // "items" gets "?".
            request.RequestUri = new Uri(baseUri + (baseUri.Contains("?") ? "&" : "?") + url, UriKind.RelativeOrAbsolute);
        }
        protected virtual async Task<object> ParseResponse(HttpResponseMessage response)
        {
            // Reads the whole body as text and deserializes it with Newtonsoft.Json into the type
            // from GetResponseType; callers receive it as object and cast.
            return JsonConvert.DeserializeObject(
                await response.Content.ReadAsStringAsync(), GetResponseType());
        }
        protected virtual void ParseError(HttpResponseMessage response)
        { }
        protected virtual Type GetResponseType()
        {
            throw new NotImplementedException("must impl in child class");
        }
    }
}
