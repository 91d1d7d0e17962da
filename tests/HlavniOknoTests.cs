/*
 * Drives the game window through its click handler and internal fields. Clicks land on field
 * centres, and the computer's thread is awaited by pumping messages. Each test then checks the
 * board, the positions, the move record or the status text.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace pavucina
{
    public class HlavniOknoTests
    {
        private static HlavniOkno Otevri()
        {
            HlavniOkno okno = new HlavniOkno();
            okno.Show();
            // Lowest difficulty, set after the constructor so it affects only computer moves
            // started later.
            okno.obtiznost.SelectedIndex = 0;
            return okno;
        }

        private static void Klikni(HlavniOkno okno, params int[] cisla)
        {
            foreach (int cislo in cisla)
            {
                Policko policko = (Policko)okno.listPolicka[cislo - 1];
                // The centre of the field's box, which the hit test always accepts.
                okno.HlavniOkno_MouseClick(okno, new MouseEventArgs(MouseButtons.Left, 1, policko.X + policko.A / 2, policko.Y + policko.B / 2, 0));
            }
        }

        private static void Pockej(HlavniOkno okno)
        {
            Stopwatch cas = Stopwatch.StartNew();
            // TahPocitace arrives through BeginInvoke and runs only while messages are pumped;
            // after 30 seconds the assertion fails.
            while (okno.premysli && cas.Elapsed.TotalSeconds < 30)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.False(okno.premysli);
        }

        private static int[] Policka(HlavniOkno okno, string figura)
        {
            return okno.listPolicka.Cast<Policko>().Where(p => p.Figure == figura).Select(p => p.Position).ToArray();
        }

        [Fact]
        public void OknoSeOteviraSeStartovniPozici()
        {
            using (HlavniOkno okno = Otevri())
            {
                Assert.Equal(new[] { 28 }, Policka(okno, "M"));
                Assert.Equal(new[] { 1, 2, 3, 4, 5 }, Policka(okno, "P"));
                Assert.False(okno.konec);
            }
        }

        [Fact]
        public void TahMouchyAOdpovedPocitace()
        {
            using (HlavniOkno okno = Otevri())
            {
                Klikni(okno, 28, 27);
                Assert.Equal(new[] { 27 }, Policka(okno, "M"));
                Pockej(okno);

                int[] pavouci = Policka(okno, "P");
                Assert.Equal(5, pavouci.Length);
                Assert.NotEqual(new[] { 1, 2, 3, 4, 5 }, pavouci);
                // Slots follow each spider, not field order, so the array is compared after
                // sorting.
                Assert.Equal(pavouci, okno.pozicePavouci.OrderBy(p => p));
                // Only the fly's move is recorded, as index 27 of field 28.
                Assert.Equal(27, okno.seznamTahu.Single().Poz_moucha);
            }
        }

        [Fact]
        public void KlikNaNespojeneObsazeneNebo28PolickoNicNepohne()
        {
            using (HlavniOkno okno = Otevri())
            {
                okno.Rozestav(19, new[] { 1, 2, 3, 4, 20 });
                // The fly on 19 is selected first. Field 20 holds a spider and 28 is barred for
                // the fly, and none of the three clicks may move it.
                Klikni(okno, 19, 7, 20, 28);
                Assert.Equal(new[] { 19 }, Policka(okno, "M"));
                Assert.False(okno.premysli);

                // The selection survived the refused clicks, so one click on 13 moves the fly.
                Klikni(okno, 13);
                Assert.Equal(new[] { 13 }, Policka(okno, "M"));
                Pockej(okno);
            }
        }

        [Fact]
        public void MouchaNaKrajiVyhralaAHraDalNebere()
        {
            using (HlavniOkno okno = Otevri())
            {
                okno.Rozestav(8, new[] { 7, 14, 15, 20, 21 });
                // Field 2 is below 7, so the fly wins and no computer thread starts.
                Klikni(okno, 8, 2);
                Assert.True(okno.konec);
                Assert.False(okno.premysli);
                Assert.Equal("Vyhrála moucha!", okno.stav.Text);

                // Clicks are ignored once the game is over.
                Klikni(okno, 2, 3);
                Assert.Equal(new[] { 2 }, Policka(okno, "M"));
            }
        }

        [Fact]
        public void ZaPavoukyTahnePocitacMouchouHnedAPavouciJiZavrou()
        {
            using (HlavniOkno okno = Otevri())
            {
                okno.strana.SelectedIndex = 1;
                okno.novaHra.PerformClick();
                Pockej(okno);
                Assert.Equal(27, okno.seznamTahu.Single().Poz_moucha);
                Assert.DoesNotContain(28, Policka(okno, "M"));

                // Moving the spider from 24 to 27 leaves the fly on 19 with no empty neighbour
                // except 28.
                okno.Rozestav(19, new[] { 1, 2, 13, 20, 24 });
                Klikni(okno, 24, 27);
                Assert.Equal(new[] { 1, 2, 13, 20, 27 }, okno.pozicePavouci);
                Assert.True(okno.konec);
                Assert.False(okno.premysli);
                Assert.Equal("Vyhráli pavouci!", okno.stav.Text);
            }
        }
    }
}
