/*
 * Writes each trace event as one line to the given TextWriter, with local timestamp, level, thread
 * id, calling Type.Method and message.
 */
using System;
using System.IO;
using System.Diagnostics;

namespace magazyn.Commons.Utils
{
    public class SelvaRioTraceListener: TextWriterTraceListener
    {
        public SelvaRioTraceListener(TextWriter output)
            :base(output)
        {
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
            StackFrame[] frames = new StackTrace().GetFrames();
            string method = "";
            // Frame 3 is taken as the code that issued the trace call; with fewer frames, the
            // method part stays empty.
            if (frames.Length > 3)
                method = frames[3].GetMethod().ReflectedType.Name + "." + frames[3].GetMethod().Name;

            this.WriteLine(eventCache.DateTime.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss,fff") + " | " + 
                eventType.ToString() + " | " + eventCache.ThreadId + " | "+ method + ": " + message);
        }
    }
}
