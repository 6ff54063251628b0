/*
 * Posts a JSON body to the base URL plus a path, with the stored headers, and returns the response
 * body as text. During the call, the process-wide certificate callback accepts only certificates
 * without policy errors. The finally block resets it to null whether the request succeeds or
 * throws.
 */
using System.IO;
using System.Net.Http;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Net;

using magazyn.Logika.Model;
using magazyn.Commons.Utils;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Security.Cryptography;

namespace magazyn.Logika.GUS
{
	public class HttpJsonHelper
	{
		private string m_url;
		private Dictionary<string,string> m_headers = new Dictionary<string, string>();

		public HttpJsonHelper(string url)
		{
			m_url = url;
		}

		public void AddHeader(string key, string value)
		{
			m_headers[key] = value;
		}

        public bool CertificateValidation(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors Errors)
        {
            return Errors == SslPolicyErrors.None;
        }

        public string Post(string file, params JsonPair[] pairs)
		{
			try
			{
				var httpWebRequest = (HttpWebRequest)WebRequest.Create(m_url + file);
                // ServicePointManager's callback is global, so other requests made meanwhile share
                // it until the finally block clears it.
                ServicePointManager.ServerCertificateValidationCallback = CertificateValidation;
				httpWebRequest.Method = "POST";
				httpWebRequest.ContentType = "application/json";
				
				foreach (var key in m_headers.Keys)
				{
					httpWebRequest.Headers.Add(key, m_headers[key]);
				}

				string json = Json.Prepare(pairs);
				// A null proxy sends the request directly, without the system proxy settings.
				httpWebRequest.Proxy = null;

				using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
				{
					streamWriter.Write(json);
				}

				var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();

				using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
				{
					var result = streamReader.ReadToEnd();
					httpResponse.Close();
					return result;
				}
			}
			finally
			{
				ServicePointManager.ServerCertificateValidationCallback = null;
			}
		}

	}
}
