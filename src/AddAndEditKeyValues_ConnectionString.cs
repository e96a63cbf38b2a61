using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ObviVo
{
    /// <summary>
    /// Dialog for one connection-string keyword: the user picks one of the offered builder properties and
    /// gives a value in an input that fits the property's type.
    /// </summary>
    public partial class AddAndEditKeyValues_ConnectionString : Form
    {
        private readonly Type _builderType;
        /// <summary>
        /// Property name to display name of each offered keyword.
        /// </summary>
        private readonly Dictionary<string, string> _settings;
        private Control _valueInput;

        public AddAndEditKeyValues_ConnectionString(bool isSql, Dictionary<string, string> settings, bool edit)
        {
            InitializeComponent();

            _builderType = isSql ? typeof(SqlConnectionStringBuilder) : typeof(SqlCeConnectionStringBuilder);
            _settings = settings;
            _valueInput = tbValue;

            cbKey.Items.AddRange(settings.Values.ToArray());

            if (edit)
            {
                Text = "Edit connectionstring";
            }
        }

        /// <summary>
        /// The keyword under which the builder stores the property, e.g. User ID for UserID: setting the
        /// property to its own default puts that keyword into the builder's connection string. A property
        /// that the builder does not implement or store (Mono has a few) keeps its name.
        /// </summary>
        public static string GetKeyword(Type builderType, string propertyName)
        {
            var builder = (DbConnectionStringBuilder)Activator.CreateInstance(builderType);
            var property = builderType.GetProperty(propertyName);

            try
            {
                property.SetValue(builder, property.GetValue(builder));
            }
            catch (TargetInvocationException)
            {
                return propertyName;
            }

            return builder.ConnectionString == string.Empty ? propertyName : builder.ConnectionString.Split('=')[0];
        }

        /// <summary>
        /// Preselects the row's keyword and value for an edit. A required keyword stays fixed.
        /// </summary>
        public void ShowCurrentValues(string key, string value, bool required)
        {
            cbKey.SelectedItem = _settings.Values.FirstOrDefault(k => k.Equals(key, StringComparison.OrdinalIgnoreCase));

            if (_valueInput == cbValue)
            {
                cbValue.SelectedItem = cbValue.Items.Cast<string>().FirstOrDefault(i => i.Equals(value, StringComparison.OrdinalIgnoreCase));
            }
            else
            {
                _valueInput.Text = value;
            }

            cbKey.Enabled = !required;
        }

        /// <summary>
        /// The offered names are the builder's keywords: its DisplayName, or on Mono the keyword that
        /// FillConnectionStringProperties takes from GetKeyword.
        /// </summary>
        public string GetKey()
        {
            return (string)cbKey.SelectedItem;
        }

        public string GetValue(string key)
        {
            return _valueInput.Text;
        }

        private string SelectedProperty()
        {
            return _settings.First(s => s.Value == (string)cbKey.SelectedItem).Key;
        }

        /// <summary>
        /// True/False for a Boolean, the names of an enum, a number for an Int32, and text otherwise.
        /// </summary>
        private void cbKey_SelectedIndexChanged(object sender, EventArgs e)
        {
            var type = _builderType.GetProperty(SelectedProperty()).PropertyType;

            _valueInput.Visible = false;

            if (type == typeof(bool) || type.IsEnum)
            {
                cbValue.Items.Clear();
                cbValue.Items.AddRange(type == typeof(bool) ? new[] { "True", "False" } : Enum.GetNames(type));
                cbValue.SelectedIndex = 0;
                _valueInput = cbValue;
            }
            else if (type == typeof(int))
            {
                _valueInput = nudValue;
            }
            else
            {
                tbValue.UseSystemPasswordChar = SelectedProperty() == "Password";
                _valueInput = tbValue;
            }

            _valueInput.Visible = true;
        }

        /// <summary>
        /// Without a chosen keyword the dialog stays open with DialogResult.None.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (cbKey.SelectedItem == null)
            {
                return;
            }

            DialogResult = DialogResult.OK;
        }
    }
}
