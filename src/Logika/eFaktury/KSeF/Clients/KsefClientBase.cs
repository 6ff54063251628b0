using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace magazyn.Logika.eFaktury.KSeF.Clients
{
    /// <summary>
    /// HTTP mechanics shared by the KSeF API clients: JSON bodies, the session token header and
    /// the translation of error answers into ApiException.
    /// </summary>
    public abstract class KsefClientBase
    {
        private readonly HttpClient m_httpClient;
        private string m_baseUrl;

        protected KsefClientBase(HttpClient httpClient)
        {
            m_httpClient = httpClient;
            // The address follows the chosen environment (test, demo or production).
            BaseUrl = Ustawienia.KSeFApiUrl;
        }

        /// <summary>
        /// Address of the API, e.g. the one ending in "/api"; a trailing slash is kept.
        /// </summary>
        public string BaseUrl
        {
            get { return m_baseUrl; }
            set
            {
                m_baseUrl = value;
                if (!string.IsNullOrEmpty(m_baseUrl) && !m_baseUrl.EndsWith("/"))
                    m_baseUrl += "/";
            }
        }

        /// <summary>
        /// Token of the open session, sent in the SessionToken header when set.
        /// </summary>
        protected string SessionTokenHeader { get; set; }

        protected static HttpContent JsonContent(object body)
        {
            return new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
        }

        /// <summary>
        /// Builds "path?name=value&..." with the query parameters that have a value.
        /// </summary>
        protected static string WithQuery(string path, params KeyValuePair<string, object>[] parameters)
        {
            var set = parameters.Where(p => p.Value != null)
                .Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(
                    p.Value is bool b ? (b ? "true" : "false") : Convert.ToString(p.Value, System.Globalization.CultureInfo.InvariantCulture)))
                .ToList();
            return set.Count == 0 ? path : path + "?" + string.Join("&", set);
        }

        /// <summary>
        /// Sends the request and reads a success answer (2xx) as T. Any other status throws
        /// ApiException&lt;ExceptionResponse&gt; when the body is a KSeF error, or ApiException with
        /// the raw body otherwise.
        /// </summary>
        protected async Task<T> SendAsync<T>(HttpMethod method, string path, HttpContent content, CancellationToken cancellationToken)
        {
            using (var request = new HttpRequestMessage(method, new Uri(BaseUrl + path, UriKind.RelativeOrAbsolute)))
            {
                request.Content = content;
                request.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
                if (!string.IsNullOrEmpty(SessionTokenHeader))
                    request.Headers.TryAddWithoutValidation("SessionToken", SessionTokenHeader);

                using (var response = await m_httpClient.SendAsync(request, HttpCompletionOption.ResponseContentRead, cancellationToken).ConfigureAwait(false))
                {
                    var headers = response.Headers.Concat(response.Content?.Headers ?? Enumerable.Empty<KeyValuePair<string, IEnumerable<string>>>())
                        .GroupBy(h => h.Key).ToDictionary(g => g.Key, g => g.SelectMany(h => h.Value));
                    int status = (int)response.StatusCode;
                    string text = response.Content == null ? null : await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    if (response.IsSuccessStatusCode)
                    {
                        try
                        {
                            return JsonConvert.DeserializeObject<T>(text);
                        }
                        catch (JsonException ex)
                        {
                            throw new ApiException("Could not deserialize the response body string as " + typeof(T).FullName + ".", status, text, headers, ex);
                        }
                    }

                    ExceptionResponse error;
                    try
                    {
                        error = JsonConvert.DeserializeObject<ExceptionResponse>(text);
                    }
                    catch (JsonException ex)
                    {
                        throw new ApiException("Could not deserialize the response body string as " + typeof(ExceptionResponse).FullName + ".", status, text, headers, ex);
                    }
                    if (error == null)
                        throw new ApiException("The HTTP status code of the response was not expected (" + status + ").", status, text, headers, null);
                    throw new ApiException<ExceptionResponse>("The HTTP status code of the response was not expected (" + status + ").", status, text, headers, error, null);
                }
            }
        }
    }
}
