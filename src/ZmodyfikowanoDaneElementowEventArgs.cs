/*
 * Event payload describing changes to document elements for one movement kind. Each constructor
 * fills a different subset. The first two carry only the added flag, with DocID set only by the
 * second. The third carries the arrays of modified, added and deleted row ids. Members a
 * constructor leaves unset keep their defaults: null arrays, DocID 0 and flag false.
 */
namespace magazyn
{
    public class ZmodyfikowanoDaneElementowEventArgs
    {
        private RRM rodzajRuchu;
        private int[] idZmodyfikowanychWierszy;
        private int[] idDodanychWierszy;
        private int[] idUsunietychWierszy;
        private bool czyDodanoElement;

        /// <summary>
        /// Public setter, so handlers can change it after construction. It is 0 unless the id
        /// constructor or a caller sets it.
        /// </summary>
        public int DocID
        {
            get;set;
        }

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

        public bool CzyDodanoElement
        {
            get
            {
                return this.czyDodanoElement;
            }
        }

        public ZmodyfikowanoDaneElementowEventArgs(RRM r, bool _czyDodanoElement)
        {
            this.rodzajRuchu = r;
            this.czyDodanoElement = _czyDodanoElement;
        }

        public ZmodyfikowanoDaneElementowEventArgs(int id, RRM type, bool _czyDodanoElement)
        {
            this.DocID = id;
            this.rodzajRuchu = type;
            this.czyDodanoElement = _czyDodanoElement;
        }

        /// <summary>
        /// The arrays are stored as given, not copied, and each may be null.
        /// </summary>
        public ZmodyfikowanoDaneElementowEventArgs(RRM r, int[] _idZmodyfikowanychWierszy, int[] _idDodanychWierszy, int[] _idUsunietychWierszy)
        {
            this.rodzajRuchu = r;
            this.idZmodyfikowanychWierszy = _idZmodyfikowanychWierszy;
            this.idDodanychWierszy = _idDodanychWierszy;
            this.idUsunietychWierszy = _idUsunietychWierszy;
        }
    }
}
