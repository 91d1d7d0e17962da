/*
 * Runs a game on the web of fields: the form takes the human side's moves by mouse and hands the
 * other side's turn to Inteligence on a background thread. Every move goes through Tahni, which
 * updates the positions, flips the side to move and calls DalsiTah. DalsiTah checks for a win,
 * then either waits for a click or starts the computer. The worker reads the live lists, and its
 * move comes back to the UI thread through BeginInvoke.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace pavucina
{
    /// <summary>
    /// hlavni okno: kresli pavucinu, bere tahy cloveka a na vlakne pousti tah pocitace
    /// </summary>
    class HlavniOkno : Form
    {
        /// <summary>
        /// Index i holds field number i+1, so field n is read as listPolicka[n - 1].
        /// </summary>
        internal ArrayList listPolicka = new Deska().VytvorPole();
        internal List<Tah> seznamTahu = new List<Tah>();
        internal int poziceMouchy;      // index od nuly
        /// <summary>
        /// Tahni writes spider moves into this same array in place.
        /// </summary>
        internal int[] pozicePavouci;   // cisla policek od 1
        /// <summary>
        /// Set while the computer's thread runs; clicks and NovaHra are ignored until it is
        /// cleared.
        /// </summary>
        internal bool premysli;
        internal bool konec;
        internal ComboBox strana = new ComboBox();
        internal ComboBox obtiznost = new ComboBox();
        internal Button novaHra = new Button();
        internal Label stav = new Label();
        private Inteligence inteligence = new Inteligence();
        private string hrac;            // strana cloveka, "M" nebo "P"
        private string naTahu;
        private int oznaceno;           // cislo oznaceneho policka, 0 zadne
        private static readonly Pen peroOznaceni = new Pen(Color.Blue, 3);
        private static readonly StringFormat naStred = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };

        public HlavniOkno()
        {
            Text = "Pavučina";
            ClientSize = new Size(700, 530);
            DoubleBuffered = true;
            strana.DropDownStyle = obtiznost.DropDownStyle = ComboBoxStyle.DropDownList;
            strana.Items.AddRange(new object[] { "hraju za mouchu", "hraju za pavouky" });
            strana.SelectedIndex = 0;
            strana.SetBounds(10, 495, 130, 25);
            obtiznost.Items.AddRange(new object[] { "amatér", "lehká", "střední", "těžká", "profesionál" });
            obtiznost.SelectedIndex = 2;
            obtiznost.SetBounds(150, 495, 100, 25);
            novaHra.Text = "Nová hra";
            novaHra.SetBounds(260, 494, 90, 27);
            novaHra.Click += (sender, e) => NovaHra();
            stav.SetBounds(360, 499, 330, 20);
            Controls.AddRange(new Control[] { strana, obtiznost, novaHra, stav });
            MouseClick += HlavniOkno_MouseClick;
            NovaHra();
        }

        /// <summary>
        /// The fly always moves first, so choosing the spiders makes DalsiTah start the computer at
        /// once.
        /// </summary>
        private void NovaHra()
        {
            if (premysli) return;
            Rozestav(28, new[] { 1, 2, 3, 4, 5 });
            seznamTahu.Clear();
            hrac = strana.SelectedIndex == 0 ? "M" : "P";
            naTahu = "M";
            DalsiTah();
        }

        internal void Rozestav(int moucha, int[] pavouci)
        {
            foreach (Policko policko in listPolicka) policko.Figure = null;
            poziceMouchy = moucha - 1;
            pozicePavouci = pavouci;
            ((Policko)listPolicka[poziceMouchy]).Figure = "M";
            foreach (int pavouk in pozicePavouci) ((Policko)listPolicka[pavouk - 1]).Figure = "P";
            oznaceno = 0;
            Invalidate();
        }

        internal void HlavniOkno_MouseClick(object sender, MouseEventArgs e)
        {
            if (premysli || konec) return;
            foreach (Policko policko in listPolicka)
            {
                // Scales the click to the field's box so that its ellipse becomes a circle of
                // radius 0.5. At the centre the sum is 0, and at the middle of the left edge it is
                // exactly 0.25, which still counts as a hit.
                double dx = (e.X - policko.X) / (double)policko.A - 0.5, dy = (e.Y - policko.Y) / (double)policko.B - 0.5;
                if (dx * dx + dy * dy > 0.25) continue;
                // Only the first field hit counts. Clicking your own piece selects it, and
                // clicking an empty neighbour of the selection makes the move unless the fly would
                // enter 28. Any other click keeps the selection, and for a fly move IndexOf gives
                // -1, which Tahni does not use.
                if (policko.Figure == hrac)
                    oznaceno = policko.Position;
                else if (oznaceno != 0 && policko.Figure == null && ((Policko)listPolicka[oznaceno - 1]).Neighbors.Contains(policko.Position)
                    && !(hrac == "M" && policko.Position == 28))
                    Tahni(oznaceno, policko.Position, Array.IndexOf(pozicePavouci, oznaceno));
                Invalidate();
                return;
            }
        }

        /// <summary>
        /// Takes field numbers plus the spider's slot in pozicePavouci. Only fly moves are
        /// recorded, as the index the fly left, so a move from 28 to 27 records 27.
        /// </summary>
        private void Tahni(int odkud, int kam, int pavouk)
        {
            Policko figure = (Policko)listPolicka[odkud - 1];
            if (figure.Figure == "M")
            {
                seznamTahu.Add(new Tah { Poz_moucha = poziceMouchy });
                poziceMouchy = kam - 1;
            }
            else
            {
                pozicePavouci[pavouk] = kam;
            }
            ((Policko)listPolicka[kam - 1]).Figure = figure.Figure;
            figure.Figure = null;
            oznaceno = 0;
            naTahu = naTahu == "M" ? "P" : "M";
            DalsiTah();
        }

        private void DalsiTah()
        {
            Policko moucha = (Policko)listPolicka[poziceMouchy];
            // The fly wins on fields 1 to 6; the spiders win when no neighbour of the fly other
            // than 28 is empty.
            bool mouchaVyhra = moucha.Position < 7;
            konec = mouchaVyhra || !moucha.Neighbors.Any(n => n != 28 && ((Policko)listPolicka[n - 1]).Figure == null);
            Invalidate();
            if (konec)
            {
                stav.Text = mouchaVyhra ? "Vyhrála moucha!" : "Vyhráli pavouci!";
            }
            else if (naTahu == hrac)
            {
                stav.Text = "Jste na tahu.";
            }
            else
            {
                premysli = true;
                stav.Text = "Počítač přemýšlí…";
                Thread vlakno = new Thread(parametry =>
                {
                    inteligence.DejTahPocitace(parametry);
                    BeginInvoke((MethodInvoker)TahPocitace);
                });
                // Background, so a running search does not keep the process alive.
                vlakno.IsBackground = true;
                // Difficulty is read here on the UI thread. The live position objects go to the
                // worker uncopied, which is why premysli holds off changes until the move returns.
                vlakno.Start(new ArrayList { naTahu, obtiznost.Text, poziceMouchy, pozicePavouci, listPolicka, seznamTahu });
            }
        }

        private void TahPocitace()
        {
            // Cleared before Tahni so that clicks work once DalsiTah hands the turn back.
            // NejlepsiTah holds from and to field numbers, and OznacenPavouk holds the spider
            // slot.
            premysli = false;
            Tahni(inteligence.NejlepsiTah[0], inteligence.NejlepsiTah[1], inteligence.OznacenPavouk);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            foreach (Policko policko in listPolicka)
            {
                // Draws each link once, from its lower-numbered end.
                foreach (int n in policko.Neighbors.Where(n => n > policko.Position))
                {
                    Policko soused = (Policko)listPolicka[n - 1];
                    g.DrawLine(Pens.Gray, policko.X + policko.A / 2, policko.Y + policko.B / 2, soused.X + soused.A / 2, soused.Y + soused.B / 2);
                }
            }
            // Drawn in a second pass so the circles cover the line ends.
            foreach (Policko policko in listPolicka)
            {
                Rectangle r = new Rectangle(policko.X, policko.Y, policko.A, policko.B);
                g.FillEllipse(policko.Figure == "M" ? Brushes.Gold : policko.Figure == "P" ? Brushes.IndianRed : Brushes.White, r);
                g.DrawEllipse(policko.Position == oznaceno ? peroOznaceni : Pens.Black, r);
                g.DrawString(policko.Position + "\n" + policko.Figure, Font, Brushes.Black, r, naStred);
            }
        }
    }
}
