/*
 * Writes service and website config files to a fresh temp folder, opens the form through
 * Program.Open and drives it by reflection on private fields named after its controls. Every
 * action that might show a modal box runs through Answer, which starts a WinForms timer first;
 * while the action is blocked in a modal loop, Tick still fires there and answers the topmost
 * unanswered modal form. Config builds the XML the tests feed in, and Fill and Reply build the
 * answer actions. Dispose detaches the form's closing handler, disposes the form and deletes the
 * folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ObviVo.Tests
{
    /// <summary>
    /// Opens the real ConfigEditor on config files written to a temporary folder, as Program does, and
    /// presses its controls. Modal boxes that a press opens are answered in order from a timer.
    /// </summary>
    public sealed class Editor : IDisposable
    {
        /// <summary>
        /// A GUID in the folder name keeps each Editor's files apart within the shared temp path.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "configeditor-" + Guid.NewGuid().ToString("N"));
        public readonly string ServicePath;
        public readonly string WebsitePath;
        public ConfigEditor Form;
        /// <summary>
        /// The texts of the boxes answered during the last Press or Open.
        /// </summary>
        public List<string> Boxes = new List<string>();

        /// <summary>
        /// A null config leaves that file unwritten, so the form opens with only one of the two
        /// files present.
        /// </summary>
        public Editor(string serviceConfig, string websiteConfig, params Action<Form>[] answers)
        {
            Directory.CreateDirectory(Folder);
            ServicePath = Path.Combine(Folder, "ralvorixservice.exe.config");
            WebsitePath = Path.Combine(Folder, "Web.config");

            if (serviceConfig != null)
            {
                File.WriteAllText(ServicePath, serviceConfig);
            }

            if (websiteConfig != null)
            {
                File.WriteAllText(WebsitePath, websiteConfig);
            }

            // Opening runs inside Answer so boxes shown while the form is built get the
            // constructor's answers.
            Answer(() => Form = Program.Open(ServicePath, WebsitePath), answers);
            Form.Show();
            // Pumps pending messages so the shown form finishes loading before a test reads its
            // fields.
            Application.DoEvents();
        }

        /// <summary>
        /// Each "k=v" entry is split at the first '=': Split('=')[0] is the key and the text after
        /// IndexOf('=') the value, so "a=b=c" gives key a and value "b=c". Values are concatenated
        /// into the XML as given.
        /// </summary>
        public static string Config(string connectionString, string provider, params string[] appSettings)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<configuration>\n  <connectionStrings>\n    <add name=\"ralvorix\" connectionString=\"" + connectionString +
                   "\" providerName=\"" + provider + "\" />\n  </connectionStrings>\n  <appSettings>\n" +
                   string.Concat(appSettings.Select(s => "    <add key=\"" + s.Split('=')[0] + "\" value=\"" + s.Substring(s.IndexOf('=') + 1) + "\" />\n")) +
                   "  </appSettings>\n</configuration>\n";
        }

        public const string Compact = "System.Data.SqlServerCe.4.0";
        public const string CompactString = "Data Source=/var/lib/ralvorix/ralvorixdb.sdf;Max Database Size=4090;Temp File Max Size=4090;Default Lock Timeout=10000";

        public T Get<T>(string name)
        {
            // GetField returns null for a name that isn't a private instance field of
            // ConfigEditor, so a misspelled name ends in a NullReferenceException.
            return (T)typeof(ConfigEditor).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);
        }

        public static T Get<T>(object owner, string name)
        {
            // Uses the runtime type of owner, so it works on any dialog whose controls are private
            // instance fields.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>
        /// Clicks the named button or menu item of the editor.
        /// </summary>
        public List<string> Press(string name, params Action<Form>[] answers)
        {
            // A Button is clicked through Button.PerformClick and anything else is cast to
            // ToolStripItem, so any other control type throws InvalidCastException inside the
            // action.
            var control = typeof(ConfigEditor).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);
            return Answer(() =>
            {
                if (control is Button)
                {
                    ((Button)control).PerformClick();
                }
                else
                {
                    ((ToolStripItem)control).PerformClick();
                }
            }, answers);
        }

        /// <summary>
        /// Key and value of each row of the named grid.
        /// </summary>
        public List<string> Rows(string grid)
        {
            // Cells 0 and 1 are key and value; a null value concatenates as empty, which gives
            // rows like "User ID=".
            return Get<DataGridView>(grid).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + "=" + r.Cells[1].Value).ToList();
        }

        public void Select(string grid, string key)
        {
            var dgv = Get<DataGridView>(grid);
            // First throws when no row's first cell equals the key; the comparison is exact and
            // case-sensitive.
            var row = dgv.Rows.Cast<DataGridViewRow>().First(r => r.Cells[0].Value.ToString() == key);
            // Setting CurrentCell moves the current row, and Selected marks it as well, so
            // handlers reading either see the chosen row.
            dgv.CurrentCell = row.Cells[0];
            row.Selected = true;
        }

        public void SelectTab(int index)
        {
            Get<TabControl>("tbConfig").SelectedIndex = index;
            Application.DoEvents();
        }

        /// <summary>
        /// Runs the action while a timer answers each modal box it opens with the next answer. A box
        /// beyond the answers is closed and its text kept with a mark.
        /// </summary>
        public List<string> Answer(Action action, params Action<Form>[] answers)
        {
            // Answers are used in order; Boxes is replaced rather than cleared, so a list returned
            // by an earlier call keeps its texts.
            var pending = new Queue<Action<Form>>(answers);
            Boxes = new List<string>();
            // This is the System.Windows.Forms timer, whose Tick runs on the UI thread, including
            // inside the message loop of a modal dialog the action opens.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The last open form that is modal, visible and still without a DialogResult is
                // taken as the box to answer; forms already answered are skipped so a closing box
                // isn't answered twice.
                var box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && f.DialogResult == DialogResult.None);
                if (box == null)
                {
                    return;
                }

                // When the box has a private msgbox_text field its text is recorded; other forms
                // are recorded by their title, which is why add dialogs appear as "Add
                // appSetting".
                var field = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                var text = field != null ? (string)field.GetValue(box) : box.Text;

                if (pending.Count == 0)
                {
                    Boxes.Add("unanswered: " + text);
                    // Cancel closes a surplus box so the action can return and the test fails on
                    // the "unanswered: " entry instead of hanging.
                    box.DialogResult = DialogResult.Cancel;
                    return;
                }

                Boxes.Add(text);
                pending.Dequeue()(box);
            };
            timer.Start();

            try
            {
                action();
            }
            finally
            {
                // Disposing in finally stops further ticks even when the action throws.
                timer.Dispose();
            }

            return Boxes;
        }

        public static Action<Form> Reply(DialogResult result)
        {
            return box => box.DialogResult = result;
        }

        /// <summary>
        /// Sets the named controls of a dialog (text, or the item of a list), then presses its OK button.
        /// </summary>
        public static Action<Form> Fill(params string[] controlValues)
        {
            return dialog =>
            {
                foreach (var controlValue in controlValues)
                {
                    var name = controlValue.Split('=')[0];
                    // The value is all text after the first '=', so "tbKey=" sets an empty key and
                    // "cbKey=Connect Timeout" keeps its space.
                    var value = controlValue.Substring(name.Length + 1);
                    var control = Get<Control>(dialog, name);

                    // A DropDownList combo takes its value from its items, so it is set through
                    // SelectedItem; other controls get the text directly.
                    if (control is ComboBox && ((ComboBox)control).DropDownStyle == ComboBoxStyle.DropDownList)
                    {
                        ((ComboBox)control).SelectedItem = value;
                    }
                    else
                    {
                        control.Text = value;
                    }
                }

                // Every dialog filled this way must have a private btnOK field, pressed after all
                // named controls are set.
                Get<Button>(dialog, "btnOK").PerformClick();
            };
        }

        public void Dispose()
        {
            // Removes the ConfigEditor_FormClosing handler, which the close tests show can open
            // boxes, before the form is disposed outside any Answer call.
            Form.FormClosing -= (FormClosingEventHandler)Delegate.CreateDelegate(typeof(FormClosingEventHandler), Form, "ConfigEditor_FormClosing");
            Form.Dispose();
            // Deletes the folder with everything written in it, including exports and saved
            // configs.
            Directory.Delete(Folder, true);
        }
    }
}
