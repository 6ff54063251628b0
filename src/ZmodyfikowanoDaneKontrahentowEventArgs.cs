/*
 * Event payload for a change to contractors, telling whether one was added and, if so, optionally
 * its id.
 */
namespace magazyn
{
    public class ZmodyfikowanoDaneKontrahentowEventArgs
    {
        private bool czyDodanoKontrahenta;

        /// <summary>
        /// Stays -1 unless the two-argument constructor or a caller sets it.
        /// </summary>
        public int DodanyKontrahent { get; set; } = -1;

        public bool CzyDodanoKontrahenta
        {
            get
            {
                return this.czyDodanoKontrahenta;
            }
        }

        public ZmodyfikowanoDaneKontrahentowEventArgs()
        {
        }

        public ZmodyfikowanoDaneKontrahentowEventArgs(bool _czyDodanoKontrahenta)
        {
            this.czyDodanoKontrahenta = _czyDodanoKontrahenta;
        }

        public ZmodyfikowanoDaneKontrahentowEventArgs(bool _czyDodanoKontrahenta, int _dodanyKontrahent)
        {
            this.czyDodanoKontrahenta = _czyDodanoKontrahenta;
            this.DodanyKontrahent = _dodanyKontrahent;
        }
    }
}
