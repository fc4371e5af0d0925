using System;
using System.Windows.Forms;

namespace NMS_PCBANKS_Explorer
{
    /// <summary>
    /// The program's start: the main window is the whole program.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.Run(new FormNMSPakExplorer());
        }
    }
}
