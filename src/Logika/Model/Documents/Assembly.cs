/*
 * Assembly document: extends Document with an assembly ID, start and end times, an integer state,
 * and flags for two-step and finished assemblies. Each member is a plain field-backed property
 * with no validation. The state value, the flags and the order of the times are therefore kept
 * only by the code that sets them.
 */
using System;

namespace magazyn.Logika.Model.Documents
{
    public class Assembly : Document
    {
        private int m_assemblyID = -1;

        /// <summary>
        /// Stays at DateTime.MinValue until assigned, as does the end time.
        /// </summary>
        private DateTime m_startTime = DateTime.MinValue;

        private DateTime m_endTime = DateTime.MinValue;

        private int m_state = 0;

        private bool m_isTwoStepAssembly = false;

        private bool m_isFinished = false;

        public int AssemblyID
        {
            get { return m_assemblyID; }
            set { m_assemblyID = value; }
        }

        public DateTime StartTime
        {
            get { return m_startTime; }
            set { m_startTime = value; }
        }

        public DateTime EndTime
        {
            get { return m_endTime; }
            set { m_endTime = value; }
        }

        public int State
        {
            get { return m_state; }
            set { m_state = value; }
        }

        public bool IsTwoStepAssembly
        {
            get { return m_isTwoStepAssembly; }
            set { m_isTwoStepAssembly = value; }
        }

        public bool IsFinished
        {
            get { return m_isFinished; }
            set { m_isFinished = value; }
        }
    }
}
