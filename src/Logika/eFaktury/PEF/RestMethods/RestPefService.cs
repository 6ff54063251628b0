/*
 * Base for PEF calls that supplies Ustawienia.PefApiUrl as their API URL; each subclass picks its
 * relative path and HTTP method.
 */
using System.Net.Http;
using magazyn.Logika.eFaktury.PEF.Exceptions;

using magazyn.Logika.REST;
using magazyn.Logika.REST.Exceptions;

namespace magazyn.Logika.eFaktury.PEF.RestMethods
{
    public class RestPefService : RestService
    {
        #region C-tor

        public RestPefService(HttpClient _httpClient, string url, HttpMethod method) : base(_httpClient, url, method) {}

        #endregion C-tor

        protected override string GetApiUrl()
        {
            return Ustawienia.PefApiUrl;
        }
    }
}
