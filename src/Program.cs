using System;
using System.IO;
using System.Windows.Forms;

namespace ObviVo
{
    static class Program
    {
        /// <summary>
        /// Usage: ConfigEditor.exe &lt;service config path&gt; &lt;website config path&gt;. A path whose file
        /// does not exist hands null text, which hides its tab.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new ConfigEditor(args[0], args[1], File.Exists(args[0]) ? File.ReadAllText(args[0]) : null, File.Exists(args[1]) ? File.ReadAllText(args[1]) : null));
        }
    }
}
