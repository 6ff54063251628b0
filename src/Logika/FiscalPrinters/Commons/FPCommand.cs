/*
 * Base for printer commands. A command holds its ID, a connection and a Fast flag, and subclasses
 * override Execute, the request-parameter builder and the response parser. ExecuteSafe wraps
 * Execute so callers get a true or false result instead of an exception, and the exception is kept
 * in LastException.
 */
using System;
using System.Collections.Generic;
using magazyn.Logika.FiscalPrinters.Commons.Connections;
using magazyn.Logika.FiscalPrinters.Commons.Messages;

namespace magazyn.Logika.FiscalPrinters.Commons
{
    public class FPCommand
    {
        System.Exception m_lastException = null;
        String m_commandID;
        bool m_fast;
        IFPConnection m_connection;

        public Exception LastException
        {
            get { return m_lastException; }
            set { m_lastException = value; }
        }

        public String CommandID
        {
            get { return m_commandID; }
            set { m_commandID = value; }
        }

        public IFPConnection Connection
        {
            get { return m_connection; }
            set { m_connection = value; }
        }

        public bool Fast
        {
            get { return m_fast; }
            set { m_fast = value; }
        }

        /// <summary>
        /// Clears LastException before running, so it is null after a successful run. On failure it
        /// holds the thrown exception and the method returns false instead of rethrowing.
        /// </summary>
        public virtual bool ExecuteSafe()
        {
            try
            {
                m_lastException = null;
                Execute();
                return true;
            }
            catch (Exception e)
            {
                m_lastException = e;
                return false;
            }
        }
        //executes the command
        public virtual void Execute()
        {
           
        }
        
        protected virtual void ParseResponse(FPResponse response)
        {
            
        }

        /// <summary>
        /// Returns a new empty dictionary on every call, so overrides can call base and add their
        /// keys with Add without clashing with entries from an earlier call.
        /// </summary>
        protected virtual Dictionary<string, string> PrepareRequestParameters()
        {
            return new Dictionary<string, string>();
        }


    }

}
