namespace pavucina
{
    /// <summary>
    /// jeden zaznam v seznamu tahu hry
    /// </summary>
    class Tah
    {
        /// <summary>
        /// policko, ktere moucha opustila, jako index od nuly (stejne jako poziceMouchy)
        /// </summary>
        public int Poz_moucha { get; set; }
    }
}
