/*
 * Drives the service tab's appSettings grid through its add, edit, delete and reset buttons, each
 * test opening an Editor on a generated config that uses the compact provider. Each test checks up
 * to three things: the box texts answered during a press, the grid rows as key=value strings, and
 * the XML held in the form's private _config field. Answers are queued in the order the modal
 * forms are expected to open, so each Fill or Reply list must match the sequence of boxes a press
 * raises.
 */
using System.Windows.Forms;
using Xunit;
using static ObviVo.Tests.Editor;

namespace ObviVo.Tests
{
    public class AppSettingTests
    {
        [Fact]
        public void AddAnAppSettingAfterAnEmptyKeyIsShownAgain()
        {
            using (var editor = new Editor(Config(CompactString, Compact, "Debug=0"), null))
            {
                // The first Fill submits an empty key and the test expects the add dialog to open
                // a second time, which the second Fill answers with a valid key, so both recorded
                // texts are the dialog title.
                var boxes = editor.Press("btnAppSettingsServiceAdd", Fill("tbKey=", "tbValue=5"), Fill("tbKey=Timeout", "tbValue=5"));

                Assert.Equal(new[] { "Add appSetting", "Add appSetting" }, boxes);
                Assert.Equal(new[] { "Debug=0", "Timeout=5" }, editor.Rows("dgvAppSettingsService"));
                Assert.Contains("<add key=\"Timeout\" value=\"5\" />", editor.Get<string>("_config"));
            }
        }

        [Fact]
        public void AKeyAlreadyInTheListIsRefusedInAnyCase()
        {
            using (var editor = new Editor(Config(CompactString, Compact, "Debug=0"), null))
            {
                // "DEBUG" differs from the stored "Debug" only in case; boxes[0] is the add dialog
                // and boxes[1] the refusal, answered with OK, after which the grid still holds one
                // row.
                var boxes = editor.Press("btnAppSettingsServiceAdd", Fill("tbKey=DEBUG", "tbValue=1"), Reply(DialogResult.OK));

                Assert.Equal("This key is already in the list", boxes[1]);
                Assert.Equal(new[] { "Debug=0" }, editor.Rows("dgvAppSettingsService"));
            }
        }

        [Fact]
        public void EditAnAppSettingButNotTheKeyOfARequiredOne()
        {
            using (var editor = new Editor(Config(CompactString, Compact, "Debug=0", "PollInterval=30"), null))
            {
                // Select sets the current cell and the row selection, so the edit button acts on
                // the Debug row.
                editor.Select("dgvAppSettingsService", "Debug");
                var keyFixed = false;
                editor.Press("btnAppSettingsServiceEdit", dialog =>
                {
                    // Read inside the answer, before Fill presses OK, while the dialog is still
                    // open; a read-only key box is how a required key like Debug shows here.
                    keyFixed = Get<TextBox>(dialog, "tbKey").ReadOnly;
                    Fill("tbValue=1")(dialog);
                });

                Assert.True(keyFixed);
                Assert.Equal(new[] { "Debug=1", "PollInterval=30" }, editor.Rows("dgvAppSettingsService"));
                Assert.Contains("<add key=\"Debug\" value=\"1\" />", editor.Get<string>("_config"));
            }
        }

        [Fact]
        public void APasswordIsQuotedAndKeptOutOfTheGrid()
        {
            using (var editor = new Editor(Config(CompactString, Compact, "Debug=0", "Password=x"), null))
            {
                editor.Select("dgvAppSettingsService", "Password");
                // The value holds a single quote; the private field is expected to wrap it in
                // quotes with the inner quote doubled, while the grid shows only asterisks.
                editor.Press("btnAppSettingsServiceEdit", Fill("tbValue=it's"));

                Assert.Equal(new[] { "Debug=0", "Password=***" }, editor.Rows("dgvAppSettingsService"));
                Assert.Equal("'it''s'", editor.Get<string>("_sqlServerPasswordService"));
            }
        }

        [Fact]
        public void DeleteAnAppSettingAfterYesButNotARequiredOne()
        {
            using (var editor = new Editor(Config(CompactString, Compact, "Debug=0", "PollInterval=30"), null))
            {
                editor.Select("dgvAppSettingsService", "Debug");
                // OK answers the refusal box; no confirmation is expected for the required Debug
                // key, so the press returns exactly that one text.
                Assert.Equal(new[] { "You are not able to delete a required part of the appsettings." }, editor.Press("btnAppSettingsServiceDelete", Reply(DialogResult.OK)));

                editor.Select("dgvAppSettingsService", "PollInterval");
                // No to the confirmation leaves both rows; the same selection is reused for the
                // Yes press below.
                editor.Press("btnAppSettingsServiceDelete", Reply(DialogResult.No));
                Assert.Equal(new[] { "Debug=0", "PollInterval=30" }, editor.Rows("dgvAppSettingsService"));

                editor.Press("btnAppSettingsServiceDelete", Reply(DialogResult.Yes));
                Assert.Equal(new[] { "Debug=0" }, editor.Rows("dgvAppSettingsService"));
                Assert.DoesNotContain("PollInterval", editor.Get<string>("_config"));
            }
        }

        [Fact]
        public void ResetLeavesExactlyTheDefaultsOfEachTab()
        {
            // Both configs are written so the website tab has a grid to reset; its rows before
            // reset differ from the defaults expected after.
            using (var editor = new Editor(Config(CompactString, Compact, "Debug=1", "PollInterval=30"), Config(CompactString, Compact, "DirectoryJS=js/", "Theme=dark")))
            {
                // Reset is pressed with no answers; any box it opened would be closed by the timer
                // and recorded as unanswered.
                editor.Press("btnAppSettingsServiceReset");
                Assert.Equal(new[] { "Debug=0" }, editor.Rows("dgvAppSettingsService"));
                Assert.Contains("<appSettings><add key=\"Debug\" value=\"0\" /></appSettings>", editor.Get<string>("_config"));

                // Index 1 is the website tab; SelectTab pumps messages so the switch is handled
                // before the press.
                editor.SelectTab(1);
                editor.Press("btnAppSettingsWebsiteReset");
                var defaults = new[] { "DirectoryJS=js/release/", "DirectoryCSS=css/", "aspnet:MaxJsonDeserializerMembers=990000", "HdUpdateThread=1" };
                Assert.Equal(defaults, editor.Rows("dgvAppSettingsWebsite"));
                // _config is checked after the website reset and contains the website defaults, so
                // the field follows the config of the selected tab.
                Assert.Contains("<appSettings><add key=\"DirectoryJS\" value=\"js/release/\" /><add key=\"DirectoryCSS\" value=\"css/\" />", editor.Get<string>("_config"));
            }
        }
    }
}
