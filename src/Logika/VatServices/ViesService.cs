/*
 * Validates an EU VAT number by posting a JSON request to the VIES check endpoint and mapping the
 * HTTP reply onto either a typed result or an ApiException. The constructor stores a
 * caller-supplied HttpClient and seeds BaseUrl. Each call reads BaseUrl again, so changing it
 * later redirects the next request. The short CheckVatNumberAsync overload forwards to the full
 * one, which serializes the body, sends it, gathers the reply headers and text, and then branches
 * on the status code.
 */
namespace magazyn.Logika.VatServices
{
    using System = global::System;

    /// <summary>
    /// Client of the VIES REST API (VAT number validation of the EU member states). The address
    /// comes from the ViesApiUrl setting.
    /// </summary>
    public class ViesService
    {
        /// <summary>
        /// Supplied by the caller and never disposed here, so its lifetime, default headers and
        /// base address belong to the caller.
        /// </summary>
        private System.Net.Http.HttpClient m_httpClient;
        private string m_baseUrl;

        public ViesService(System.Net.Http.HttpClient httpClient)
        {
            m_httpClient = httpClient;
            BaseUrl = magazyn.Properties.Settings.Default.ViesApiUrl;
        }

        public string BaseUrl
        {
            get { return m_baseUrl; }
            // Stripping every trailing slash keeps the joined address to a single slash: "x/" and
            // "x//" both become "x", and the request then goes to "x/check-vat-number". A null
            // value stays null, and the address is then just the relative path
            // "/check-vat-number".
            set { m_baseUrl = value == null ? null : value.TrimEnd('/'); }
        }

        public System.Threading.Tasks.Task<CheckVatResponse> CheckVatNumberAsync(CheckVatRequest body)
        {
            // Passes CancellationToken.None, so a call through this overload cannot be cancelled.
            return CheckVatNumberAsync(body, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// POST /check-vat-number. A 200 answer is the registry's verdict; a 400 or 500 answer
        /// throws ApiException&lt;CommonResponse&gt; with the service's error list, any other
        /// status ApiException.
        /// </summary>
        public async System.Threading.Tasks.Task<CheckVatResponse> CheckVatNumberAsync(CheckVatRequest body, System.Threading.CancellationToken cancellationToken)
        {
            if (body == null)
                throw new System.ArgumentNullException("body");

            using (var request = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Post, new System.Uri(BaseUrl + "/check-vat-number", System.UriKind.RelativeOrAbsolute)))
            {
                request.Content = new System.Net.Http.StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(body), System.Text.Encoding.UTF8, "application/json");
                request.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));

                // ResponseContentRead makes SendAsync finish only after the whole body is
                // buffered, so the later ReadAsStringAsync reads from memory.
                // ConfigureAwait(false) keeps the continuations off the caller's synchronization
                // context.
                using (var response = await m_httpClient.SendAsync(request, System.Net.Http.HttpCompletionOption.ResponseContentRead, cancellationToken).ConfigureAwait(false))
                {
                    // Content headers are copied after the response headers, so a name present in
                    // both keeps the content header's values. Every exception thrown below carries
                    // this merged map.
                    var headers = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IEnumerable<string>>();
                    foreach (var h in response.Headers)
                        headers[h.Key] = h.Value;
                    if (response.Content != null)
                        foreach (var h in response.Content.Headers)
                            headers[h.Key] = h.Value;

                    int status = (int)response.StatusCode;
                    string text = response.Content == null ? null : await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    if (status == 200)
                    {
                        try
                        {
                            // A body holding the literal JSON null deserializes to null, which is
                            // reported as an ApiException rather than returned.
                            var result = Newtonsoft.Json.JsonConvert.DeserializeObject<CheckVatResponse>(text);
                            if (result == null)
                                throw new ApiException("Response was null which was not expected.", status, text, headers, null);
                            return result;
                        }
                        catch (Newtonsoft.Json.JsonException ex)
                        {
                            throw new ApiException("Could not deserialize the response body string as " + typeof(CheckVatResponse).FullName + ".", status, text, headers, ex);
                        }
                    }
                    if (status == 400 || status == 500)
                    {
                        CommonResponse error;
                        try
                        {
                            error = Newtonsoft.Json.JsonConvert.DeserializeObject<CommonResponse>(text);
                        }
                        catch (Newtonsoft.Json.JsonException ex)
                        {
                            throw new ApiException("Could not deserialize the response body string as " + typeof(CommonResponse).FullName + ".", status, text, headers, ex);
                        }
                        // Only here does the parsed error body travel with the exception, as its
                        // typed payload; the message is picked from the status, with 400 giving
                        // "Bad Request".
                        throw new ApiException<CommonResponse>(status == 400 ? "Bad Request" : "Internal server error", status, text, headers, error, null);
                    }
                    // Every other status ends here, including 2xx codes other than 200, such as
                    // 204.
                    throw new ApiException("The HTTP status code of the response was not expected (" + status + ").", status, text, headers, null);
                }
            }
        }
    }
}
