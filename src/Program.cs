/*
 * Starts the Windows Forms application with visual styles and the game window as its main form.
 */
using System;
using System.Windows.Forms;

namespace pavucina
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new HlavniOkno());
        }
    }
}
