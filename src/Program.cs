using System;
using System.Windows.Forms;

using SyraLix.UI;

namespace SyraLix
{
    static class Program
    {
        /// <summary>
        /// Ponto de entrada principal para o aplicativo.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Visual styles are enabled before any form is created so that controls draw with the
            // system theme.
            Application.EnableVisualStyles();
            // This must run before the first window is created, or Windows Forms throws.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new TelaPrincipal());
        }
    }
}
