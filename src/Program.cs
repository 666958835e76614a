using System;
using System.IO;
using System.Windows.Forms;

namespace MelmeVo
{
    /// <summary>
    /// The program's start.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Runs the main window on the data file that the first argument names, else on
        /// MelmeVo.xml beside the program.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            string dataFile = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MelmeVo.xml");
            Application.Run(new MainForm(dataFile));
        }
    }
}
