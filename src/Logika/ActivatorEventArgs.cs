using System;

namespace magazyn.Logika
{
    /// <summary>
    /// Activation has been done and we know the result.
    /// </summary>
    public class ActivatorEventArgs : EventArgs
    {
        /// <summary>
        /// Last  licence number.
        /// </summary>
        private string m_licence;

        /// <summary>
        /// Licence number.
        /// </summary>
        public string Licence
        {
            get { return m_licence; }
            // Always the licence the ActivatorStub was created with, not the code re-read in
            // PrepareData.
            set { m_licence = value; }
        }

        /// <summary>
        /// Operation result.
        /// </summary>
        private ActivationStatuses m_status;

        /// <summary>
        /// Operation result.
        /// </summary>
        internal ActivationStatuses Status
        {
            get { return m_status; }
            // Internal, so handlers outside this assembly cannot read the result.
            set { m_status = value; }
        }

        /// <summary>
        /// Custom message.
        /// </summary>
        private string m_message = "";

        /// <summary>
        /// Custom message.
        /// </summary>
        public string Message
        {
            // Empty by default. Only the string constructor sets it, and ActivationThread uses it
            // for the exception message.
            get { return m_message; }
            set { m_message = value; }
        }

        /// <summary>
        /// Raw activation data.
        /// </summary>
        private byte[] m_data;

        /// <summary>
        /// Raw activation data.
        /// </summary>
        public byte[] Data
        {
            // Null unless the byte[] constructor is used. For OK and Failure it holds the whole
            // signed reply, which UpdateLicenceStatus stores as is.
            get { return m_data; }
            set { m_data = value; }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="status">Operation status.</param>
        /// <param name="licence">Licence number.</param>
        public ActivatorEventArgs(ActivationStatuses status, string licence)
        {
            m_status = status;
            m_licence = licence;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="status">Operation status.</param>
        /// <param name="licence">Licence number.</param>
        /// <param name="data">Activation data.</param>
        public ActivatorEventArgs(ActivationStatuses status, string licence, byte[] data)
        {
            m_status = status;
            m_licence = licence;
            // The array is kept by reference, not copied.
            m_data = data;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="status">Operation status.</param>
        /// <param name="licence">Licence number.</param>
        /// <param name="msg">Custom message.</param>
        public ActivatorEventArgs(ActivationStatuses status, string licence, string msg)
        {
            // Used for errors. Data stays null, so UpdateLicenceStatus has nothing to store.
            m_status = status;
            m_licence = licence;
            m_message = msg;
        }
    }
}
