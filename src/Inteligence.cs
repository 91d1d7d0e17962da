using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

namespace pavucina
{
    /// <summary>
    /// Chooses a move for the fly ("M") or the spiders ("P") by a negamax alpha-beta search over a
    /// private copy of the board. DejTahPocitace copies the board, searches each legal move and
    /// publishes the result through NejlepsiTah and OznacenPavouk. Every helper reads and changes
    /// listProAlfaBeta, poziceMouchy and pozicePavouci, applying a move with provedTah and undoing
    /// it with vratTah so the copy is restored after each search step.
    /// </summary>
    class Inteligence
    {
        /// <summary>
        /// Zero-based index of the fly's square in listProAlfaBeta, unlike the 1-based square
        /// numbers used elsewhere; provedTah stores Position − 1 and mouchaVyhra indexes with it
        /// directly.
        /// </summary>
        private int poziceMouchy = 0;
        /// <summary>
        /// 1-based squares of the spiders, rewritten by provedTah in board order, so a slot need
        /// not follow the same spider from one move to the next.
        /// </summary>
        private int[] pozicePavouci = new int[5];
        /// <summary>
        /// The chosen move as {from, to} square numbers, set at the end of DejTahPocitace.
        /// </summary>
        private int[] nejlepsiTah;
        /// <summary>
        /// Index of the moved spider in the caller's spider array; Array.IndexOf gives -1 when the
        /// chosen source square is not in that array, as for a fly move.
        /// </summary>
        private int oznacenPavouk = 0;
        /// <summary>
        /// The board copy that the search changes; the indexing code relies on the entry at index n
        /// − 1 having Position n.
        /// </summary>
        private ArrayList listProAlfaBeta;


        public int[] NejlepsiTah
        {
            get
            {
                return nejlepsiTah;
            }
        }

        public int OznacenPavouk
        {
            get
            {
                return oznacenPavouk; 
            }
        }

        /// <summary>
        /// A new Random is created on every call; Next returns a value from min up to but excluding
        /// max, so RandomNumber(0, count) is a valid list index.
        /// </summary>
        public int RandomNumber(int min, int max)
        {
            Random random = new Random();
            return random.Next(min, max);
        }

        public void DejTahPocitace(object parametry)
        {
            // Expects an ArrayList holding the player to move, the difficulty name, the fly index,
            // the spider squares, the board's Policko list and the move history, in that order.
            ArrayList paramList = (ArrayList)parametry;
            string hraje = (string)paramList[0];// na tahu
            string obtiznost = (string)paramList[1];
            int poziceM = (int)paramList[2];
            int[] poziceP = (int[])paramList[3];
            ArrayList listPolicka = (ArrayList)paramList[4];
            List<Tah> seznamTahu = (List<Tah>)paramList[5];

            listProAlfaBeta = new ArrayList();

            // Each square and its neighbour array is copied, so moves tried during the search
            // leave the caller's board untouched.
            foreach (Policko policko in listPolicka)
            {
                Policko newPolicko = new Policko(policko.Position, policko.X, policko.Y, policko.A, policko.B, (int[])policko.Neighbors.Clone());
                newPolicko.Figure = policko.Figure;
                listProAlfaBeta.Add(newPolicko);
            }

            pozicePavouci = (int[])poziceP.Clone();
            // poziceM is stored unchanged, so it must already be the fly's zero-based index.
            poziceMouchy = poziceM;

            List<int[]> seznamMoznychTahu = vratTahyHrace(hraje);
            List<int> ohodnoceniTahu = new List<int>();
            int obtiznostAlfaBeta = 0;
            int nejlepsiHodnoceni = 0;

            // The difficulty becomes a search depth from 1 to 5. An unknown name leaves 0, and
            // alfaBeta then returns the current board's score for every move without trying it, so
            // the choice is random among all moves.
            switch (obtiznost)
            {
                case "amatér":
                    obtiznostAlfaBeta = 1;
                    break;
                case "lehká":
                    obtiznostAlfaBeta = 2;
                    break;
                case "střední":
                    obtiznostAlfaBeta = 3;
                    break;
                case "těžká":
                    obtiznostAlfaBeta = 4;
                    break;
                case "profesionál":
                    obtiznostAlfaBeta = 5;
                    break;
            }

            // Each root move gets its own full window. -int.MaxValue is used instead of
            // int.MinValue because the search negates its bounds, and -int.MinValue would
            // overflow.
            foreach (int[] tah in seznamMoznychTahu) 
            {
                ohodnoceniTahu.Add(alfaBeta(hraje, obtiznostAlfaBeta, tah[0], tah[1], -int.MaxValue, int.MaxValue));
            }
            for (int count = 0; count < seznamMoznychTahu.Count; count++)
            {
                bool pochazi = false;
                provedTah(seznamMoznychTahu[count][0], seznamMoznychTahu[count][1]);
                foreach (Tah tah in seznamTahu)
                {
                    // The stored fly positions are compared with poziceMouchy after the candidate
                    // move, so the fly is kept off squares it has stood on; a spider move leaves
                    // the fly where it is, so the record marks fly moves only.
                    if (tah.Poz_moucha == poziceMouchy)
                    {
                        pochazi = true;
                        break;
                    }
                }
                // int.MinValue is below anything alfaBeta returns, which is at least
                // -int.MaxValue, so a repeating fly move is chosen only when every fly move
                // repeats.
                if(pochazi && hraje == "M") { ohodnoceniTahu[count] = int.MinValue; }
                vratTah(seznamMoznychTahu[count][0], seznamMoznychTahu[count][1]);
            }

            // With no legal move the list is empty and Max throws InvalidOperationException.
            nejlepsiHodnoceni = ohodnoceniTahu.Max();
            List<int[]> nejlepsiSeznamTahu = new List<int[]>();
            // All moves tied on the best score are collected and one is picked at random, so equal
            // positions need not give the same move.
            for (int count = 0; count < ohodnoceniTahu.Count; count++)
            {
                if (ohodnoceniTahu[count] == nejlepsiHodnoceni)
                {
                    nejlepsiSeznamTahu.Add(seznamMoznychTahu[count]);
                }
            }
            nejlepsiTah = nejlepsiSeznamTahu[RandomNumber(0, nejlepsiSeznamTahu.Count)];
            // The move's source is looked up in the caller's poziceP, because pozicePavouci
            // follows the board scan order instead of the caller's order.
            oznacenPavouk = Array.IndexOf(poziceP, nejlepsiTah[0]);
        }

        private void provedTah(int odkud, int kam)
        {
            // odkud and kam are 1-based square numbers. After the move, the scan below rebuilds
            // both position fields from the whole board instead of updating only the moved piece.
            Policko figure = (Policko)listProAlfaBeta[odkud - 1];
            Policko prazdneP = (Policko)listProAlfaBeta[kam - 1];

            prazdneP.Figure = figure.Figure;
            figure.Figure = null;

            
            int indexPavouka = 0;
            foreach (Policko policko in listProAlfaBeta)
            {
                if (policko.Figure == "M")
                    poziceMouchy = policko.Position - 1;
                else if (policko.Figure == "P")
                    pozicePavouci[indexPavouka++] = policko.Position;
            }
        }

        /// <summary>
        /// The undo is exact because provedTah left odkud empty and never removes a piece, so
        /// moving back from kam restores the previous board.
        /// </summary>
        private void vratTah(int odkud, int kam)
        {
            provedTah(kam, odkud);
        }

        /// <summary>
        /// The win and depth tests run before odkud→kam is applied, so depth 0 scores the board
        /// before that move. At depth 1, for example, the move is applied and each reply scores the
        /// board after the root move, before the reply is made.
        /// </summary>
        private int alfaBeta(string hrac, int hloubka, int odkud, int kam, int alfa, int beta)
        {
            string dalsiHrac = "";
            if (hrac == "M")
            {
                dalsiHrac = "P";
            }
            else
            {
                dalsiHrac = "M";
            }
            
            if (hloubka == 0 || mouchaVyhra() || pavoukVyhra())
            {
                return ohodnoceniDesky(hrac);
            }
            else
            {
                provedTah(odkud, kam);

                List<int[]> seznamTahu = vratTahyHrace(dalsiHrac);
                foreach (int[] tah in seznamTahu)
                {
                    // Negamax form: the child's score is from the next player's side, so it is
                    // negated and the window is swapped and negated; depth 0 returns the static
                    // score of the player passed in. The opponent picks the reply worst for the
                    // mover, so the move is worth the least negated reply; with no reply it keeps
                    // beta, the best score.
                    beta = Math.Min(beta, -alfaBeta(dalsiHrac, hloubka - 1, tah[0], tah[1], -beta, -alfa));
                    if (!(beta > alfa))
                    {
                        break;
                    }
                }
                vratTah(odkud, kam);

                return beta;
            }            
        }

        /// <summary>
        /// pozice is a 1-based square holding a piece. Only empty neighbours are targets, and the
        /// fly may never move onto square 28 while spiders may; an empty source square gives no
        /// moves.
        /// </summary>
        private List<int> vratTahyZPozice(int pozice)
        {
            List<int> seznamTahu = new List<int>();
            Policko figure = (Policko)listProAlfaBeta[pozice - 1];
            foreach (int poloha in figure.Neighbors)
            {
                Policko sousedni = (Policko)listProAlfaBeta[poloha - 1];
                if (sousedni.Figure == null)
                {
                    if (figure.Figure == "M" && sousedni.Position != 28)
                        seznamTahu.Add(poloha);
                    else if (figure.Figure == "P")
                        seznamTahu.Add(poloha);
                }
            }
            return seznamTahu;
        }

        /// <summary>
        /// Builds every {from, to} pair for the given player's pieces, scanning the squares in
        /// board order.
        /// </summary>
        private List<int[]> vratTahyHrace(string hrac)
        {
            List<int[]> matice = new List<int[]>();
            foreach (Policko policko in listProAlfaBeta)
            {
                if (policko.Figure == hrac)
                {
                    foreach (int p in vratTahyZPozice(policko.Position))
                    {
                        matice.Add(new int[2] { policko.Position, p });
                    }
                }
            }
            return matice;
        }

        /// <summary>
        /// A win or loss scores ±1000; otherwise the two sides' scores are exact negatives, as
        /// negamax needs. Example: spider distances summing to 12 and a fly 2 steps from a free
        /// edge square give the fly 12 − 40 = −28 and the spiders 28.
        /// </summary>
        private int ohodnoceniDesky(string hrac)
        {
            int hodnota = 0;
            int vzdalenostMouchyKrajniPozice = vzdalenostMouchyOdKrajnichPolicek(volnaKrajniPole());
            int vzdalenostPavouku = vzdalenostPavoukuOdMouchy();

            
            if (hrac == "M")
            {
                if (mouchaVyhra()) hodnota = 1000;
                else if (pavoukVyhra()) hodnota = -1000;
                else hodnota = (vzdalenostPavouku - 20 * vzdalenostMouchyKrajniPozice);
            }
            else 
            {
                if (mouchaVyhra()) hodnota = -1000;
                else if (pavoukVyhra()) hodnota = 1000;
                else hodnota = (20 * vzdalenostMouchyKrajniPozice - vzdalenostPavouku);
            }
            
            return hodnota;
        }

        /// <summary>
        /// Collects the empty squares among the first six list entries. With Position equal to
        /// index plus one these are squares 1–6, the squares mouchaVyhra counts as the fly's win.
        /// </summary>
        private List<int> volnaKrajniPole()
        {
            List<int> krajniPozice = new List<int>();
            for (int i = 0; i < 6; i++)
            {
                Policko p = (Policko)listProAlfaBeta[i];
                if (p.Figure == null)
                {
                    krajniPozice.Add(p.Position);
                }
            }
            return krajniPozice;
        }

        /// <summary>
        /// Breadth-first search from the fly over empty squares other than 28, with -1 marking the
        /// end of each layer and pocetHran counting the layers passed. Example: a free edge square
        /// next to the fly is dequeued just after the first marker, giving 1. With no reachable
        /// target the marker keeps cycling until pocetHran passes 10, so the result is at most 11.
        /// </summary>
        private int vzdalenostMouchyOdKrajnichPolicek(List<int> policka)
        {
            Queue<int> fronta = new Queue<int>();
            List<int> navstivene = new List<int>();
            int pocetHran = 0;
            bool neNaKonci = false;
            int polozka = poziceMouchy + 1;

            fronta.Enqueue(polozka);
            fronta.Enqueue(-1);

            do
            {
                polozka = fronta.Dequeue();
                if (polozka != -1)
                {
                    navstivene.Add(polozka);
                    Policko aktualni = (Policko)listProAlfaBeta[polozka - 1];
                    foreach (int n in aktualni.Neighbors)
                    {
                        Policko neighbor = (Policko)listProAlfaBeta[n - 1];
                        if (neighbor.Figure == null && neighbor.Position != 28 && !navstivene.Contains(n))
                            fronta.Enqueue(n);
                    }
                }
                else
                {
                    fronta.Enqueue(-1);
                    pocetHran++;
                }
                neNaKonci = !policka.Contains(polozka) && !(pocetHran > 10);
            } while (neNaKonci);

            return pocetHran;
        }

        /// <summary>
        /// The same layered search, started from a spider, goes through any empty square including
        /// 28. It stops when the square just dequeued has the fly as a neighbour, so a spider
        /// already next to the fly scores 0 and an unreachable fly gives 11.
        /// </summary>
        private int vzdalenostPavoukaOdMouchy(Policko pavouk)
        {
            Queue<int> fronta = new Queue<int>();
            List<int> navstivene = new List<int>();
            int pocetHran = 0;
            bool neNaKonci = false;
            int polozka = pavouk.Position;

            fronta.Enqueue(polozka);
            fronta.Enqueue(-1);

            do
            {
                polozka = fronta.Dequeue();
                if (polozka != -1)
                {
                    navstivene.Add(polozka);
                    Policko aktualni = (Policko)listProAlfaBeta[polozka - 1];
                    foreach (int n in aktualni.Neighbors)
                    {
                        Policko neighbor = (Policko)listProAlfaBeta[n - 1];
                        if (neighbor.Figure == null && !navstivene.Contains(n))
                            fronta.Enqueue(n);
                    }
                    // pavouk is reused to hold the last dequeued square so that the stop test
                    // checks the search frontier; after a -1 marker it still holds the previous
                    // square.
                    pavouk = aktualni;
                }
                else
                {
                    fronta.Enqueue(-1);
                    pocetHran++;
                }
                neNaKonci = !pavouk.Neighbors.Contains(poziceMouchy + 1) && !(pocetHran > 10);
            } while (neNaKonci);

            return pocetHran;
        }

        /// <summary>
        /// Adds one distance for each entry of pozicePavouci, so with five spiders the total ranges
        /// from 0 to 55.
        /// </summary>
        private int vzdalenostPavoukuOdMouchy()
        {
            List<int> pocetHran = new List<int>();

            foreach (int pozice in pozicePavouci)
            {
                Policko pavouk = (Policko)listProAlfaBeta[pozice - 1];
                pocetHran.Add(vzdalenostPavoukaOdMouchy(pavouk));
            }

            return pocetHran.Sum();
        }

        /// <summary>
        /// The fly's square is indexed by poziceMouchy directly because that field is zero-based; a
        /// fly on any square numbered below 7 has won.
        /// </summary>
        private bool mouchaVyhra()
        {
            Policko moucha = (Policko)listProAlfaBeta[poziceMouchy];
            if(moucha.Position < 7)  return true;
            return false;
        }

        /// <summary>
        /// The fly is trapped when no neighbour is empty apart from square 28. This matches the
        /// fly's move rule in vratTahyZPozice, so a spider win here means the fly has no move.
        /// </summary>
        private bool pavoukVyhra()
        {
            Policko moucha = (Policko)listProAlfaBeta[poziceMouchy];
            foreach (int neighbor in moucha.Neighbors)
            {
                Policko sousedni = (Policko)listProAlfaBeta[neighbor - 1];
                if (sousedni.Figure == null && sousedni.Position != 28) return false;
            }
            return true;
        }
    }
}
