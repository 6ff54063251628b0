using System;

namespace magazyn{
    /// <summary>
    /// Arguments e catchati jezeli wystapi blad podczas tworzeniu polaczenia
    /// </summary>
    public class ConnectionErrorEventArgs : EventArgs
    {
        private Exception m_exception;

        /// <summary>
        /// Carries the exception raised while opening the connection so handlers can inspect or
        /// replace it.
        /// </summary>
        public Exception Exception
        {
            get { return m_exception; }
            set { m_exception = value; }
        }

        public ConnectionErrorEventArgs(Exception ex)
        {
            this.m_exception = ex;
        }

    }
}
