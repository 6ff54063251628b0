/*
 * Downloads the content of one PEF document by id and turns the XML body of a 200 reply into a
 * UblInvoice wrapped in RestGetDocumentData. Non-200 replies that reach ParseResponse go to the
 * base parser. ParseError maps 403, 500 and 401 to PefLogicException with the server description,
 * and 404 to a fixed not-found message.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Xml.Serialization;
using magazyn.Commons.Utils;
using magazyn.Logika;
using magazyn.Logika.Helpers;
using magazyn.Logika.eFaktury.PEF.Exceptions;
using magazyn.Logika.eFaktury.PEF.Model.Ubl;

using magazyn.Logika.REST.Exceptions;
using Newtonsoft.Json;

namespace magazyn.Logika.eFaktury.PEF.RestMethods
{
    internal class RestGetDocument : RestPefService
    {
        #region RestGetDocumentData

        public class RestGetDocumentData : RestServiceData
        {
            #region Properties

            public UblInvoice UblInvoice { get; set; }

            #endregion Properties

            #region C-tor

            public RestGetDocumentData() {}

            #endregion C-tor
        }

        #endregion RestGetDocumentData

        public int MessagesCount { get; set; }

        #region C-tor

        public RestGetDocument(HttpClient _httpClient, string pefDocID) : base(_httpClient, "/documents/" + pefDocID + "/content", HttpMethod.Get) {}

        #endregion C-tor

        #region Overrides

        protected override Type GetResponseType()
        {
            return typeof(RestGetDocumentData);
        }

        /// <summary>
        /// A 200 body is XML rather than JSON, so it skips base.ParseResponse and is read with the
        /// UblInvoice serializer from SelvaRioSerializerFactory.
        /// </summary>
        protected override async Task<object> ParseResponse(HttpResponseMessage response)
        {
            if(response.StatusCode == HttpStatusCode.OK)
            {
                // Declared outside the try so the catch can log the raw XML. It stays empty if
                // reading the body itself failed.
                string xml = "";
                try
                {
                    RestGetDocumentData data = new RestGetDocumentData();
                    XmlSerializer serializer = SelvaRioSerializerFactory.Create(typeof(UblInvoice));
                    xml = await response.Content.ReadAsStringAsync();
                    StringReader sr = new StringReader(xml);
                    data.UblInvoice = (UblInvoice)serializer.Deserialize(sr);
               
                    return data;
                }
                catch(Exception e)
                {
                    // Any failure, whether in reading or in deserializing, is traced with the full
                    // XML. It is then rethrown as a plain Exception whose localized message
                    // includes the inner message and keeps the original as InnerException.
                    System.Diagnostics.Trace.TraceError("Błąd podczas parsowania XML UBL: " + e + System.Environment.NewLine + "XML: " + xml);
                    throw new Exception (magazyn.Commons.Utils.Str.FormatMessage(T.R("Błąd podczas konwertowania otrzymanego XML do typu UBL: @1"), e.Message), e);
                }
            }
            else
            {
                return await base.ParseResponse(response);
            }
        }

        protected override void ParseError(HttpResponseMessage response)
        {
            switch(response.StatusCode)
            {
                case HttpStatusCode.Forbidden:
                case HttpStatusCode.InternalServerError:
                case HttpStatusCode.Unauthorized:
                    throw new PefLogicException(((RestGetDocumentData)  JsonConvert.DeserializeObject(response.Content.ReadAsStringAsync().Result,
                                                                              GetResponseType())).Description);
                // Other status codes return without throwing.
                case HttpStatusCode.NotFound:
                    throw new PefLogicException(T.R("Brak dokumentu o podanym identyfikatorze."));
            }
        }

        #endregion Overrides
    }
}
