using System;
using System.Windows.Forms;

namespace Fireworks
{
    static class Program
    {
        /// <summary>
        /// A program belépési pontja: a főablakot futtatja.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
