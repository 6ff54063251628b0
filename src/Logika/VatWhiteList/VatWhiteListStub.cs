/*
 * Looks up a nip by running VatWLProxy.exe with the service address and the number as arguments,
 * collecting its standard output into m_output through an event handler. Output starting with
 * ERROR becomes a VWLRequestLimitException when it carries code 429 and a VWLException otherwise.
 * Any other output is scanned for accountNumbers arrays, and the strings in them are returned.
 */
namespace magazyn.Logika.VatWhiteList
{
    using magazyn.Commons.Json;
    using magazyn.Logika.VatWhiteList.Exceptions;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;

    public class VatWhiteListStub
    {
        const string HttpServiceAddr = "https://wl-api.mf.gov.pl/";

        /// <summary>
        /// Reset at the start of each GetAccounts call and appended to by the output handler.
        /// </summary>
        string m_output = "";

        public VatWhiteListStub() { }

        public List<string> GetAccounts(string nip)
        {
            Trace.TraceInformation("Wysyłam zapytanie o nr NIP do Białej Listy VAT: " + nip);
            ProcessStartInfo info = new ProcessStartInfo("VatWLProxy.exe", HttpServiceAddr + " " + nip);
            info.RedirectStandardOutput = true;
            info.UseShellExecute = false;
            info.CreateNoWindow = true;

            m_output = "";
            Process process = Process.Start(info);
            process.OutputDataReceived += process_OutputDataReceived;
            process.BeginOutputReadLine();
            // Waits up to ten seconds; on timeout, whatever output has arrived so far is parsed.
            if (process.WaitForExit(10 * 1000))
                process.WaitForExit(); // ensures all redirected output events have been delivered

            Trace.TraceInformation("Otrzymałem odpowiedź: " + m_output);

            if (m_output.StartsWith("ERROR"))
            {
                if (m_output.Contains("ERROR-CODE: 429"))
                    throw new VWLRequestLimitException();
                throw new VWLException(m_output);
            }
            
            return ParseJSON(m_output);
        }

        void process_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            if (e.Data != null)
                m_output += e.Data;
        }

        private List<string> ParseJSON(string json)
        {
            List<string> accounts = new List<string>();
            const string mark = "accountNumbers";

            // For example {"accountNumbers":["123","456"]} yields 123 and 456; ParseArray moves i
            // past the array before the next search.
            for (int i = json.IndexOf("\"" + mark + "\""); i >= 0; i = json.IndexOf(mark, i+mark.Length))
            {
                i += mark.Length + 2; // mark + "
                i = json.IndexOf('[', i);
                if (i < 0)
                    break;
                ++i;

                var list = JsonParserHelper.ParseArray(json, ref i);

                foreach (var item in list)
                    if (item is String)
                    {
                        var acc = (string)item;
                        // Strips surrounding spaces, tabs and quotes from each string item; items
                        // that are not strings are skipped.
                        acc = acc.Trim(new char[] { ' ', '\t', '"' });
                        accounts.Add(acc);
                    }
            }

            return accounts;
        }
    }
}
