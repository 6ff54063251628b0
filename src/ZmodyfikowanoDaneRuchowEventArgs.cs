/*
 * Event payload naming the movement kind whose data changed, plus optional arrays of modified,
 * added and deleted row ids.
 */
namespace magazyn
{
    public class ZmodyfikowanoDaneRuchowEventArgs
    {
        private RRM rodzajRuchu;
        private int[] idZmodyfikowanychWierszy;
        private int[] idDodanychWierszy;
        private int[] idUsunietychWierszy;

        public RRM RodzajRuchu
        {
            get
            {
                return this.rodzajRuchu;
            }
        }

        public int[] IdZmodyfikowanychWierszy
        {
            get
            {
                return this.idZmodyfikowanychWierszy;
            }
        }

        public int[] IdDodanychWierszy
        {
            get
            {
                return this.idDodanychWierszy;
            }
        }

        public int[] IdUsunietychWierszy
        {
            get
            {
                return this.idUsunietychWierszy;
            }
        }

        /// <summary>
        /// Change of movements of one kind with no rows named (all three arrays are null).
        /// </summary>
        public ZmodyfikowanoDaneRuchowEventArgs(RRM r)
            : this(r, null, null, null)
        {
        }

        /// <summary>
        /// The arrays are stored as passed, so null means no ids of that kind were given, and later
        /// changes to a caller's array are seen by handlers.
        /// </summary>
        public ZmodyfikowanoDaneRuchowEventArgs(RRM r, int[] _idZmodyfikowanychWierszy, int[] _idDodanychWierszy, int[] _idUsunietychWierszy)
        {
            this.rodzajRuchu = r;
            this.idZmodyfikowanychWierszy = _idZmodyfikowanychWierszy;
            this.idDodanychWierszy = _idDodanychWierszy;
            this.idUsunietychWierszy = _idUsunietychWierszy;
        }
    }
}
