/*
 * Gets an access token from the PEF authorization endpoint by posting an OAuth2 form. It uses a
 * client-credentials grant, or a refresh-token grant when RefreshToken is set. PrepareRequest
 * builds the form, ParseError turns 400 and 401 replies into exceptions with localized messages,
 * and ParseResponse logs the token lifetime and returns the deserialized RestAuthorizeData.
 * GetApiUrl sends this call to the separate authorization URL instead of the general PEF API URL.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using magazyn.Commons.Utils;
using magazyn.Logika;
using magazyn.Logika.eFaktury.PEF.Exceptions;

using magazyn.Logika.REST.Exceptions;
using Newtonsoft.Json;

namespace magazyn.Logika.eFaktury.PEF.RestMethods
{
    internal class RestAuthorize : RestPefService
    {
        #region RestAuthorizeData

        /// <summary>
        /// One shape serves both the token reply and the OAuth2 error reply. The underscore names
        /// still line up with snake_case JSON keys such as access_token because Newtonsoft matches
        /// property names case-insensitively when deserializing.
        /// </summary>
        public class RestAuthorizeData : RestServiceData
        {
            #region Properties

            public string Error { get; set; }
            public string Error_description { get; set; }
            public string Access_token { get; set; }
            public string Token_type { get; set; }
            public int Expires_in { get; set; }
            public string Refresh_token { get; set; }
            public string Scope { get; set; }

            #endregion Properties

            #region C-tor

            public RestAuthorizeData() {}

            #endregion C-tor
        }

        #endregion RestAuthorizeData

        #region Private fields

        private string m_clientID;
        private string m_clientSecret;

        #endregion Private fields

        #region Properties

        /// <summary>
        /// Chooses the grant: when Str.IsEmpty reports it empty, a client_credentials grant is
        /// sent; otherwise its value goes out as a refresh_token grant.
        /// </summary>
        internal string RefreshToken { get; set; }

        #endregion

        #region C-tor

        public RestAuthorize(HttpClient _httpClient, string clientID, string clientSecret)
            : base(_httpClient, "oauth2/token", HttpMethod.Post)
        {
            this.m_clientSecret = clientSecret;
            this.m_clientID = clientID;
        }

        #endregion C-tor

        #region Overrides

        protected override Type GetResponseType()
        {
            return typeof(RestAuthorizeData);
        }

        /// <summary>
        /// Overrides RestPefService so this call goes to Ustawienia.PefAuthApiUrl instead of the
        /// document API URL.
        /// </summary>
        protected override string GetApiUrl()
        {
            return Ustawienia.PefAuthApiUrl;
        }

        protected override void PrepareRequest(HttpRequestMessage request)
        {
            Dictionary<string, string> content = new Dictionary<string, string>();
            if(Str.IsEmpty(RefreshToken))
            {
                content.Add("grant_type", "client_credentials");
            }
            else
            {
                content.Add("grant_type", "refresh_token");
                content.Add("refresh_token", RefreshToken);
            }

            // Client id and secret are sent in the form body for both grant types.
            content.Add("client_id", m_clientID);
            content.Add("client_secret", m_clientSecret);
            request.Content = new FormUrlEncodedContent(content);
        }

        protected override void ParseError(HttpResponseMessage response)
        {
            // A 400 carries an OAuth2 error code in its JSON body. Three known codes become
            // PefLogicException, and any other becomes RestException as "code: description", e.g.
            // "invalid_grant: expired". Statuses other than 400 and 401 return without throwing.
            if(response.StatusCode == HttpStatusCode.BadRequest)
            {
                RestAuthorizeData data = (RestAuthorizeData)  JsonConvert.DeserializeObject(response.Content.ReadAsStringAsync().Result, GetResponseType());
                if(data.Error == "invalid_request")
                {
                    throw new PefLogicException(T.R("Błędne żądanie autoryzacji"));
                }
                if(data.Error == "invalid_client")
                {
                    throw new PefLogicException(T.R("Niepoprawne identyfikator lub klucz użytkownika systemowego."));
                }
                if(data.Error == "unauthorized_client")
                {
                    throw new PefLogicException(
                        Str.FormatMessage(T.R("Nieautoryzowany użytkownik @1"), Ustawienia.PefLogin));
                }
                throw new RestException(data.Error + ": " + data.Error_description, response.StatusCode);
            }
            // A 401 gets the same message as the invalid_client code above.
            if(response.StatusCode == HttpStatusCode.Unauthorized)
            {
                throw new PefLogicException(T.R("Niepoprawne identyfikator lub klucz użytkownika systemowego."));
            }
        }

        protected override async Task<object> ParseResponse(HttpResponseMessage response)
        {
            RestAuthorizeData data = (RestAuthorizeData) await base.ParseResponse(response);

            // Expires_in, the OAuth2 token lifetime in seconds, is only logged here and is not
            // stored.
            Trace.TraceInformation("Token expires in " + data.Expires_in);

            return data;
        }

        #endregion Overrides
    }
}
