/*
 * Builds the board once and checks that it has 28 fields, with field i+1 at index i, and that
 * every neighbour link is listed by both fields it joins.
 */
using System.Collections;
using System.Linq;
using Xunit;

namespace pavucina
{
    public class DeskaTests
    {
        [Fact]
        public void PoleMa28PolicekNaSvychIndexechASpojeniNaObouKoncich()
        {
            ArrayList pole = new Deska().VytvorPole();

            Assert.Equal(28, pole.Count);
            for (int i = 0; i < pole.Count; i++)
            {
                Policko policko = (Policko)pole[i];
                Assert.Equal(i + 1, policko.Position);
                foreach (int n in policko.Neighbors)
                    Assert.Contains(policko.Position, ((Policko)pole[n - 1]).Neighbors);
            }
        }
    }
}
