/*
 * Keeps the most recent trace lines in a bounded in-memory list, each tagged with the calling
 * class, method and line, and on request writes them to a new temp file. TraceEvent adds only to
 * the list and does not call the base writer. After it is written, the file is registered in
 * Program.TemporaryFiles.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;

namespace magazyn.Commons.Utils
{
    public class SelvaRioMemTraceListener: TextWriterTraceListener
    {
        /// <summary>
        /// Entries in insertion order, with the oldest at index 0.
        /// </summary>
        List<string> m_logs = new List<string>();
        /// <summary>
        /// Default limit; the constructor argument replaces it.
        /// </summary>
        int m_maxLogs = 200;
        public SelvaRioMemTraceListener(int maxLogs)
        {
            m_maxLogs = maxLogs;
        }

        /// <summary>
        /// Wymuś wyjściowe logowanie w podanym formacie:
        /// Format: TIMESTAMP | TRACE_LEVEL | METHOD_NAME | MESSAGE
        /// </summary>
        /// <param name="eventCache"></param>
        /// <param name="source"></param>
        /// <param name="eventType"></param>
        /// <param name="id"></param>
        /// <param name="message"></param>
        public override void TraceEvent(TraceEventCache eventCache, string source, TraceEventType eventType, int id, string message)
        {

            string method = "<unknown>";
            string lineNo = ".";
            string @class = "<unknown>";
            // StackTrace(true) captures file and line data, so the line part is meaningful only
            // when debug symbols are present; otherwise it reads 0.
            StackTrace trace = new StackTrace(true);
            // frame 3 - from where trace message was written
            if (trace.FrameCount > 3)
            {
                StackFrame frame = trace.GetFrame(3);
                if (frame != null)
                {
                    System.Reflection.MethodBase m = frame.GetMethod();
                    if (m != null)
                        method = m.Name;
                    if (m.DeclaringType != null)
                        @class = m.DeclaringType.Name;
                    lineNo = (frame.GetFileLineNumber().ToString() ?? "");
                }
            }
            m_logs.Add(
                eventCache.DateTime.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss,fff") + " | " + 
                eventType.ToString() + " | "+
                @class +"."+ method+":"+ lineNo +" | " +
                message);

            // At most one entry is dropped per event, which keeps the list at m_maxLogs: with a
            // limit of 200, the 201st line removes the oldest. A limit of 0 or less keeps the list
            // empty.
            if (m_logs.Count > m_maxLogs)
            {
                if (m_logs.Count >0)
                    m_logs.RemoveAt(0);
            }
        }

        /// <summary>
        /// Zapisuje wszystkie zgromadzone logi do pliku
        /// </summary>
        /// <returns></returns>
        public string DumpToFile()
        {
            string file = "";
            try
            {
                string directory = System.IO.Path.GetTempPath();
                // The local time string can contain characters such as ':' that are invalid in
                // file names; CreateValidPath replaces them with '_'.
                file = "selvario_" + DateTime.Now.ToLocalTime().ToString() + ".log";
                file = FileUtils.CreateValidPath(file);
                file = System.IO.Path.Combine(directory, file);
                
                using (StreamWriter writer = new StreamWriter(file))
                {
                    foreach (string trace in m_logs)
                    {
                        writer.WriteLine(trace);
                    }
                }
                // dodaje do listy aktualnych plików tymczasowych
                Program.TemporaryFiles.Add(file);
                    
                return file;
            }
            catch(Exception e)
            {
                // On failure, null is returned and the warning shows whatever file name had been
                // built before the error.
                Trace.TraceWarning("Exception while dumping logs to file "+file+": "+e);
                return null;
            }
        }
    }
}
