using System;
using System.Windows.Forms;

namespace ObviVo
{
    /// <summary>
    /// Dialog for one app setting: adds a key and value, or edits the selected one.
    /// </summary>
    public partial class AddAndEditKeyValues : Form
    {
        public AddAndEditKeyValues(bool edit)
        {
            InitializeComponent();

            if (edit)
            {
                Text = "Edit appSetting";
            }
        }

        /// <summary>
        /// Fills the fields for an edit. A required key can't be renamed.
        /// </summary>
        public void ShowCurrentValues(string key, string value, bool required)
        {
            tbKey.Text = key;
            tbValue.Text = value;
            tbKey.ReadOnly = required;
        }

        public string GetKey()
        {
            return tbKey.Text;
        }

        public string GetValue()
        {
            return tbValue.Text;
        }

        /// <summary>
        /// An empty key leaves the dialog open with DialogResult.None, so nothing is added.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (tbKey.Text.Trim() == string.Empty)
            {
                return;
            }

            DialogResult = DialogResult.OK;
        }
    }
}
