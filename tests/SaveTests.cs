/*
 * Checks saving of both config files through the buttons and the File menu, with and without a
 * service restart, and the boxes shown when the form closes. AssertSaved reads a written file,
 * requires a configProtectionProvider attribute naming DataProtectionConfigurationProvider, then
 * reopens it with ConfigEditor.Init to compare the connection string it reads back. WithService
 * points RALVORIX_SERVICES_DIR at stubs/services, starts the service found there and stops it
 * afterwards; restart tests compare the pid file before and after. Answers are queued in the order
 * the warning, confirmation and result boxes are expected.
 */
using System;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Windows.Forms;
using Xunit;
using static ObviVo.Tests.Editor;
using static ObviVo.Tests.SqlServerTests;

namespace ObviVo.Tests
{
    public class SaveTests
    {
        /// <summary>
        /// Its Data Source differs from CompactString, which makes save show the
        /// different-datasource warning first.
        /// </summary>
        private const string OtherCompactString = "Data Source=/srv/other.sdf;Max Database Size=4090;Temp File Max Size=4090;Default Lock Timeout=10000";

        /// <summary>
        /// Runs the test with the service-manager stand-in pointed at stubs/services, and the ralvorixservice
        /// stand-in running; stops it afterwards.
        /// </summary>
        private static void WithService(Action<ServiceController> test)
        {
            // The variable is set before GetServices so the lookup uses the stubs directory;
            // Single throws unless exactly one service has that name.
            Environment.SetEnvironmentVariable("RALVORIX_SERVICES_DIR", Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/services")));
            var service = ServiceController.GetServices().Single(s => s.ServiceName == "ralvorixservice");
            service.Start();
            // Waits up to ten seconds for Running before the test body runs.
            service.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(10));

            try
            {
                test(service);
            }
            finally
            {
                // The variable is cleared only after Stop, so the stop uses the same services
                // directory.
                service.Stop();
                Environment.SetEnvironmentVariable("RALVORIX_SERVICES_DIR", null);
            }
        }

        private static string ProcessId()
        {
            // The pid file is read as raw text; tests only compare two readings for inequality.
            return File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/services/ralvorixservice.pid"));
        }

        private static void AssertSaved(string path, string connectionString, string appSetting)
        {
            var file = File.ReadAllText(path);
            Assert.Contains("configProtectionProvider=\"DataProtectionConfigurationProvider\"", file);
            Assert.Contains(appSetting, file);
            // Reading the connection string back through Init shows the protected file still
            // yields the original value.
            Assert.Equal(connectionString, ConfigEditor.Init(path).ConnectionStrings.ConnectionStrings["ralvorix"].ConnectionString);
        }

        [Fact]
        public void SaveWarnsOfADifferentDataSourceAndWritesBothFiles()
        {
            using (var editor = new Editor(Config(CompactString, Compact, "Debug=0"), Config(OtherCompactString, Compact, "DirectoryJS=js/")))
            {
                editor.Press("btnAppSettingsServiceAdd", Fill("tbKey=Timeout", "tbValue=5"));

                // Yes answers the datasource warning and OK the saved message.
                var boxes = editor.Press("btnSave", Reply(DialogResult.Yes), Reply(DialogResult.OK));

                Assert.StartsWith("We noticed you're using a different datasource for service and website.", boxes[0]);
                Assert.Equal("The new configuration files are saved.\n\nThe service should be restarted manually.", boxes[1]);
                AssertSaved(editor.ServicePath, CompactString, "<add key=\"Timeout\" value=\"5\" />");
                // HdUpdateThread wasn't in the website config given to the Editor, so finding it
                // shows the save wrote that default.
                AssertSaved(editor.WebsitePath, OtherCompactString, "<add key=\"HdUpdateThread\" value=\"1\" />");
            }
        }

        [Fact]
        public void EachFileIsSavedAndComparedOnCloseWithItsOwnProvider()
        {
            // The two files use different providers, and each must keep its own after the save.
            using (var editor = new Editor(Config(SqlString, SqlClient, "Debug=0"), Config(CompactString, Compact)))
            {
                // The data sources differ here too, so Yes answers the warning before OK answers
                // the saved message.
                editor.Press("btnSave", Reply(DialogResult.Yes), Reply(DialogResult.OK));

                Assert.Equal("The new configuration files are saved.\n\nThe service should be restarted manually.", editor.Boxes[1]);
                Assert.Equal(SqlClient, ConfigEditor.Init(editor.ServicePath).ConnectionStrings.ConnectionStrings["ralvorix"].ProviderName);
                Assert.Equal(Compact, ConfigEditor.Init(editor.WebsitePath).ConnectionStrings.ConnectionStrings["ralvorix"].ProviderName);
                AssertSaved(editor.WebsitePath, CompactString, "<add key=\"HdUpdateThread\" value=\"1\" />");

                // Closing right after the save shows only the restart reminder, so the comparison
                // on close finds neither file changed.
                var boxes = editor.Answer(() => editor.Form.Close(), Reply(DialogResult.OK));
                Assert.Equal("Don't forget to restart your service manually.", Assert.Single(boxes));
            }
        }

        [Fact]
        public void NoToTheWarningSavesNothing()
        {
            using (var editor = new Editor(Config(CompactString, Compact, "Debug=0"), Config(OtherCompactString, Compact, "DirectoryJS=js/")))
            {
                var website = File.ReadAllText(editor.WebsitePath);

                // No to the warning is the only box, and the website file stays exactly as
                // written.
                Assert.Single(editor.Press("btnSave", Reply(DialogResult.No)));
                Assert.Equal(website, File.ReadAllText(editor.WebsitePath));
            }
        }

        [Fact]
        public void SaveAndRestartAsksSavesAndRestartsTheService()
        {
            WithService(service =>
            {
                using (var editor = new Editor(Config(CompactString, Compact, "Debug=0"), Config(CompactString, Compact)))
                {
                    var before = ProcessId();
                    // Both files share one data source, so the first box is the restart
                    // confirmation rather than the warning.
                    var boxes = editor.Press("btnSaveAndReset", Reply(DialogResult.Yes), Reply(DialogResult.OK));

                    Assert.Equal(new[] { "Are you sure you want to restart?", "The new configuration files are saved.\n\nThe service is successfully restarted.\n" }, boxes);
                    Assert.Equal(ServiceControllerStatus.Running, service.Status);
                    // A different pid shows the service process was replaced, not just left
                    // running.
                    Assert.NotEqual(before, ProcessId());
                    // DirectoryCSS is one of the website defaults the save adds.
                    AssertSaved(editor.WebsitePath, CompactString, "<add key=\"DirectoryCSS\" value=\"css/\" />");
                }
            });
        }

        [Fact]
        public void FileSaveWritesBothFilesWithTheEdits()
        {
            using (var editor = new Editor(Config(CompactString, Compact, "Debug=0"), Config(OtherCompactString, Compact)))
            {
                editor.Press("btnAppSettingsServiceAdd", Fill("tbKey=Timeout", "tbValue=5"));

                var boxes = editor.Press("tsmiSave", Reply(DialogResult.OK));

                Assert.Equal("The new configuration files are saved.\n\nThe service should be restarted manually.", Assert.Single(boxes));
                AssertSaved(editor.ServicePath, CompactString, "<add key=\"Timeout\" value=\"5\" />");
                AssertSaved(editor.WebsitePath, OtherCompactString, "<add key=\"HdUpdateThread\" value=\"1\" />");
            }
        }

        [Fact]
        public void FileSaveAndRestartSavesTheServiceAndRestartsIt()
        {
            WithService(service =>
            {
                using (var editor = new Editor(Config(CompactString, Compact, "Debug=0"), Config(CompactString, Compact)))
                {
                    // The tab is switched away and back before the edit, which still lands on the
                    // service grid.
                    editor.SelectTab(1);
                    editor.SelectTab(0);
                    editor.Press("btnAppSettingsServiceAdd", Fill("tbKey=Timeout", "tbValue=5"));
                    var before = ProcessId();

                    // Unlike btnSaveAndReset, this press is expected to show only the
                    // confirmation, with no result box afterwards.
                    Assert.Equal(new[] { "Are you sure you want to restart?" }, editor.Press("tsmiSaveAndRestart", Reply(DialogResult.Yes)));
                    Assert.Equal(ServiceControllerStatus.Running, service.Status);
                    Assert.NotEqual(before, ProcessId());
                    AssertSaved(editor.ServicePath, CompactString, "<add key=\"Timeout\" value=\"5\" />");
                }
            });
        }

        [Fact]
        public void CloseAsksAboutUnsavedChangesAndRemindsToRestartAfterASave()
        {
            using (var editor = new Editor(Config(CompactString, Compact, "Debug=0"), Config(CompactString, Compact)))
            {
                editor.Press("btnAppSettingsServiceAdd", Fill("tbKey=Timeout", "tbValue=5"));

                // Cancel on the unsaved-changes box keeps the form open, as the Visible check
                // confirms.
                var boxes = editor.Answer(() => editor.Form.Close(), Reply(DialogResult.Cancel));
                // This message uses "\r\n" while the saved messages use "\n".
                Assert.Equal("There are unsaved changes in the config files.\r\nDo you want to 'Exit' without saving?", Assert.Single(boxes));
                Assert.True(editor.Form.Visible);

                editor.Press("btnSave", Reply(DialogResult.OK));
                // After the save, closing asks nothing about changes and shows only the reminder;
                // OK lets the form close.
                boxes = editor.Answer(() => editor.Form.Close(), Reply(DialogResult.OK));
                Assert.Equal("Don't forget to restart your service manually.", Assert.Single(boxes));
                Assert.False(editor.Form.Visible);
            }
        }
    }
}
