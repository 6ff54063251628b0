/*
 * Event payload for changes to articles. It carries either arrays of modified, added and deleted
 * article ids, or a flag for a single added article with an optional id. Each constructor sets
 * only its own members. The arrays default to null and the flag to false.
 */
namespace magazyn
{
    public class ZmodyfikowanoDaneTowarowEventArgs
    {
        private int[] idZmodyfikowanychTowarow;
        private int[] idDodanychTowarow;
        private int[] idUsunietychTowarow;
        private bool czyDodanoTowar;

        public int[] IdZmodyfikowanychTowarow
        {
            get
            {
                return this.idZmodyfikowanychTowarow;
            }
        }

        public int[] IdDodanychTowarow
        {
            get
            {
                return this.idDodanychTowarow;
            }
        }

        public int[] IdUsunietychTowarow
        {
            get
            {
                return this.idUsunietychTowarow;
            }
        }

        /// <summary>
        /// -1 means no id was given. Only the two-argument constructor or a caller sets it.
        /// </summary>
        public int IdDodanyTowar { get; set; } = -1;


        public bool CzyDodanoTowar
        {
            get
            {
                return this.czyDodanoTowar;
            }
        }

        public ZmodyfikowanoDaneTowarowEventArgs()
        {
        }

        public ZmodyfikowanoDaneTowarowEventArgs(bool _czyDodanoTowar)
        {
            this.czyDodanoTowar = _czyDodanoTowar;
        }

        public ZmodyfikowanoDaneTowarowEventArgs(bool _czyDodanoTowar, int _idDodanyTowar)
        {
            this.czyDodanoTowar = _czyDodanoTowar;
            this.IdDodanyTowar = _idDodanyTowar;
        }

        /// <summary>
        /// The three arrays are stored as given, and any of them may be null.
        /// </summary>
        public ZmodyfikowanoDaneTowarowEventArgs(int[] _idZmodyfikowanychTowarow, int[] _idDodanychTowarow, int[] _idUsunietychTowarow)
        {
            this.idZmodyfikowanychTowarow = _idZmodyfikowanychTowarow;
            this.idDodanychTowarow = _idDodanychTowarow;
            this.idUsunietychTowarow = _idUsunietychTowarow;
        }
    }
}
