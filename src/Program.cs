/*
 * Starts the wizard: enables visual styles and the newer text rendering, then runs MainWindow's
 * message loop until that window closes.
 */
using System;
using System.Windows.Forms;

namespace OLMConverterWizard
{
    static class Program
    {
        /// <summary>
        /// The wizard's entry point.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainWindow());
        }
    }
}
