/*
 * Exercises the service tab's connection-string grid, adding, editing and deleting keywords
 * through the editor's dialogs and, in two tests, saving and reading the written file back.
 * SavedConnectionString reopens the service file with ConfigEditor.Init and returns the named
 * connection string, so it sees only what a save wrote to disk, not the form's in-memory rows.
 * SqlString and SqlClient come from SqlServerTests through a static import.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static ObviVo.Tests.Editor;
using static ObviVo.Tests.SqlServerTests;

namespace ObviVo.Tests
{
    public class ConnectionStringTests
    {
        /// <summary>
        /// Reads the file at ServicePath afresh, so it reflects grid edits only after btnSave has
        /// been pressed and answered.
        /// </summary>
        private static string SavedConnectionString(Editor editor)
        {
            return ConfigEditor.Init(editor.ServicePath).ConnectionStrings.ConnectionStrings["ralvorix"].ConnectionString;
        }

        [Fact]
        public void AddAKeywordFromTheUnusedOnesAndSaveIt()
        {
            using (var editor = new Editor(Config(SqlString, SqlClient, "Debug=0"), null))
            {
                object[] offered = null;
                editor.Press("btnConnectionStringServiceAdd", dialog =>
                {
                    // Captures the combo box items while the dialog is open, before Fill presses
                    // OK and closes it.
                    offered = Get<ComboBox>(dialog, "cbKey").Items.Cast<object>().ToArray();
                    Fill("cbKey=Connect Timeout", "nudValue=30")(dialog);
                });

                // The offered keys should include an unused keyword and leave out keywords already
                // present in SqlString, such as Data Source and User ID.
                Assert.Contains("Connect Timeout", offered);
                Assert.DoesNotContain("Data Source", offered);
                Assert.DoesNotContain("User ID", offered);
                Assert.Equal("Connect Timeout=30", editor.Rows("dgvConnectionstringService").Last());

                // Only the service config was written, so the save reports the service file alone
                // and exactly one box is expected.
                editor.Press("btnSave", Reply(DialogResult.OK));
                Assert.Equal("The new configuration file of the service is saved.\n\nThe service should be restarted manually.", Assert.Single(editor.Boxes));
                Assert.Contains("Connect Timeout=30", SavedConnectionString(editor));
            }
        }

        [Fact]
        public void IntegratedSecurityTrueRemovesUserIDAndPasswordAndFalseAddsThemBack()
        {
            using (var editor = new Editor(Config(SqlString, SqlClient, "Debug=0"), null))
            {
                // Adding Integrated Security=True is expected to drop the User ID and Password
                // rows, leaving four rows with the new one last.
                editor.Press("btnConnectionStringServiceAdd", Fill("cbKey=Integrated Security", "cbValue=True"));
                Assert.Equal(new[] { "Data Source=localhost", "Initial Catalog=ralvorixdb", "Persist Security Info=False", "Integrated Security=True" },
                             editor.Rows("dgvConnectionstringService"));

                editor.Select("dgvConnectionstringService", "Integrated Security");
                editor.Press("btnConnectionStringServiceEdit", Fill("cbValue=False"));
                // Switching to False appends User ID with an empty value and a masked Password
                // after the edited row.
                Assert.Equal(new[] { "Data Source=localhost", "Initial Catalog=ralvorixdb", "Persist Security Info=False", "Integrated Security=False", "User ID=", "Password=***" },
                             editor.Rows("dgvConnectionstringService"));
            }
        }

        [Fact]
        public void EditAKeywordAndSaveIt()
        {
            using (var editor = new Editor(Config(CompactString, Compact, "Debug=0"), null))
            {
                editor.Select("dgvConnectionstringService", "Max Database Size");
                var keyFixed = false;
                editor.Press("btnConnectionStringServiceEdit", dialog =>
                {
                    // A disabled key combo means the keyword of an existing row can't be changed
                    // during an edit.
                    keyFixed = !Get<ComboBox>(dialog, "cbKey").Enabled;
                    Fill("nudValue=2000")(dialog);
                });

                Assert.True(keyFixed);
                Assert.Contains("Max Database Size=2000", editor.Rows("dgvConnectionstringService"));

                editor.Press("btnSave", Reply(DialogResult.OK));
                Assert.Contains("Max Database Size=2000", SavedConnectionString(editor));
            }
        }

        [Fact]
        public void DeleteAKeywordAfterYesButNotARequiredOne()
        {
            // Connect Timeout is appended to SqlString so there is a row that may be deleted.
            using (var editor = new Editor(Config(SqlString + ";Connect Timeout=30", SqlClient, "Debug=0"), null))
            {
                editor.Select("dgvConnectionstringService", "Data Source");
                // Data Source is required; the refusal is the only box, answered with OK.
                Assert.Equal(new[] { "You are not able to delete a required part of the connectionstring." }, editor.Press("btnConnectionStringServiceDelete", Reply(DialogResult.OK)));

                editor.Select("dgvConnectionstringService", "Connect Timeout");
                editor.Press("btnConnectionStringServiceDelete", Reply(DialogResult.No));
                Assert.Contains("Connect Timeout=30", editor.Rows("dgvConnectionstringService"));

                editor.Press("btnConnectionStringServiceDelete", Reply(DialogResult.Yes));
                Assert.DoesNotContain("Connect Timeout=30", editor.Rows("dgvConnectionstringService"));
                Assert.Contains("Data Source=localhost", editor.Rows("dgvConnectionstringService"));
            }
        }
    }
}
