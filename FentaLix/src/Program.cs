using System;
using System.Windows.Forms;
using Torvador.Core.Localization;

namespace FentaLix
{
    static class Program
    {
        /// <summary>
        /// The UI culture is set to the default served language before the form reads its texts.
        /// </summary>
        [STAThread]
        static void Main()
        {
            LanguageSwitcher.SetDefault();
            Application.EnableVisualStyles();
            Application.Run(new MainForm());
        }
    }
}
