/*
 * Covers the menu items and the export button: XML export of both files, a text listing of the
 * grids, import of appSettings, the help item and exit. File dialogs are answered by Choose, which
 * fills the file-name box and presses the open or save button of the dialog component read from
 * the form, ignoring the form the timer passes. The help test puts a script named xdg-open first
 * on PATH so the address handed on is written to a file.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static ObviVo.Tests.Editor;
using static ObviVo.Tests.SqlServerTests;

namespace ObviVo.Tests
{
    public class MenuTests
    {
        /// <summary>
        /// Types the file name into Mono's file dialog and presses its Save or Open button.
        /// </summary>
        private static Action<Form> Choose(FileDialog dialog, string fileName)
        {
            return form =>
            {
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).Text = fileName;
                ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).PerformClick();
            };
        }

        [Fact]
        public void FileExportWritesTheXmlOfBothConfigs()
        {
            using (var editor = new Editor(Config(CompactString, Compact, "Debug=0"), Config(CompactString, Compact, "DirectoryJS=js/")))
            {
                var export = Path.Combine(editor.Folder, "export.xml");
                editor.Press("tsmiExport", Choose(editor.Get<SaveFileDialog>("sfdExport"), export));

                var text = File.ReadAllText(export);
                // Splitting on "<configuration>" gives one more piece than there are occurrences,
                // so subtracting one counts them; two means both files' XML were written.
                Assert.Equal(2, text.Split(new[] { "<configuration>" }, StringSplitOptions.None).Length - 1);
                Assert.Contains("<add key=\"Debug\" value=\"0\" />", text);
                Assert.Contains("<add key=\"DirectoryJS\" value=\"js/\" />", text);
            }
        }

        [Fact]
        public void ExportButtonWritesTheGridsWithoutThePassword()
        {
            // Both configs use SqlString, whose Password must not appear in the listing.
            using (var editor = new Editor(Config(SqlString, SqlClient, "Debug=0"), Config(SqlString, SqlClient, "DirectoryJS=js/")))
            {
                var export = Path.Combine(editor.Folder, "export-grids.xml");
                editor.Press("btnExport", Choose(editor.Get<SaveFileDialog>("sfdExport"), export));

                var text = File.ReadAllText(export);
                // The listing indents three spaces per level with "key: value" lines, service
                // first, then a blank line and the website section.
                Assert.StartsWith("Service:\n   ConnectionStringSettings:\n      Data Source: localhost\n      Initial Catalog: ralvorixdb\n", text);
                Assert.Contains("      User ID: ralvorix\n   AppSettings:\n      Debug: 0\n\nWebsite:\n", text);
                Assert.Contains("      DirectoryJS: js/\n", text);
                Assert.DoesNotContain("Password", text);
            }
        }

        [Fact]
        public void ImportReplacesTheAppSettingsOfTheFirstTab()
        {
            using (var editor = new Editor(Config(CompactString, Compact, "Debug=0", "PollInterval=30"), null))
            {
                var import = Path.Combine(editor.Folder, "DebugOptions.xml");
                // Root exportDebug holds appSetting elements with key and value children; they
                // replace the existing rows, so PollInterval is gone afterwards.
                File.WriteAllText(import, "<exportDebug><appSetting><key>Debug</key><value>1</value></appSetting><appSetting><key>Trace</key><value>on</value></appSetting></exportDebug>");

                editor.Press("tsmiImportAppSettings", Choose(editor.Get<OpenFileDialog>("ofdImportAppSettings"), import));

                Assert.Equal(new[] { "Debug=1", "Trace=on" }, editor.Rows("dgvAppSettingsService"));
                Assert.Contains("<appSettings><add key=\"Debug\" value=\"1\" /><add key=\"Trace\" value=\"on\" /></appSettings>", editor.Get<string>("_config"));
            }
        }

        [Fact]
        public void AFileWithoutExportDebugIsReportedAndNothingImported()
        {
            using (var editor = new Editor(Config(CompactString, Compact, "Debug=0"), null))
            {
                var import = Path.Combine(editor.Folder, "Other.xml");
                // Same appSetting layout under another root; boxes[0] is the open dialog and
                // boxes[1] the error box answered with OK.
                File.WriteAllText(import, "<settings><appSetting><key>Trace</key><value>on</value></appSetting></settings>");

                var boxes = editor.Press("tsmiImportAppSettings", Choose(editor.Get<OpenFileDialog>("ofdImportAppSettings"), import), Reply(DialogResult.OK));

                Assert.StartsWith("Error: Could not read file from disk. Original error: ", boxes[1]);
                Assert.DoesNotContain("Trace=on", editor.Rows("dgvAppSettingsService"));
            }
        }

        [Fact]
        public void HelpHandsTheAddressToTheBrowser()
        {
            using (var editor = new Editor(Config(CompactString, Compact, "Debug=0"), null))
            {
                var opened = Path.Combine(editor.Folder, "opened");
                // The script writes its arguments to the opened file, and echo's trailing newline
                // is part of the expected text.
                File.WriteAllText(Path.Combine(editor.Folder, "xdg-open"), "#!/bin/sh\necho \"$@\" > " + opened + "\n");
                // WaitForExit makes sure the script is executable before the press.
                System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(editor.Folder, "xdg-open")).WaitForExit();
                var path = Environment.GetEnvironmentVariable("PATH");
                var browser = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/browser"));
                // The temp folder comes first on PATH so its xdg-open is found before anything in
                // stubs/browser or the original PATH.
                Environment.SetEnvironmentVariable("PATH", editor.Folder + ":" + browser + ":" + path);

                try
                {
                    editor.Press("tsmiHowToUseThisTool");
                    // The launch may finish after the press returns, so the file is polled every
                    // 100 ms for up to 50 tries, about five seconds.
                    for (var i = 0; i < 50 && !File.Exists(opened); i++)
                    {
                        System.Threading.Thread.Sleep(100);
                    }
                }
                finally
                {
                    // PATH is restored in finally so later tests see the original value even if
                    // the press throws.
                    Environment.SetEnvironmentVariable("PATH", path);
                }

                Assert.Equal("https://help.example/kb/211/how-to-use-the-configeditor-tool.html\n", File.ReadAllText(opened));
            }
        }

        [Fact]
        public void FileExitClosesTheEditor()
        {
            using (var editor = new Editor(Config(CompactString, Compact, "Debug=0"), null))
            {
                // No answers are given, so any box on exit would be recorded as unanswered;
                // DoEvents lets the close complete before Visible is read.
                editor.Press("exitToolStripMenuItem");
                Application.DoEvents();

                Assert.False(editor.Form.Visible);
            }
        }
    }
}
