/*
 * Exception that carries a column name along with its message; the constructor stores it and
 * Column exposes it.
 */
using System;

namespace magazyn.MIRALIO.Model.Exceptions
{
    public class MIRALIONoItemException : Exception
    {
        private string m_column;

        public string Column
        {
            get { return m_column; }
            set { m_column = value; }
        }

        public MIRALIONoItemException(string msg, string column)
            : base(msg)
        {            
            m_column = column;
        }
    }
}
