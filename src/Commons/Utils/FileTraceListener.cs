/*
 * A file trace listener that, once Enabled is set, writes each event as one line with the local
 * timestamp, the event type, and the class, method and line number taken from the call stack. Of
 * the TraceEvent overloads, only the one with a message string is overridden here, and Flush
 * ignores ObjectDisposedException.
 */
using System;
using System.Diagnostics;
using System.Reflection;

namespace magazyn.Commons.Utils
{
    public class FileTraceListener : TextWriterTraceListener
    {
        /// <summary>
        /// Starts false, so events are dropped until a caller sets Enabled.
        /// </summary>
        private bool m_enabled;
        public bool Enabled { get { return m_enabled; } set { m_enabled = value; } }
        public FileTraceListener(string fileName) : base(fileName) { }

        public override void TraceEvent(TraceEventCache eventCache, string source, TraceEventType eventType, int id, string message)
        {
            if (Enabled == false)
                return;

            string method = "<unknown>";
            string lineNum = ".";
            string className = "<unknown>";

            // Captures file information so that line numbers can be read; without debug symbols
            // GetFileLineNumber returns 0.
            StackTrace stackTrace = new StackTrace(true);

            if (stackTrace.FrameCount > 3)
            {
                // The fourth frame from the top, counting TraceEvent itself as the first, is
                // reported as the caller; with three or fewer frames the placeholders stay.
                StackFrame frame = stackTrace.GetFrame(3);

                if (frame != null)
                {
                    MethodBase m = frame.GetMethod();

                    if (m != null)
                        method = m.Name;

                    if (m.DeclaringType != null)
                        className = m.DeclaringType.Name;

                    lineNum = frame.GetFileLineNumber() + "";
                }
            }

            // Line layout: "timestamp | Warning | Class.Method:42 | text", with the timestamp as
            // yyyy-MM-dd HH:mm:ss,fff in local time.
            this.WriteLine(eventCache.DateTime.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss,fff") + " | " + eventType.ToString() + " | " + className + "." + method + ":" + lineNum + " | " +message);
        }

        public override void Flush()
        {
            try
            {
                // On ObjectDisposedException the message goes to the console instead of
                // propagating.
                base.Flush();
            }
            catch (ObjectDisposedException e)
            {
                // Wielowątkowość potrafi spowodować problemy przy zamykaniu programu, tym bardziej że VS w trybie Debug przynajmniej, nie zamyka wszystkich wątków
                Console.WriteLine("Ignoruję wyjętek: " + e.Message);
            }
        }
    }
}
