using System;
using System.Diagnostics;

namespace magazyn.Tests.Base
{
    /// <summary>
    /// Base of the program's own test cases run from frmTester through TestManager: SetUp, then
    /// every public method whose name starts with "test" (or the one named in test-config.xml),
    /// then TearDown.
    /// </summary>
    public class TestCase
    {
        /// <summary>
        /// Pause in milliseconds between two polls of the open windows while a GUI test waits for
        /// a form to appear or to load.
        /// </summary>
        public const int DELAY = 100;

        private bool m_breakFlag;

        /// <summary>
        /// Set by frmTester's "Przerwij" button; long tests check it between steps and stop.
        /// </summary>
        public bool BreakFlag
        {
            get { return m_breakFlag; }
            set { m_breakFlag = value; }
        }

        /// <summary>
        /// Prepares the test; a new run starts without a break request.
        /// </summary>
        public virtual void SetUp()
        {
            m_breakFlag = false;
            print("SetUp [" + GetType() + "]");
        }

        /// <summary>
        /// Cleans up after the test; TestManager calls it also when the test failed.
        /// </summary>
        public virtual void TearDown()
        {
            print("TearDown [" + GetType() + "]");
        }

        /// <summary>
        /// The test itself; cases override it and may call it first to log their start.
        /// </summary>
        public virtual void Test()
        {
            print("Test [" + GetType() + "]");
        }

        /// <summary>
        /// Writes a line of test output to the console and the trace log.
        /// </summary>
        protected void print(string text)
        {
            Console.WriteLine(text);
            Trace.WriteLine(text);
        }
    }
}
