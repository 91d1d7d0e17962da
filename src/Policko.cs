namespace pavucina
{
    /// <summary>
    /// jedno policko pavuciny: cislo, poloha a velikost na plose, sousedni policka a figura na nem
    /// </summary>
    class Policko
    {
        public Policko(int position, int x, int y, int a, int b, int[] neighbors)
        {
            Position = position;
            X = x;
            Y = y;
            A = a;
            B = b;
            Neighbors = neighbors;
        }

        public int Position { get; }
        public int X { get; }
        public int Y { get; }
        public int A { get; }
        public int B { get; }
        public int[] Neighbors { get; }

        /// <summary>
        /// "M" moucha, "P" pavouk, null prazdne policko
        /// </summary>
        public string Figure { get; set; }
    }
}
