using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace magazyn.Forms.Wizard
{
    /// <summary>
    /// Przyciski kreatora (Wstecz, Dalej, Zakończ) przełączające do dziewięciu paneli kroków:
    /// widoczny jest tylko panel bieżącego kroku. Przyciski tylko zgłaszają zdarzenia; krok zmienia
    /// forma kreatora przez ZmienKrokNa (np. po sprawdzeniu danych kroku).
    /// </summary>
    public partial class ucWizard : UserControl
    {
        private const int LiczbaPaneli = 9;

        private readonly Panel[] m_panele = new Panel[LiczbaPaneli];
        private int m_nrKroku = 1;
        private bool m_btnFinishAlwaysEnabled;
        private bool m_endNowMode;

        public event EventHandler NaciscietoPrzyciskDalej;
        public event EventHandler NaciscietoPrzyciskWstecz;
        public event EventHandler NaciscietoPrzyciskZakoncz;
        public event EventHandler ZmienionoNrKroku;

        public ucWizard()
        {
            InitializeComponent();
        }

        #region Panele kroków

        public Panel Panel1 { get { return m_panele[0]; } set { UstawPanel(0, value); } }
        public Panel Panel2 { get { return m_panele[1]; } set { UstawPanel(1, value); } }
        public Panel Panel3 { get { return m_panele[2]; } set { UstawPanel(2, value); } }
        public Panel Panel4 { get { return m_panele[3]; } set { UstawPanel(3, value); } }
        public Panel Panel5 { get { return m_panele[4]; } set { UstawPanel(4, value); } }
        public Panel Panel6 { get { return m_panele[5]; } set { UstawPanel(5, value); } }
        public Panel Panel7 { get { return m_panele[6]; } set { UstawPanel(6, value); } }
        public Panel Panel8 { get { return m_panele[7]; } set { UstawPanel(7, value); } }
        public Panel Panel9 { get { return m_panele[8]; } set { UstawPanel(8, value); } }

        private void UstawPanel(int idx, Panel panel)
        {
            m_panele[idx] = panel;
            PokazKrok();
        }

        #endregion

        /// <summary>
        /// Panel bieżącego kroku (null, gdy krok nie ma panelu).
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Panel ActivePanel
        {
            get { return PanelKroku(m_nrKroku); }
        }

        /// <summary>
        /// Numer bieżącego kroku (od 1). Ustawienie przełącza krok tak jak ZmienKrokNa.
        /// </summary>
        public int NrKroku
        {
            get { return m_nrKroku; }
            set { ZmienKrokNa(value); }
        }

        /// <summary>
        /// Przycisk Zakończ jest dostępny na każdym kroku, nie tylko na ostatnim.
        /// </summary>
        public bool BtnFinishAlwaysEnabled
        {
            get { return m_btnFinishAlwaysEnabled; }
            set
            {
                m_btnFinishAlwaysEnabled = value;
                UstawPrzyciski();
            }
        }

        public string FinishButtonText
        {
            get { return btnZakoncz.Text; }
            set { btnZakoncz.Text = value; }
        }

        /// <summary>
        /// Tryb, w którym kreator można zakończyć od razu (bez przechodzenia dalszych kroków).
        /// </summary>
        public void SetEndNowMode(bool endNow)
        {
            m_endNowMode = endNow;
            UstawPrzyciski();
        }

        /// <summary>
        /// Przechodzi do kroku o podanym numerze, o ile ten krok ma panel, i zgłasza
        /// ZmienionoNrKroku.
        /// </summary>
        public void ZmienKrokNa(int nrKroku)
        {
            // Kroki bez panelu (np. wyłączone przez formę kreatora) są pomijane w kierunku przejścia.
            int kierunek = nrKroku < m_nrKroku ? -1 : 1;
            while (OstatniKrok() > 0 && nrKroku != m_nrKroku && PanelKroku(nrKroku) == null && nrKroku >= 1 && nrKroku <= LiczbaPaneli)
                nrKroku += kierunek;
            if (nrKroku < 1 || nrKroku > LiczbaPaneli)
                return;
            // Dopóki panele nie są jeszcze przypisane (InitializeComponent), zapamiętywany jest sam numer.
            if (OstatniKrok() > 0 && PanelKroku(nrKroku) == null)
                return;

            m_nrKroku = nrKroku;
            PokazKrok();

            if (ZmienionoNrKroku != null)
                ZmienionoNrKroku(this, EventArgs.Empty);
        }

        private Panel PanelKroku(int nrKroku)
        {
            if (nrKroku < 1 || nrKroku > LiczbaPaneli)
                return null;
            return m_panele[nrKroku - 1];
        }

        private int OstatniKrok()
        {
            for (int i = LiczbaPaneli; i >= 1; i--)
            {
                if (m_panele[i - 1] != null)
                    return i;
            }
            return 0;
        }

        private void PokazKrok()
        {
            for (int i = 1; i <= LiczbaPaneli; i++)
            {
                Panel panel = m_panele[i - 1];
                if (panel == null)
                    continue;
                panel.Visible = (i == m_nrKroku);
                if (i != m_nrKroku)
                    continue;
                // Panel kroku we własnym pojemniku wypełnia go, jak panel zadokowany w projektancie
                // (panele dalszych kroków projektant odkłada poza widok, np. w punkcie 1000,1000);
                // panele leżące obok przycisków kreatora zostają na swoim miejscu.
                if (panel.Parent != Parent)
                    panel.Dock = DockStyle.Fill;
                panel.BringToFront();
            }
            UstawPrzyciski();
        }

        private void UstawPrzyciski()
        {
            int ostatni = OstatniKrok();
            btnWstecz.Enabled = false;
            for (int i = 1; i < m_nrKroku; i++)
                btnWstecz.Enabled |= PanelKroku(i) != null;
            btnDalej.Enabled = m_nrKroku < ostatni;
            btnZakoncz.Enabled = m_btnFinishAlwaysEnabled || m_endNowMode || m_nrKroku >= ostatni;
        }

        private void btnWstecz_Click(object sender, EventArgs e)
        {
            if (NaciscietoPrzyciskWstecz != null)
                NaciscietoPrzyciskWstecz(this, EventArgs.Empty);
        }

        private void btnDalej_Click(object sender, EventArgs e)
        {
            if (NaciscietoPrzyciskDalej != null)
                NaciscietoPrzyciskDalej(this, EventArgs.Empty);
        }

        private void btnZakoncz_Click(object sender, EventArgs e)
        {
            if (NaciscietoPrzyciskZakoncz != null)
                NaciscietoPrzyciskZakoncz(this, EventArgs.Empty);
        }
    }
}
