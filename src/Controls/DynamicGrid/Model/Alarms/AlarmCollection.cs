/*
 * Holds the alarms set on a grid and decides whether a row of column values raises one, and in
 * which color. Check tallies the alarms per color and reports a hit only once every alarm of one
 * color has matched, while IsBlocked turns checking off. GetAlarms and SetAlarms hand the list out
 * and take it in by reference, so the caller and this collection share it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace magazyn.Controls.DynamicGrid.Model.Alarms
{
    public class AlarmCollection 
    {
        private List<Alarm> m_alarms = new List<Alarm>();

        private bool m_isBlocked = false;
        public bool IsBlocked
        {
            get { return m_isBlocked; }
            set { m_isBlocked = value; }
        }

        public int Count
        {
            get
            {
                return m_alarms.Count;
            }
        }

        public List<Alarm> GetAlarms()
        {
            return m_alarms;
        }

        internal void SetAlarms(List<Alarm> list)
        {
            m_alarms = list;
        }

        /// <summary>
        /// Example: with two red alarms and one blue, a matching blue alarm drops blue's count to 0
        /// and Check returns true with blue. If only one red alarm matches, red stays at 1 and
        /// Check returns false, though color is left red. An empty list or a blocked collection
        /// gives false and Color.Empty.
        /// </summary>
        public bool Check(Dictionary<string, object> columnToValueMap, out Color color)
        {
            color = Color.Empty;
            
            if(IsBlocked)
                return false;

            Dictionary<Color, Int32> colorCounter = new Dictionary<Color, int>();

            foreach (Alarm alarm in m_alarms)
            {
                if (!colorCounter.ContainsKey(alarm.Color))
                    colorCounter[alarm.Color] = 1;
                else
                    colorCounter[alarm.Color]++;
            }

            foreach (Alarm alarm in m_alarms)
            {
                if (alarm.Check(columnToValueMap))
                {
                    colorCounter[alarm.Color]--;
                    color = alarm.Color;
                    if (colorCounter[alarm.Color] == 0)
                        return true;
                }
            }
            return false;
        }

        internal void AddAlarm(Alarm alarm)
        {
            m_alarms.Add(alarm);
        }

        internal bool IsColumnAlarmed(string col)
        {
            foreach (Alarm item in m_alarms)
            {
                // Plain == is an ordinal, case-sensitive match, unlike
                // DGCColumnCollection.Contains.
                if (item.ColumnName == col)
                    return true;
            }
            return false;
        }
    }
}
