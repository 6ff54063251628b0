/*
 * Weighing document: adds net, gross and tare weights, arrival and leave times, and a mode visible
 * only inside this assembly. The three weights are stored separately, and nothing here derives one
 * from the others.
 */
using System;

namespace magazyn.Logika.Model.Documents
{
    class WeightDocument : Document
    {
        /// <summary>
        /// Both times start at db.ERROR_DATE, as Document.AcceptanceDate does, rather than at
        /// DateTime.MinValue.
        /// </summary>
        private System.DateTime m_arrivalDate = db.ERROR_DATE;

        private System.DateTime m_leaveDate = db.ERROR_DATE;

        private decimal m_weightNet;

        public decimal WeightNet
        {
            get { return m_weightNet; }
            set { m_weightNet = value; }
        }

        private decimal m_weightGross;

        public decimal WeightGross
        {
            get { return m_weightGross; }
            set { m_weightGross = value; }
        }

        private decimal m_weightTare;

        public decimal WeightTare
        {
            get { return m_weightTare; }
            set { m_weightTare = value; }
        }


        public DateTime ArrivalDate { get { return m_arrivalDate; } set { m_arrivalDate = value; } }
        public DateTime LeaveDate { get { return m_leaveDate; } set { m_leaveDate = value; } }

        WeightDocumentModes m_mode;

        internal WeightDocumentModes Mode
        {
            get { return m_mode; }
            set { m_mode = value; }
        }
    }
}
