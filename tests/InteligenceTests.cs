/*
 * Calls Inteligence directly on hand-set positions and checks the move it picks for either side.
 */
using System.Collections;
using System.Linq;
using Xunit;

namespace pavucina
{
    public class InteligenceTests
    {
        private static Inteligence Tahni(string hraje, string obtiznost, int moucha, int[] pavouci, params int[] zaznam)
        {
            ArrayList pole = new Deska().VytvorPole();
            ((Policko)pole[moucha - 1]).Figure = "M";
            foreach (int pavouk in pavouci) ((Policko)pole[pavouk - 1]).Figure = "P";
            Inteligence inteligence = new Inteligence();
            // Builds the same six-item list the window builds. The fly goes in as a zero-based
            // index, and each record entry is likewise an index, so 6 stands for field 7.
            inteligence.DejTahPocitace(new ArrayList { hraje, obtiznost, moucha - 1, pavouci, pole, zaznam.Select(z => new Tah { Poz_moucha = z }).ToList() });
            return inteligence;
        }

        [Fact]
        public void PavouciZavrouMouchuNaKazdeObtiznostiIKdyzStojiNaPolickuZeZaznamu()
        {
            foreach (string obtiznost in new[] { "amatér", "lehká", "střední", "těžká", "profesionál" })
            {
                Inteligence inteligence = Tahni("P", obtiznost, 7, new[] { 1, 8, 12, 13, 24 }, 6);
                // The spider on 24, in slot 4 of the array, moves to 18.
                Assert.Equal(new[] { 24, 18 }, inteligence.NejlepsiTah);
                Assert.Equal(4, inteligence.OznacenPavouk);
            }
        }

        [Fact]
        public void PavouciZastoupiCestuMouchyNaOkraj()
        {
            foreach (string obtiznost in new[] { "lehká", "střední", "těžká", "profesionál" })
            {
                // NejlepsiTah is checked as from and to field numbers: spider 5 to field 4, at
                // every difficulty except amatér.
                Assert.Equal(new[] { 5, 4 }, Tahni("P", obtiznost, 10, new[] { 5, 8, 9, 17, 27 }).NejlepsiTah);
            }
        }

        [Fact]
        public void MouchaNevleziDoPasti()
        {
            Assert.Equal(new[] { 19, 13 }, Tahni("M", "lehká", 19, new[] { 6, 20, 23, 24, 26 }).NejlepsiTah);
        }

        [Fact]
        public void MouchaSeNevraciNaPolickoZeZaznamu()
        {
            int[] pavouci = { 1, 20, 21, 22, 23 };
            Assert.Equal(new[] { 8, 2 }, Tahni("M", "amatér", 8, pavouci).NejlepsiTah);
            // Recording index 1, which is field 2, must make the fly pick a move other than 8 to
            // 2.
            Assert.NotEqual(new[] { 8, 2 }, Tahni("M", "amatér", 8, pavouci, 1).NejlepsiTah);
        }
    }
}
