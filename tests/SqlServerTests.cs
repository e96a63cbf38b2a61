/*
 * Opens the editor on service configs built from a SqlClient connection string and checks the
 * message boxes it raises and the grid rows it shows. One test uses a string that connects. Two
 * derive failing strings from it, one with an unknown database and one with a wrong password, and
 * assert the reported errors.
 */
using System.IO;
using Xunit;
using static ObviVo.Tests.Editor;

namespace ObviVo.Tests
{
    /// <summary>
    /// SqlClient configs, tested against the SQL Server stand-in (stubs/SqlServerStandIn) and the PostgreSQL
    /// role and database that .ci/run creates.
    /// </summary>
    public class SqlServerTests
    {
        public const string SqlClient = "System.Data.SqlClient";
        /// <summary>
        /// The other tests derive failing variants from this string with Replace, so only the
        /// catalog or the password differs.
        /// </summary>
        public const string SqlString = "Data Source=localhost;Initial Catalog=ralvorixdb;Persist Security Info=False;User ID=ralvorix;Password=Secret1";

        [Fact]
        public void OpenASqlClientConfigTestsItAndHidesThePassword()
        {
            using (var editor = new Editor(Config(SqlString, SqlClient, "Debug=0"), null))
            {
                // A string that connects raises no boxes, and the grid lists each part of the
                // string as its own row with the password masked.
                Assert.Empty(editor.Boxes);
                Assert.Equal(new[] { "Data Source=localhost", "Initial Catalog=ralvorixdb", "Persist Security Info=False", "User ID=ralvorix", "Password=***" },
                             editor.Rows("dgvConnectionstringService"));
            }
        }

        [Fact]
        public void AnUnknownDatabaseIsReportedAndStopsTheSave()
        {
            using (var editor = new Editor(Config(SqlString.Replace("ralvorixdb", "nodb"), SqlClient, "Debug=0"), null, Reply(System.Windows.Forms.DialogResult.OK)))
            {
                Assert.StartsWith("The connectionstring is invalid. \n\n Verify if the database (nodb) is valid and exists in SQL Server.", Assert.Single(editor.Boxes));
                // This snapshot lets the final assertion prove that the refused save left the file
                // unchanged.
                var onDisk = File.ReadAllText(editor.ServicePath);

                // Press returns the boxes raised during the save in order: the connection error
                // first, then the save failure.
                var boxes = editor.Press("btnSave", Reply(System.Windows.Forms.DialogResult.OK), Reply(System.Windows.Forms.DialogResult.OK));

                Assert.Contains("Cannot open database \"nodb\" requested by the login. The login failed. (4060)", boxes[0]);
                Assert.Equal("Failed to save the new configuration file of the service.", boxes[1]);
                Assert.Equal(onDisk, File.ReadAllText(editor.ServicePath));
            }
        }

        [Fact]
        public void ARefusedLoginIsReported()
        {
            using (var editor = new Editor(Config(SqlString.Replace("Secret1", "Wrong"), SqlClient, "Debug=0"), null, Reply(System.Windows.Forms.DialogResult.OK)))
            {
                Assert.StartsWith("Cannot connect to database with the user ralvorix. \n\nVerify that ralvorix exists in SQL Server", Assert.Single(editor.Boxes));
                Assert.Contains("Login failed for user 'ralvorix'. (18456)", editor.Boxes[0]);
            }
        }
    }
}
