using System;
using System.IO;
using System.Windows.Forms;

namespace ObviVo
{
    static class Program
    {
        /// <summary>
        /// Usage: ConfigEditor.exe &lt;service config path&gt; &lt;website config path&gt;.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(Open(args[0], args[1]));
        }

        /// <summary>
        /// Hands each file's text with its path to the editor. A path whose file does not exist hands null
        /// text, which hides its tab.
        /// </summary>
        internal static ConfigEditor Open(string configServiceFilePath, string configWebsiteFilePath)
        {
            return new ConfigEditor(configServiceFilePath, configWebsiteFilePath,
                                    File.Exists(configServiceFilePath) ? File.ReadAllText(configServiceFilePath) : null,
                                    File.Exists(configWebsiteFilePath) ? File.ReadAllText(configWebsiteFilePath) : null);
        }
    }
}
