/*
 * Edits the connection string and appSettings of up to two .NET config files, one for a service
 * and one for a website, each shown on its own tab. The two tabs share one set of working fields
 * (_config, _configFilePath, the active grids and the default dictionaries), and every tab switch
 * swaps them, so one set of Add, Edit and Delete handlers serves whichever tab is shown.
 * AppSettings edits go straight into the XML string in _config, while connection string parts live
 * only in the grid rows and are rebuilt with SqlConnectionStringBuilder or
 * SqlCeConnectionStringBuilder. Saving is two steps: the rebuilt connection string is written and
 * protected through the Configuration API, then that encrypted section is copied into the edited
 * XML, which replaces the whole file. On close, the held XML and the rebuilt connection strings
 * are compared with what is on disk to warn about unsaved changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace ObviVo
{
    public partial class ConfigEditor : Form
    {
        /// <summary>
        /// Name of the connection string entry read and written in both files.
        /// </summary>
        private static string _name = "ralvorix";
        /// <summary>
        /// XML of the selected tab's config, including appSettings edits. It is copied into
        /// _configServiceToUse or _configWebsiteToUse on a tab switch, before a save and on close.
        /// </summary>
        private string _config;
        /// <summary>
        /// Grids of the selected tab. Every shared handler and required-key check works on these,
        /// so they must be reassigned on each tab switch.
        /// </summary>
        private DataGridView _dgvAppSettings;
        /// <summary>
        /// Connection string grid of the selected tab. Add, Edit, Delete and
        /// CheckRequiredConnectionstringKeys all act on this reference.
        /// </summary>
        private DataGridView _dgvConnectionStrings;
        /// <summary>
        /// Path of the service config file, written by SaveNewConfigService and read again on close
        /// for comparison.
        /// </summary>
        private string _configServiceFilePath;
        /// <summary>
        /// Path of the website config file, used the same way as the service path.
        /// </summary>
        private string _configWebsiteFilePath;
        /// <summary>
        /// Path of the selected tab's file. Init reads from it on a tab switch and in the
        /// constructor.
        /// </summary>
        private string _configFilePath;
        /// <summary>
        /// Real SQL Server password of the service connection string. The grid shows "***" in its
        /// place, so GetNewConnectionStringSQL takes the password from here.
        /// </summary>
        private string _sqlServerPasswordService;
        /// <summary>
        /// Real SQL Server password of the website connection string, kept out of the grid in the
        /// same way as the service password.
        /// </summary>
        private string _sqlServerPasswordWebsite;
        /// <summary>
        /// Null until a connection string has been read. _isSql holds the flag of the selected tab,
        /// and _isSqlWebsite and _isSQLService hold each tab's own.
        /// </summary>
        private bool? _isSql;
        private bool? _isSqlWebsite;
        private bool? _isSQLService;
        /// <summary>
        /// XML held for the service when it was last loaded or saved. On close, a difference from
        /// _configServiceToUse means there are unsaved appSettings changes.
        /// </summary>
        private string _configServiceOnDisk;
        private string _configWebsiteOnDisk;
        /// <summary>
        /// Required connection string keys for SQL Server and their defaults, filled by
        /// FillDictionaries.
        /// </summary>
        private Dictionary<string, string> dicDefaultConnectionStringSettingsSQL;
        /// <summary>
        /// Required connection string keys for SQL Server Compact and their defaults.
        /// </summary>
        private Dictionary<string, string> dicDefaultConnectionStringSettingsSQLCompact;
        /// <summary>
        /// Maps each writable SqlConnectionStringBuilder property name to the name shown in the
        /// grid. It is filled on first use by FillConnectionStringProperties.
        /// </summary>
        private Dictionary<string, string> _SqlConnectionStringBuilderProperties = new Dictionary<string, string>();
        /// <summary>
        /// Same mapping for SqlCeConnectionStringBuilder, filled when a Compact connection string
        /// is first shown.
        /// </summary>
        private Dictionary<string, string> _SqlCEConnectionStringBuilderProperties = new Dictionary<string, string>();
        /// <summary>
        /// Required appSettings of the service. These rows cannot be deleted and are re-added when
        /// missing.
        /// </summary>
        private Dictionary<string, string> dicDefaultAppSettingsService;
        private Dictionary<string, string> dicDefaultAppSettingsWebsite;
        /// <summary>
        /// Points at the service or website appSettings defaults, whichever belongs to the selected
        /// tab.
        /// </summary>
        private Dictionary<string, string> _dicDefaultAppSettings;
        /// <summary>
        /// Points at the SQL or Compact connection string defaults, chosen from _isSql whenever the
        /// tab changes.
        /// </summary>
        private Dictionary<string, string> _dicDefaultConnectionStringSettings;
        /// <summary>
        /// True when a non-empty service config string was passed in. Otherwise the service tab is
        /// removed and service saves are skipped.
        /// </summary>
        private bool _configServiceAvailable;
        private bool _configWebsiteAvailable;
        /// <summary>
        /// Set once at startup from the installed services. A restart is only attempted when this
        /// is true.
        /// </summary>
        private bool _ralvorixserviceAvailable;
        /// <summary>
        /// Filled by UsernameFromServiceAndWebsiteAreEqual so the warning text can show both user
        /// IDs.
        /// </summary>
        private string _userIDService = string.Empty;
        private string _userIDWebsite = string.Empty;
        /// <summary>
        /// Filled by DatasourceFromServiceAndWebsiteAreEqual for the warning text.
        /// </summary>
        private string _datasourceService = string.Empty;
        private string _datasourceWebsite = string.Empty;
        /// <summary>
        /// Null until something is saved. It becomes false after a save that does no restart and
        /// true after a successful restart. Closing reads it to remind the user to restart.
        /// </summary>
        private bool? _serviceRestarted;
        /// <summary>
        /// Latest service XML outside _config. When the service tab is selected, _config is newer
        /// until LinkCurrentConfig or a tab switch copies it here.
        /// </summary>
        private string _configServiceToUse;
        private string _configWebsiteToUse;
        private string _messageToShow = string.Empty;

        /// <summary>
        /// Builds the form for one or both configs. An empty or null config string hides that tab.
        /// Startup then loads the first available tab's connection string and appSettings, adds any
        /// missing required keys, and protects an unprotected connectionStrings section on disk.
        /// </summary>
        public ConfigEditor(string configServiceFilePath, string configWebsiteFilePath, string configService, string configWebsite)
        {
            _configServiceAvailable = !string.IsNullOrEmpty(configService);
            _configWebsiteAvailable = !string.IsNullOrEmpty(configWebsite);

            // The tab pages exist only after InitializeComponent, so it must run before any tab is
            // removed.
            InitializeComponent();

            if (!_configServiceAvailable)
            {
                // The service page is at index 0 because the designer adds tpService to tbConfig
                // first.
                tbConfig.TabPages.RemoveAt(0);
            }

            if (!_configWebsiteAvailable)
            {
                // Removes the website page, the second page in designer order.
                tbConfig.TabPages.RemoveAt(1);
            }

            _configServiceFilePath = configServiceFilePath;
            _configWebsiteFilePath = configWebsiteFilePath;

            _configServiceToUse = configService;
            _configWebsiteToUse = configWebsite;

            // Exact, case-sensitive match on the service name. It decides whether a restart can be
            // offered and attempted later.
            _ralvorixserviceAvailable = ServiceController.GetServices().FirstOrDefault(s => s.ServiceName == "ralvorixservice") != null;

            // With only the website config there is nothing to restart, so both restart controls
            // are hidden and Save moves over to fill the gap.
            if (!_configServiceAvailable && _configWebsiteAvailable)
            {
                tsmiSaveAndRestart.Visible = false;
                btnSaveAndReset.Visible = false;
                btnSave.Location = new Point(468, 500);
            }
            else if (_configServiceAvailable && !_configWebsiteAvailable)
            {
                // With only the service config, the singular label fits.
                tsmiSaveAndRestart.Text = "Save config and restart service";
                btnSaveAndReset.Text = "Save config and restart service";
            }

            // The default dictionaries must exist before they are assigned to the working fields
            // below.
            FillDictionaries();

            // The working fields start out on the first available tab, which is also the selected
            // tab. FillDataGridView relies on this when it stores a password.
            if (_configServiceAvailable)
            {
                _config = configService;
                _configFilePath = _configServiceFilePath;
                _dgvAppSettings = dgvAppSettingsService;
                _dgvConnectionStrings = dgvConnectionstringService;
                _dicDefaultAppSettings = dicDefaultAppSettingsService;
            }
            else
            {
                _config = configWebsite;
                _configFilePath = _configWebsiteFilePath;
                _dgvAppSettings = dgvAppSettingsWebsite;
                _dgvConnectionStrings = dgvConnectionstringWebsite;
                _dicDefaultAppSettings = dicDefaultAppSettingsWebsite;
            }

            // Init clears the read-only flag and opens the file through ConfigurationManager.
            var config = Init(_configFilePath);

            if (_configServiceAvailable)
            {
                // Reads the named connection string into the grid and sets _isSql from its
                // provider name. The flag is then copied to the per-tab field so later tab
                // switches do not read the file again.
                GetConnectionStringSection(config, dgvConnectionstringService, ref _isSql, true);
                _isSQLService = _isSql;
            }
            else
            {
                GetConnectionStringSection(config, dgvConnectionstringWebsite, ref _isSql, false);
                _isSqlWebsite = _isSql;
            }

            // The provider decides which keys count as required. For example, a SqlClient entry
            // requires Data Source, Initial Catalog, Persist Security Info, User ID and Password.
            if (_isSql.Value)
            {
                _dicDefaultConnectionStringSettings = dicDefaultConnectionStringSettingsSQL;
            }
            else
            {
                _dicDefaultConnectionStringSettings = dicDefaultConnectionStringSettingsSQLCompact;
            }

            // Builds the list of keywords offered by the connection string Add and Edit dialogs.
            FillConnectionStringProperties();
            CheckRequiredConnectionstringKeys();
            GetAppSettingsSection(config);
            // If the connectionStrings section on disk is not protected yet, it is protected and
            // the file is saved right away.
            EncryptAndSaveConnectionString(config);

            // Sets the baseline for the unsaved-change check on close: the XML strings as
            // received, before any edit.
            _configServiceOnDisk = _configServiceToUse;
            _configWebsiteOnDisk = _configWebsiteToUse;
        }

        /// <summary>
        /// Saves both configs after the cross-tab consistency check and reports the outcome. Both
        /// save calls run every time, and each returns false when its config is absent or its SQL
        /// Server connection test fails.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;

            // Fills the website grid if it was never shown, so both connection strings can be
            // compared and saved.
            FillSecondTab();

            // Copies the selected tab's edited XML into its ...ToUse field, which is the string
            // the save writes.
            LinkCurrentConfig();

            // Returns false only when both configs exist, they differ in user ID, password or data
            // source, and the user answers No.
            if (VerifyConnectionString())
            {
                // Example: with only the service config, SaveNewConfigWebsite returns false, so
                // the message is the single-file one and not the website failure.
                var serviceSaved = SaveNewConfigService();
                var websiteSaved = SaveNewConfigWebsite();

                if (serviceSaved && websiteSaved)
                {
                    MessageBox.Show("The new configuration files are saved.\n\nThe service should be restarted manually.", "ObviVo", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (serviceSaved && !websiteSaved)
                {
                    if (!_configWebsiteAvailable)
                    {
                        MessageBox.Show("The new configuration file of the service is saved.\n\nThe service should be restarted manually.", "ObviVo", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show("The new configuration file of the service is saved.\n\nThe service should be restarted manually.\n\n\n\nFailed to save new configuration file of the website.", "ObviVo", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else if (!serviceSaved && websiteSaved)
                {
                    if (!_configServiceAvailable)
                    {
                        MessageBox.Show("The new configuration file of the website is saved.", "ObviVo", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show("Failed to save new configuration file of the service.\n\n\n\nThe new configuration file of the website is saved.", "ObviVo", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else if (!serviceSaved && !websiteSaved)
                {
                    if (_configServiceAvailable && _configWebsiteAvailable)
                    {
                        MessageBox.Show("Failed to save the new configuration files.", "ObviVo", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else if (_configServiceAvailable && !_configWebsiteAvailable)
                    {
                        MessageBox.Show("Failed to save the new configuration file of the service.", "ObviVo", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else if (!_configServiceAvailable && _configWebsiteAvailable)
                    {
                        MessageBox.Show("Failed to save the new configuration file of the website.", "ObviVo", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }

                // A save never restarts, so closing the form will remind the user to restart
                // manually.
                _serviceRestarted = false;
            }

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Same save as btnSave_Click, followed by a restart of the installed service when the
        /// service config was saved. The result text combines a save line and a restart line.
        /// </summary>
        private void btnSaveAndReset_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;

            // Without the service there is nothing to confirm: the configs are saved and a manual
            // restart is reported.
            var result = DialogResult.Yes;

            // The confirmation is only asked when there is a service to restart.
            if (_ralvorixserviceAvailable)
            {
                result = MessageBox.Show("Are you sure you want to restart?", "ObviVo", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
            }

            if (result == DialogResult.Yes)
            {
                FillSecondTab();
                LinkCurrentConfig();

                if (VerifyConnectionString())
                {
                    var serviceSaved = SaveNewConfigService();
                    var websiteSaved = SaveNewConfigWebsite();

                    // The field is reset before the restart attempt. If no restart runs, it stays
                    // false and the message asks for a manual restart.
                    _serviceRestarted = false;

                    // Restarting makes sense only when the service file was really written. A
                    // failed connection test or a missing service config skips it.
                    if (_configServiceAvailable && serviceSaved && _ralvorixserviceAvailable)
                    {
                        RestartService("ralvorixservice", ref _serviceRestarted);
                    }

                    var saveMessage = string.Empty;

                    if (serviceSaved && websiteSaved)
                    {
                        saveMessage = "The new configuration files are saved.";
                    }
                    else if (serviceSaved && !websiteSaved)
                    {
                        if (!_configWebsiteAvailable)
                        {
                            saveMessage = "The new configuration file of the service is saved.";
                        }
                        else
                        {
                            saveMessage = "The new configuration file of the service is saved.\nFailed to save the new configuration file of the website.";
                        }
                    }
                    else if (!serviceSaved && websiteSaved)
                    {
                        if (!_configServiceAvailable)
                        {
                            saveMessage = "The new configuration file of the website is saved.";
                        }
                        else
                        {
                            saveMessage = "Failed to save the new configuration file of the service.\nThe new configuration file of the website is saved.";
                        }
                    }
                    else if (!serviceSaved && !websiteSaved)
                    {
                        if (_configServiceAvailable && _configWebsiteAvailable)
                        {
                            saveMessage = "Failed to save the new configuration files.";
                        }
                        else if (_configServiceAvailable && !_configWebsiteAvailable)
                        {
                            saveMessage = "Failed to save the new configuration file of the service.";
                        }
                        else if (!_configServiceAvailable && _configWebsiteAvailable)
                        {
                            saveMessage = "Failed to save the new configuration file of the website.";
                        }
                    }

                    saveMessage += "\n\n";

                    // The text gets a restart line only when the field has a value, which after
                    // the reset above is always the case.
                    if (_serviceRestarted.HasValue && _serviceRestarted.Value)
                    {
                        saveMessage += "The service is successfully restarted.\n";
                    }
                    else if (_serviceRestarted.HasValue && !_serviceRestarted.Value)
                    {
                        saveMessage += "The service should be restarted manually.\n";
                    }

                    MessageBox.Show(saveMessage, "ObviVo", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Writes a plain text summary of the grid rows for each available config to a file the
        /// user picks, overwriting it. ReadDataInGridview leaves out password rows.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;

            // Set on each use, because the designer value is a literal string, not a folder.
            sfdExport.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            var result = sfdExport.ShowDialog();
            if (result == DialogResult.OK)
            {
                var settingsvalues = string.Empty;

                if (_configServiceAvailable)
                {
                    settingsvalues = "Service:\n" +
                                     "   ConnectionStringSettings:\n" +
                                     ReadDataInGridview(dgvConnectionstringService) +
                                     "   AppSettings:\n" +
                                     ReadDataInGridview(dgvAppSettingsService) + "\n";
                }

                if (_configWebsiteAvailable)
                {
                    // Without this, a website tab never opened would export an empty connection
                    // string list.
                    FillSecondTab();

                    settingsvalues += "Website:\n" +
                                      "   ConnectionStringSettings:\n" +
                                      ReadDataInGridview(dgvConnectionstringWebsite) +
                                      "   AppSettings:\n" +
                                      ReadDataInGridview(dgvAppSettingsWebsite) + "\n";
                }

                File.WriteAllText(sfdExport.FileName, settingsvalues);
            }

            Cursor = Cursors.Default;
        }

        #region Connectionstring methodes

        /// <summary>
        /// Both tabs' Add buttons are wired here, so the action goes to whichever grid is active.
        /// </summary>
        private void ConnectionStringAdd(object sender, EventArgs e)
        {
            AddKeyValueToDataGridView_ConnectionString(_dgvConnectionStrings);
        }

        private void ConnectionStringEdit(object sender, EventArgs e)
        {
            // Uses the active tab's required keys so the dialog can mark a required entry.
            EditKeyValueToDataGridView_ConnectionString(_dgvConnectionStrings, _dicDefaultConnectionStringSettings);
        }

        /// <summary>
        /// Deletes the selected connection string part unless it is a required key, compared
        /// case-insensitively after trimming. Missing required keys are added back afterwards.
        /// </summary>
        private void ConnectionStringDelete(object sender, EventArgs e)
        {
            foreach (var defaultValue in _dicDefaultConnectionStringSettings)
            {
                // Example: a selected row " data source " matches the required "Data Source" and
                // is refused.
                if (defaultValue.Key.ToLower().Trim() == _dgvConnectionStrings.SelectedRows[0].Cells[0].Value.ToString().ToLower().Trim())
                {
                    MessageBox.Show(this, "You are not able to delete a required part of the connectionstring.", "ObviVo", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }

            if (MessageBox.Show("Are you sure you want to delete?", "ObviVo", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                var rows = _dgvConnectionStrings.SelectedRows;

                DeleteKeyValueFromDataGridView(_dgvConnectionStrings, rows[0].Index);
            }

            // This also runs when the user declines, and puts back any required key that is
            // missing.
            CheckRequiredConnectionstringKeys();
        }

        #endregion

        #region AppSettings methods

        /// <summary>
        /// Adds a key/value through the dialog and mirrors it into the appSettings XML. A change in
        /// row count is the only sign that a row was added, because a cancel or a duplicate key
        /// leaves the grid unchanged.
        /// </summary>
        private void AddAppSetting(object sender, EventArgs e)
        {
            var oldCount = _dgvAppSettings.Rows.Count;
            AddKeyValueToDataGridView(_dgvAppSettings);
            var newCount = _dgvAppSettings.Rows.Count;

            if (oldCount != newCount)
            {
                var currentConfig = LoadCurrentConfig(_config);

                var currentAppSettings = currentConfig.SelectSingleNode("configuration/appSettings");

                // The new row is the last one, at index newCount - 1, because FillDataGridView
                // appends.
                AddAppSettingToConfigFile(currentConfig, _dgvAppSettings[0, newCount - 1].Value.ToString(), _dgvAppSettings[1, newCount - 1].Value.ToString(), currentAppSettings);

                _config = currentConfig.InnerXml;
            }
        }

        /// <summary>
        /// Edits the selected appSetting and mirrors the change into the XML. The entry is removed
        /// by its old key and appended with the new key and value, so an edited entry moves to the
        /// end of appSettings.
        /// </summary>
        private void EditAppSetting(object sender, EventArgs e)
        {
            var oldKey = _dgvAppSettings.SelectedRows[0].Cells[0].Value.ToString();
            var oldValue = _dgvAppSettings.SelectedRows[0].Cells[1].Value.ToString();

            EditKeyValueToDataGridView(_dgvAppSettings, _dicDefaultAppSettings);

            var newKey = _dgvAppSettings.SelectedRows[0].Cells[0].Value.ToString();
            var newValue = _dgvAppSettings.SelectedRows[0].Cells[1].Value.ToString();

            // An OK with the same key and value leaves the XML untouched.
            if (oldKey != newKey || oldValue != newValue)
            {
                var currentConfig = LoadCurrentConfig(_config);

                var currentAppSettings = currentConfig.SelectSingleNode("configuration/appSettings");

                RemoveAppSettingFromConfigFile(currentAppSettings, oldKey, oldValue);

                AddAppSettingToConfigFile(currentConfig, newKey, newValue, currentAppSettings);

                _config = currentConfig.InnerXml;
            }
        }

        /// <summary>
        /// Deletes the selected appSetting from the grid and the XML unless its key is one of the
        /// tab's required appSettings.
        /// </summary>
        private void DeleteAppSetting(object sender, EventArgs e)
        {
            foreach (var defaultValue in _dicDefaultAppSettings)
            {
                if (defaultValue.Key.ToLower().Trim() == _dgvAppSettings.SelectedRows[0].Cells[0].Value.ToString().ToLower().Trim())
                {
                    MessageBox.Show(this, "You are not able to delete a required part of the appsettings.", "ObviVo", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }

            if (MessageBox.Show("Are you sure you want to delete?", "ObviVo", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                var rows = _dgvAppSettings.SelectedRows;

                DeleteKeyValueFromDataGridView(_dgvAppSettings, rows[0].Index);

                var currentConfig = LoadCurrentConfig(_config);

                RemoveAppSettingFromConfigFile(currentConfig.SelectSingleNode("configuration/appSettings"), rows[0].Cells[0].Value.ToString(),
                                               rows[0].Cells[1].Value.ToString());

                _config = currentConfig.InnerXml;
            }
        }

        #endregion

        /// <summary>
        /// Swaps the shared working fields to the newly selected tab. When this runs, _config still
        /// holds the tab being left, so it is first stored in that tab's ...ToUse field. Example:
        /// going to the service tab stores the website XML in _configWebsiteToUse and loads
        /// _configServiceToUse.
        /// </summary>
        private void tbConfig_SelectedIndexChanged(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;

            switch (tbConfig.SelectedTab.Text.ToLower())
            {
                case "service":
                    _configWebsiteToUse = _config;
                    _config = _configServiceToUse;
                    _configFilePath = _configServiceFilePath;
                    _dgvAppSettings = dgvAppSettingsService;

                    // Only the first visit reads the connection string from disk. Later visits
                    // keep the grid as edited.
                    if (!_isSQLService.HasValue)
                    {
                        dgvConnectionstringService.Rows.Clear();
                        GetConnectionStringSection(Init(_configFilePath), dgvConnectionstringService, ref _isSql);
                        _isSQLService = _isSql;
                    }

                    _isSql = _isSQLService;
                    _dgvConnectionStrings = dgvConnectionstringService;
                    _dicDefaultAppSettings = dicDefaultAppSettingsService;

                    break;
                case "website":
                    _configServiceToUse = _config;
                    _config = _configWebsiteToUse;
                    _configFilePath = _configWebsiteFilePath;
                    _dgvAppSettings = dgvAppSettingsWebsite;

                    if (!_isSqlWebsite.HasValue)
                    {
                        dgvConnectionstringWebsite.Rows.Clear();
                        GetConnectionStringSection(Init(_configFilePath), dgvConnectionstringWebsite, ref _isSql);
                        _isSqlWebsite = _isSql;
                    }

                    _isSql = _isSqlWebsite;
                    _dgvConnectionStrings = dgvConnectionstringWebsite;
                    _dicDefaultAppSettings = dicDefaultAppSettingsWebsite;

                    break;
            }

            // Re-opened so the appSettings of a tab not yet shown can be read below.
            var config = Init(_configFilePath);

            // The defaults follow the tab's own provider, because the two files may use different
            // providers.
            if (_isSql.Value)
            {
                _dicDefaultConnectionStringSettings = dicDefaultConnectionStringSettingsSQL;
            }
            else
            {
                _dicDefaultConnectionStringSettings = dicDefaultConnectionStringSettingsSQLCompact;
            }

            CheckRequiredConnectionstringKeys();

            // An empty grid means a first visit. Otherwise the grid and _config already hold the
            // user's edits and must not be reloaded.
            if (_dgvAppSettings.RowCount == 0)
            {
                GetAppSettingsSection(config);
            }

            FillConnectionStringProperties();

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Finds the "user id" row in each connection string grid, matched case-insensitively, with
        /// the last match winning. A missing row counts as an empty string, so two grids without a
        /// user ID compare equal.
        /// </summary>
        private bool UsernameFromServiceAndWebsiteAreEqual()
        {
            _userIDService = string.Empty;
            _userIDWebsite = string.Empty;

            foreach (DataGridViewRow row in dgvConnectionstringService.Rows)
            {
                if (row.Cells[0].Value.ToString().ToLower().Equals("user id"))
                {
                    _userIDService = row.Cells[1].Value.ToString();
                }
            }

            foreach (DataGridViewRow row in dgvConnectionstringWebsite.Rows)
            {
                if (row.Cells[0].Value.ToString().ToLower().Equals("user id"))
                {
                    _userIDWebsite = row.Cells[1].Value.ToString();
                }
            }

            if (_userIDService == _userIDWebsite)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same scan for "data source". The values found are kept in fields for the warning text.
        /// </summary>
        private bool DatasourceFromServiceAndWebsiteAreEqual()
        {
            _datasourceService = string.Empty;
            _datasourceWebsite = string.Empty;

            foreach (DataGridViewRow row in dgvConnectionstringService.Rows)
            {
                if (row.Cells[0].Value.ToString().ToLower().Equals("data source"))
                {
                    _datasourceService = row.Cells[1].Value.ToString();
                }
            }

            foreach (DataGridViewRow row in dgvConnectionstringWebsite.Rows)
            {
                if (row.Cells[0].Value.ToString().ToLower().Equals("data source"))
                {
                    _datasourceWebsite = row.Cells[1].Value.ToString();
                }
            }

            if (_datasourceService == _datasourceWebsite)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes the service config when it is available and its connection string passes the
        /// check. The required-key checks run first on the active grids, so the rebuilt strings
        /// contain every required part.
        /// </summary>
        private bool SaveNewConfigService()
        {
            var returnResult = false;

            CheckRequiredConnectionstringKeys();
            CheckRequiredAppSettingsKeys();

            // The && stops early, so nothing is written for a config that is not loaded.
            if (_configServiceAvailable && EncyptAndSaveConnectionstring(_configServiceFilePath, dgvConnectionstringService, _isSQLService, _sqlServerPasswordService))
            {
                // Must follow the encrypted save, because it copies the connectionStrings section
                // just written into the edited XML.
                GetEncryptedConnectionstringAndSaveConfig(_configServiceFilePath, _configServiceToUse);
                // Moves the baseline so closing does not report these changes as unsaved.
                _configServiceOnDisk = _configServiceToUse;
                returnResult = true;
            }

            return returnResult;
        }

        /// <summary>
        /// Website counterpart of SaveNewConfigService, using the website grid, flag and password.
        /// </summary>
        private bool SaveNewConfigWebsite()
        {
            var returnResult = false;

            CheckRequiredConnectionstringKeys();
            CheckRequiredAppSettingsKeys();

            if (_configWebsiteAvailable && EncyptAndSaveConnectionstring(_configWebsiteFilePath, dgvConnectionstringWebsite, _isSqlWebsite, _sqlServerPasswordWebsite))
            {
                GetEncryptedConnectionstringAndSaveConfig(_configWebsiteFilePath, _configWebsiteToUse);
                _configWebsiteOnDisk = _configWebsiteToUse;
                returnResult = true;
            }

            return returnResult;
        }

        /// <summary>
        /// Merges the protected connectionStrings section from the file on disk into the edited XML
        /// and writes the result over the file as UTF-8. Without this step, writing configToUse
        /// would put back the connection string as it was when loaded, undoing the encrypted save.
        /// </summary>
        private void GetEncryptedConnectionstringAndSaveConfig(string configFilePath, string configToUse)
        {
            // Get encrypted connectionstring and give to new config
            var file = File.ReadAllText(configFilePath);
            var configSecureConnectionString = LoadCurrentConfig(file).SelectSingleNode("configuration/connectionStrings");

            var xmlsave = LoadCurrentConfig(configToUse);
            var configSecureConnectionStringToSave = xmlsave.SelectSingleNode("configuration/connectionStrings");
            // Copies the encrypted content, which replaces whatever the edited XML held there.
            configSecureConnectionStringToSave.InnerXml = configSecureConnectionString.InnerXml;

            // Get attributes and set them
            var attributes = configSecureConnectionString.Attributes;

            // SetNamedItem replaces attributes with the same name and adds the others, so
            // protection attributes on the element carry over.
            foreach (XmlAttribute item in attributes)
            {
                XmlAttribute xmlAttribute = xmlsave.CreateAttribute(item.Name);
                xmlAttribute.Value = item.Value;
                configSecureConnectionStringToSave.Attributes.SetNamedItem(xmlAttribute);
            }

            // false opens the writer in overwrite mode, so the file holds only the new XML.
            using (TextWriter xwFile = new StreamWriter(configFilePath, false, Encoding.UTF8))
            {
                xmlsave.Save(xwFile);
            }
        }

        /// <summary>
        /// Rebuilds the connection string from the grid, sets the provider name from the flag and
        /// saves it in protected form. For SQL Server, the string is first tested against the
        /// server, and a failed test returns false before anything is written.
        /// </summary>
        private bool EncyptAndSaveConnectionstring(string configFilePath, DataGridView dgvConnectionString, bool? isSql, string sqlServerPassword)
        {
            var config = Init(configFilePath);

            // A null flag leaves the provider name as it is.
            if (isSql.HasValue && isSql.Value)
            {
                config.ConnectionStrings.ConnectionStrings[_name].ProviderName = "System.Data.SqlClient";
            }
            else if (isSql.HasValue && !isSql.Value)
            {
                config.ConnectionStrings.ConnectionStrings[_name].ProviderName = "System.Data.SqlServerCe.4.0";
            }

            var sqlConnectionString = string.Empty;

            if (isSql.Value)
            {
                sqlConnectionString = GetNewConnectionStringSQL(dgvConnectionString, sqlServerPassword);
            }
            else
            {
                sqlConnectionString = GetNewConnectionStringSQLCE(dgvConnectionString);
            }

            config.ConnectionStrings.ConnectionStrings[_name].ConnectionString = sqlConnectionString;

            // Only SQL Server strings are tested. A Compact string is saved without a check.
            if (isSql.Value && !ValidateConnectionString(sqlConnectionString))
            {
                return false;
            }

            var section = config.GetSection("connectionStrings") as ConnectionStringsSection;

            if (section != null)
            {
                // DataProtectionConfigurationProvider encrypts the section with Windows DPAPI
                // before config.Save writes it.
                section.SectionInformation.ProtectSection("DataProtectionConfigurationProvider");
                config.Save();
            }

            return true;
        }

        /// <summary>
        /// Turns each grid row into a builder keyword. The password cell shows "***", so the real
        /// password is taken from the per-tab field. Example: rows Data Source=localhost and
        /// Password=*** with a stored password 'abc' give a string whose Password part is 'abc'.
        /// </summary>
        private string GetNewConnectionStringSQL(DataGridView dgvConnectionString, string sqlServerPassword)
        {
            var sqlConnectionStringBuilder = new SqlConnectionStringBuilder();

            foreach (DataGridViewRow item in dgvConnectionString.Rows)
            {
                var key = item.Cells[0].Value.ToString();
                var value = item.Cells[1].Value.ToString();

                if (key.ToLower().Equals("password"))
                {
                    sqlConnectionStringBuilder.Add(key, sqlServerPassword);
                }
                else
                {
                    sqlConnectionStringBuilder.Add(key, value);
                }
            }

            return sqlConnectionStringBuilder.ConnectionString;
        }

        /// <summary>
        /// Compact variant. Each row's value goes into the builder exactly as shown in the grid.
        /// </summary>
        private string GetNewConnectionStringSQLCE(DataGridView dgvConnectionString)
        {
            var sqlConnectionStringBuilder = new SqlCeConnectionStringBuilder();

            foreach (DataGridViewRow item in dgvConnectionString.Rows)
            {
                var key = item.Cells[0].Value.ToString();
                var value = item.Cells[1].Value.ToString();

                sqlConnectionStringBuilder.Add(key, value);
            }

            return sqlConnectionStringBuilder.ConnectionString;
        }

        /// <summary>
        /// Refills the active appSettings grid from the add elements under
        /// configuration/appSettings in the given document. A missing section returns without
        /// clearing the grid. Any failure, such as a child with no key or value attribute, shows an
        /// error message.
        /// </summary>
        private void FillAppSettingsConfig(XmlDocument newConfig)
        {
            try
            {
                var appSettingsSection = newConfig.SelectSingleNode("configuration/appSettings");

                if (appSettingsSection == null)
                {
                    return;
                }

                _dgvAppSettings.Rows.Clear();

                foreach (XmlNode childNode in appSettingsSection.ChildNodes)
                {
                    FillDataGridView(_dgvAppSettings, new KeyValuePair<string, string>(childNode.Attributes.GetNamedItem("key").Value, childNode.Attributes.GetNamedItem("value").Value));
                }
            }
            catch (Exception ex)
            {
                var oldConfig = new XmlDocument();

                oldConfig.LoadXml(_config);

                MessageBox.Show("Invalid changes to the config file: " + ex.Message + "\n\nThe old config file will be reloaded", "ObviVo",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);

                oldConfig.LoadXml(_config);
            }
        }

        /// <summary>
        /// Appends an add element with key and value attributes to the appSettings node. There is
        /// no duplicate check, and a null section adds nothing without any message.
        /// </summary>
        private static void AddAppSettingToConfigFile(XmlDocument currentConfig, string key, string value, XmlNode currentAppSettings)
        {
            var newChild = currentConfig.CreateElement("add");

            var keyAttribute = currentConfig.CreateAttribute("key");
            keyAttribute.Value = key;
            var valueAttribute = currentConfig.CreateAttribute("value");
            valueAttribute.Value = value;

            newChild.Attributes.Append(keyAttribute);
            newChild.Attributes.Append(valueAttribute);

            if (currentAppSettings != null)
            {
                currentAppSettings.AppendChild(newChild);
            }
        }

        /// <summary>
        /// Loads the named connection string into a grid and sets isSql from its provider. No entry
        /// with that name returns early, leaving the grid and the flag unchanged. Any provider
        /// other than System.Data.SqlClient, compared case-insensitively, is treated as Compact.
        /// </summary>
        private void GetConnectionStringSection(Configuration config, DataGridView dgv, ref bool? isSql, bool isService = false)
        {
            var connectionStringSettings = config.ConnectionStrings.ConnectionStrings[_name];

            if (connectionStringSettings == null)
            {
                return;
            }

            isSql = connectionStringSettings.ProviderName.ToLowerInvariant() == "system.data.sqlclient";

            dgv.Rows.Clear();

            if (isSql.Value)
            {
                // Only the messages of this call matter. The grid is filled whether or not the
                // server is reachable.
                ValidateConnectionString(connectionStringSettings.ConnectionString);

                var sb = new SqlConnectionStringBuilder(connectionStringSettings.ConnectionString);

                foreach (KeyValuePair<string, object> setting in sb)
                {
                    FillDataGridView(dgv, setting);
                }
            }
            else
            {
                var sb = new SqlCeConnectionStringBuilder(connectionStringSettings.ConnectionString);

                foreach (KeyValuePair<string, object> setting in sb)
                {
                    FillDataGridView(dgv, setting);
                }
            }
        }

        /// <summary>
        /// Tests a SQL Server connection string by opening it and running a query. Only success or
        /// failure matters, and the query result is thrown away. On failure, known message texts
        /// pick a more specific explanation and false is returned.
        /// </summary>
        private bool ValidateConnectionString(string connectionString)
        {
            try
            {
                using (var con = new SqlConnection(connectionString))
                {
                    con.Open();

                    using (var cmd = con.CreateCommand())
                    {
                        cmd.CommandText = "SELECT COUNT(*) from information_schema.tables";
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                // Parsed only so the catalog and user can be named in the message.
                var scsb = new SqlConnectionStringBuilder(connectionString);

                if (ex.Message.Contains("Cannot open database"))
                {
                    MessageBox.Show("The connectionstring is invalid. \n\n Verify if " + "the database (" + scsb.InitialCatalog + ") is valid and exists in SQL Server." + "\n\n" + ex.Message + " (" + ((SqlException)ex).Number + ")", "ObviVo", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else if (ex.Message.Contains("Login failed for user"))
                {
                    MessageBox.Show("Cannot connect to database with the user " + scsb.UserID + ". \n\n" + "Verify that " + scsb.UserID + " exists in SQL Server" + " and that the password configured in SQL Server" + " is the same one submitted in Config Editor for service and website." + "\n\n" + ex.Message + " (" + ((SqlException)ex).Number + ")", "ObviVo", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    MessageBox.Show(ex.Message, "ObviVo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                return false;
            }
            return true;
        }

        /// <summary>
        /// Adds a row, with its default value, for every required connection string key missing
        /// from the active grid. Keys match case-insensitively. A row Integrated Security=true
        /// makes User ID and Password optional. Example: SQL rows Data Source, Initial Catalog and
        /// Integrated Security=True add only Persist Security Info=false.
        /// </summary>
        private void CheckRequiredConnectionstringKeys()
        {
            var dicCopy = CopyDictionary(_dicDefaultConnectionStringSettings);

            var keysFound = new List<string>();
            var integratedSecurity = false;

            //Check whether the required parts are present in the datagridview
            foreach (DataGridViewRow item in _dgvConnectionStrings.Rows)
            {
                foreach (var row in dicCopy)
                {
                    if (row.Key.ToLower() == item.Cells[0].Value.ToString().ToLower())
                    {
                        keysFound.Add(row.Key);
                    }

                    // Checked for each required key in turn, but the result depends only on the
                    // row.
                    if (item.Cells[0].Value.ToString().ToLower().Equals("integrated security") &&
                        item.Cells[1].Value.ToString().ToLower().Equals("true"))
                    {
                        integratedSecurity = true;
                    }
                }
            }

            //Remove the required parts that are found
            foreach (var foundkey in keysFound)
            {
                dicCopy.Remove(foundkey);
            }

            // Removed by exact name, which matches the spelling in FillDictionaries.
            if (integratedSecurity)
            {
                dicCopy.Remove("User ID");
                dicCopy.Remove("Password");
            }

            //If there are one or more parts missing then add them
            if (dicCopy.Count > 0)
            {
                var currentConfig = LoadCurrentConfig(_config);

                var currentConnectionStrings = currentConfig.SelectSingleNode("configuration/connectionStrings");

                //Add required parts
                foreach (var key in dicCopy)
                {
                    FillDataGridView(_dgvConnectionStrings, key);
                }

                _config = currentConfig.InnerXml;
            }
        }

        /// <summary>
        /// Returns a separate dictionary, so the required-key checks can remove entries without
        /// changing the defaults.
        /// </summary>
        protected Dictionary<string, string> CopyDictionary(Dictionary<string, string> dictionaryToCopy)
        {
            var returnDic = new Dictionary<string, string>();

            foreach (var defaultValue in dictionaryToCopy)
            {
                returnDic.Add(defaultValue.Key, defaultValue.Value);
            }

            return returnDic;
        }

        /// <summary>
        /// Fills the active appSettings grid from the Configuration API and then adds missing
        /// required keys. A null section leaves the grid as it is.
        /// </summary>
        private void GetAppSettingsSection(Configuration config)
        {
            var appSettingsSection = config.AppSettings;

            if (appSettingsSection == null)
            {
                return;
            }

            _dgvAppSettings.Rows.Clear();

            foreach (KeyValueConfigurationElement key in appSettingsSection.Settings)
            {
                FillDataGridView(_dgvAppSettings, new KeyValuePair<string, string>(key.Key, key.Value));
            }

            CheckRequiredAppSettingsKeys();
        }

        /// <summary>
        /// Same as the connection string check, but each missing appSetting is also appended to the
        /// XML in _config, so saving writes it. Example: a service grid without Debug gets Debug=0
        /// in both places.
        /// </summary>
        private void CheckRequiredAppSettingsKeys()
        {
            var dicCopy = CopyDictionary(_dicDefaultAppSettings);

            var keysFound = new List<string>();

            //Check whether the required parts are present in the datagridview
            foreach (DataGridViewRow item in _dgvAppSettings.Rows)
            {
                foreach (var row in dicCopy)
                {
                    if (row.Key.ToLower() == item.Cells[0].Value.ToString().ToLower())
                    {
                        keysFound.Add(row.Key);
                    }
                }
            }

            //Remove the required parts that are found
            foreach (var foundkey in keysFound)
            {
                dicCopy.Remove(foundkey);
            }

            //If there are one or more parts missing then add them
            if (dicCopy.Count > 0)
            {
                var currentConfig = LoadCurrentConfig(_config);

                var currentAppSettings = currentConfig.SelectSingleNode("configuration/appSettings");

                //Add required parts
                foreach (var key in dicCopy)
                {
                    FillDataGridView(_dgvAppSettings, key);
                    AddAppSettingToConfigFile(currentConfig, key.Key, key.Value, currentAppSettings);
                }

                _config = currentConfig.InnerXml;
            }
        }

        /// <summary>
        /// Defines the required keys and their defaults for each provider and each tab. Keys match
        /// grid rows case-insensitively, and an empty value is the default for both User ID and
        /// Password.
        /// </summary>
        private void FillDictionaries()
        {
            dicDefaultConnectionStringSettingsSQL = new Dictionary<string, string>();
            dicDefaultConnectionStringSettingsSQL.Add("Data Source", "localhost");
            dicDefaultConnectionStringSettingsSQL.Add("Initial Catalog", "ralvorixdb");
            dicDefaultConnectionStringSettingsSQL.Add("Persist Security Info", "false");
            dicDefaultConnectionStringSettingsSQL.Add("User ID", "");
            dicDefaultConnectionStringSettingsSQL.Add("Password", "");

            dicDefaultConnectionStringSettingsSQLCompact = new Dictionary<string, string>();
            dicDefaultConnectionStringSettingsSQLCompact.Add("Data Source", @"C:\Program Files (x86)\Ralvorix\SQLData\ralvorixdb.sdf");
            dicDefaultConnectionStringSettingsSQLCompact.Add("Max Database Size", "4090");
            dicDefaultConnectionStringSettingsSQLCompact.Add("Temp File Max Size", "4090");
            dicDefaultConnectionStringSettingsSQLCompact.Add("Default Lock Timeout", "10000");

            dicDefaultAppSettingsService = new Dictionary<string, string>();
            dicDefaultAppSettingsService.Add("Debug", "0");

            dicDefaultAppSettingsWebsite = new Dictionary<string, string>();
            dicDefaultAppSettingsWebsite.Add("DirectoryJS", @"js/release/");
            dicDefaultAppSettingsWebsite.Add("DirectoryCSS", @"css/");
            dicDefaultAppSettingsWebsite.Add("aspnet:MaxJsonDeserializerMembers", @"990000");
            dicDefaultAppSettingsWebsite.Add("HdUpdateThread", @"1");
        }

        /// <summary>
        /// The configuration is re-opened from its own file path, and the section is protected only
        /// if it is not protected yet, so an already encrypted file is left as it is.
        /// </summary>
        private void EncryptAndSaveConnectionString(Configuration config)
        {
            // Mono's Save writes a section that was read but not modified as nothing, so the file is
            // opened again and only its connectionStrings section is read.
            config = Init(config.FilePath);
            var section = config.GetSection("connectionStrings") as ConnectionStringsSection;

            if (section != null)
            {
                if (!section.SectionInformation.IsProtected)
                {
                    section.SectionInformation.ProtectSection("DataProtectionConfigurationProvider");
                    // Mono writes a protected section only when it is modified, and else leaves the file
                    // without it. Assigning the entry to itself marks it modified. Windows writes the same.
                    section.ConnectionStrings[_name].ConnectionString = section.ConnectionStrings[_name].ConnectionString;
                    config.Save();
                }
            }
        }

        /// <summary>
        /// Warns about unsaved changes before the form closes: held XML that differs from the last
        /// loaded or saved version, or a connection string rebuilt from a grid that differs from
        /// the one on disk. With no changes, it reminds the user to restart if a save happened
        /// without a restart.
        /// </summary>
        private void ConfigEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When read through the Configuration API, a protected section comes back decrypted,
            // so this is plain text that can be compared with the rebuilt string.
            var sqlconnectionstringToCompareService = tbConfig.TabPages.ContainsKey("tpService") ? Init(_configServiceFilePath).ConnectionStrings.ConnectionStrings[_name].ConnectionString : string.Empty;
            var sqlconnectionstringToCompareWebsite = tbConfig.TabPages.ContainsKey("tpWebsite") ? Init(_configWebsiteFilePath).ConnectionStrings.ConnectionStrings[_name].ConnectionString : string.Empty;
            // Rebuilt the same way a save would build it, so an unchanged grid gives an equal
            // string.
            var sqlconnectionstringToUseService = tbConfig.TabPages.ContainsKey("tpService")  ? _isSQLService.Value ? GetNewConnectionStringSQL(dgvConnectionstringService, _sqlServerPasswordService) : GetNewConnectionStringSQLCE(dgvConnectionstringService) : string.Empty;
            // A website tab never opened has no flag yet, and its empty grid gives an empty string.
            var sqlconnectionstringToUseWebsite = tbConfig.TabPages.ContainsKey("tpWebsite") ? _isSqlWebsite.GetValueOrDefault() ? GetNewConnectionStringSQL(dgvConnectionstringWebsite, _sqlServerPasswordWebsite) : GetNewConnectionStringSQLCE(dgvConnectionstringWebsite) : string.Empty;

            // Stores the selected tab's latest edits in its ...ToUse field before the comparison.
            switch (tbConfig.SelectedTab.Text.ToLower())
            {
                case "service":
                    _configServiceToUse = _config;
                    break;
                case "website":
                    _configWebsiteToUse = _config;
                    break;
            }

            // An empty rebuilt string, such as from a tab that is not shown, skips that tab's
            // connection string comparison. Example: only an appSetting edited on the website tab
            // makes the website XML differ from its baseline and triggers the prompt.
            if (_configServiceOnDisk != _configServiceToUse || _configWebsiteOnDisk != _configWebsiteToUse || (!sqlconnectionstringToUseService.Equals(string.Empty) && sqlconnectionstringToCompareService != sqlconnectionstringToUseService) || (!sqlconnectionstringToUseWebsite.Equals(string.Empty) && sqlconnectionstringToCompareWebsite != sqlconnectionstringToUseWebsite))
            {
                // OK lets the form close and loses the changes. Cancel keeps it open.
                if (MessageBox.Show("There are unsaved changes in the config files.\r\nDo you want to 'Exit' without saving?", "ObviVo", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    e.Cancel = false;
                }
                else
                {
                    e.Cancel = true;
                }
            }
            else
            {
                // A save without a restart leaves the field false, and this reminder only concerns
                // the service config.
                if (_serviceRestarted.HasValue && !_serviceRestarted.Value && _configServiceAvailable)
                {
                    MessageBox.Show("Don't forget to restart your service manually.", "ObviVo", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// Shows the add dialog and appends a new key/value row unless the key already exists,
        /// compared case-insensitively. The dialog reopens as long as it returns DialogResult.None.
        /// </summary>
        private void AddKeyValueToDataGridView(DataGridView dgv)
        {
            using (var addForm = new AddAndEditKeyValues(false))
            {
                DialogResult dialogResult;

                do
                {
                    dialogResult = addForm.ShowDialog(this);

                    if (dialogResult == DialogResult.OK)
                    {
                        var key = addForm.GetKey();
                        var value = addForm.GetValue();

                        var check = false;
                        foreach (DataGridViewRow item in dgv.Rows)
                        {
                            if (item.Cells[0].Value.ToString().ToLower().Equals(key.ToLower()))
                            {
                                check = true;
                            }
                        }

                        if (!check)
                        {
                            FillDataGridView(dgv, new KeyValuePair<string, string>(key, value));
                        }
                        else
                        {
                            MessageBox.Show("This key is already in the list", "ObviVo", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }
                }
                while (dialogResult == DialogResult.None);
            }
        }

        /// <summary>
        /// Offers only the builder keywords not yet in the grid. It starts from a copy of the
        /// property-to-display-name map and removes entries whose display name equals a grid key
        /// exactly. After an add, Integrated Security=true removes the User ID and Password rows,
        /// and false adds empty ones.
        /// </summary>
        private void AddKeyValueToDataGridView_ConnectionString(DataGridView dgv)
        {
            var integratedSecurity = false;

            Dictionary<string, string> dicSettings;

            // A copy, so removing offered keywords leaves the cached property map intact.
            if (_isSql.Value)
            {
                dicSettings = _SqlConnectionStringBuilderProperties.ToDictionary(k => k.Key, v => v.Value);
            }
            else
            {
                dicSettings = _SqlCEConnectionStringBuilderProperties.ToDictionary(k => k.Key, v => v.Value);
            }

            foreach (DataGridViewRow dgvRow in dgv.Rows)
            {
                // Matches on the display name shown in the grid. When nothing matches,
                // FirstOrDefault returns a default pair whose Key is null.
                var key = dicSettings.FirstOrDefault(v => v.Value == dgvRow.Cells[0].Value.ToString()).Key;

                if (key != null)
                {
                    dicSettings.Remove(key);
                }

                // The dictionary key is the property name, so integrated security is found as
                // "integratedsecurity" and not by its display form.
                if (key != null && key.ToLower().Equals("integratedsecurity"))
                {
                    integratedSecurity = Convert.ToBoolean(dgvRow.Cells[1].Value);
                }
            }

            if (integratedSecurity)
            {
                // Property names, not display names, because dicSettings is keyed by property.
                dicSettings.Remove("UserID");
                dicSettings.Remove("Password");
            }

            using (var addFormConnectionString = new AddAndEditKeyValues_ConnectionString(_isSql.Value, dicSettings, false))
            {
                DialogResult dialogResult;

                do
                {
                    dialogResult = addFormConnectionString.ShowDialog(this);

                    if (dialogResult == DialogResult.OK)
                    {
                        var key = addFormConnectionString.GetKey();
                        // The dialog resolves the value for the chosen keyword.
                        var value = addFormConnectionString.GetValue(key);

                        var check = false;
                        var rowUserID = -1;
                        var rowPassword = -1;

                        foreach (DataGridViewRow item in dgv.Rows)
                        {
                            if (item.Cells[0].Value.ToString().ToLower().Equals(key.ToLower()))
                            {
                                check = true;
                            }

                            if (item.Cells[0].Value.ToString().ToLower().Equals("user id"))
                            {
                                rowUserID = item.Index;
                            }

                            if (item.Cells[0].Value.ToString().ToLower().Equals("password"))
                            {
                                rowPassword = item.Index;
                            }
                        }

                        if (!check)
                        {
                            FillDataGridView(dgv, new KeyValuePair<string, string>(key, value));

                            if (key.ToLower().Equals("integrated security") && value.ToLower().Equals("true"))
                            {
                                if (rowUserID > -1)
                                {
                                    DeleteKeyValueFromDataGridView(dgv, rowUserID);
                                }

                                // Removing the User ID row moves later rows up by one. Example:
                                // User ID at 2 and Password at 4; after row 2 is removed, Password
                                // sits at 3.
                                if (rowUserID < rowPassword)
                                {
                                    rowPassword--;
                                }

                                if (rowPassword > -1)
                                {
                                    DeleteKeyValueFromDataGridView(dgv, rowPassword);
                                }
                            }

                            if (key.ToLower().Equals("integrated security") && value.ToLower().Equals("false"))
                            {
                                if (rowUserID == -1)
                                {
                                    // Turning integrated security off needs credentials again.
                                    // Empty rows go in, and the Password row also clears the
                                    // stored password.
                                    FillDataGridView(dgv, new KeyValuePair<string, string>("User ID", ""));
                                }

                                if (rowPassword == -1)
                                {
                                    FillDataGridView(dgv, new KeyValuePair<string, string>("Password", ""));
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show("This key is already in the list", "ObviVo", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }
                }
                while (dialogResult == DialogResult.None);
            }
        }

        /// <summary>
        /// Thin wrapper, so every removal goes through one place.
        /// </summary>
        private void DeleteKeyValueFromDataGridView(DataGridView dgv, int rowIndexToDelete)
        {
            dgv.Rows.RemoveAt(rowIndexToDelete);
        }

        /// <summary>
        /// Edits the key and value of the selected appSettings row. The dialog is told whether the
        /// key is required. A changed key is refused when another row already has it, compared
        /// case-insensitively. A password value is stored in the tab's field in quoted form, and
        /// the grid shows "***".
        /// </summary>
        private void EditKeyValueToDataGridView(DataGridView dgv, Dictionary<string, string> dicList)
        {
            using (var editForm = new AddAndEditKeyValues(true))
            {
                var cell = dgv.SelectedCells;

                var required = false;
                var dgvSelectedKey = cell[0].Value.ToString();

                foreach (var defaultValue in dicList)
                {
                    if (dgvSelectedKey.ToLower().Equals(defaultValue.Key.ToLower()))
                    {
                        required = true;
                        break;
                    }
                }

                editForm.ShowCurrentValues(dgvSelectedKey, cell[1].Value.ToString(), required);

                DialogResult dialogResult;
                do
                {
                    dialogResult = editForm.ShowDialog(this);

                    if (dialogResult == DialogResult.OK)
                    {
                        var key = editForm.GetKey();
                        var value = editForm.GetValue();

                        var check = false;
                        // A change of case only, such as debug to Debug, skips the duplicate
                        // check.
                        if (dgvSelectedKey.ToLower() != key.ToLower())
                        {
                            foreach (DataGridViewRow item in dgv.Rows)
                            {
                                if (item.Cells[0].Value.ToString().ToLower().Equals(key.ToLower()) &&
                                    cell[0].Value.ToString() != key)
                                {
                                    check = true;
                                }
                            }
                        }

                        if (!check)
                        {
                            cell[0].Value = key;

                            // Doubles embedded single quotes, then wraps the value in quotes
                            // unless it already starts or ends with one. Example: it's becomes
                            // 'it''s', and abc becomes 'abc'.
                            if (key.Trim().ToLower().Equals("password"))
                            {
                                var correctedPassword = value;
                                correctedPassword = correctedPassword.Replace("'", "''");

                                if (!correctedPassword.Substring(0, 1).Equals("'") && !correctedPassword.Substring(correctedPassword.Length - 1, 1).Equals("'"))
                                {
                                    correctedPassword = "'" + correctedPassword + "'";
                                }

                                // The tab text decides which password field is set, so it must
                                // match the grid being edited.
                                if (tbConfig.SelectedTab.Text.ToLower().Equals("service"))
                                {
                                    _sqlServerPasswordService = correctedPassword;
                                }
                                else if (tbConfig.SelectedTab.Text.ToLower().Equals("website"))
                                {
                                    _sqlServerPasswordWebsite = correctedPassword;
                                }

                                cell[1].Value = "***";
                            }
                            else
                            {
                                cell[1].Value = value;
                            }
                        }
                        else
                        {
                            MessageBox.Show("This key is already in the list", "ObviVo", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }
                }
                while (dialogResult == DialogResult.None);
            }
        }

        /// <summary>
        /// Edits the selected connection string part. The offered keywords are those not used by
        /// other rows, and the selected row's own keyword stays so it can be kept. A password goes
        /// to the tab's field as entered, not quoted. Integrated Security changes add or remove
        /// credential rows as in the Add path.
        /// </summary>
        private void EditKeyValueToDataGridView_ConnectionString(DataGridView dgv, Dictionary<string, string> dicList)
        {
            var cell = dgv.SelectedCells;

            var integratedSecurity = false;

            Dictionary<string, string> dicSettings;
            if (_isSql.Value)
            {
                dicSettings = _SqlConnectionStringBuilderProperties.ToDictionary(k => k.Key, v => v.Value);
            }
            else
            {
                dicSettings = _SqlCEConnectionStringBuilderProperties.ToDictionary(k => k.Key, v => v.Value);
            }

            foreach (DataGridViewRow dgvRow in dgv.Rows)
            {
                var key = dicSettings.FirstOrDefault(v => v.Value == dgvRow.Cells[0].Value.ToString()).Key;

                // Keeps the selected row's keyword in the list while removing those of the other
                // rows.
                if (dgvRow.Cells[0].Value.ToString() != cell[0].Value.ToString() && key != null)
                {
                    dicSettings.Remove(key);
                }

                if (key != null && key.ToLower().Equals("integratedsecurity"))
                {
                    integratedSecurity = Convert.ToBoolean(dgvRow.Cells[1].Value);
                }
            }

            if (integratedSecurity)
            {
                dicSettings.Remove("UserID");
                dicSettings.Remove("Password");
            }

            using (var editForm = new AddAndEditKeyValues_ConnectionString(_isSql.Value, dicSettings, true))
            {
                var required = false;
                var dgvSelectedKey = cell[0].Value.ToString();

                foreach (var defaultValue in dicList)
                {
                    if (dgvSelectedKey.ToLower().Equals(defaultValue.Key.ToLower()))
                    {
                        required = true;
                        break;
                    }
                }

                editForm.ShowCurrentValues(dgvSelectedKey, cell[1].Value.ToString(), required);

                DialogResult dialogResult;

                do
                {
                    dialogResult = editForm.ShowDialog(this);

                    if (dialogResult == DialogResult.OK)
                    {
                        var key = editForm.GetKey();
                        var value = editForm.GetValue(key);

                        var check = false;
                        var rowUserID = -1;
                        var rowPassword = -1;

                        foreach (DataGridViewRow item in dgv.Rows)
                        {
                            if (item.Cells[0].Value.ToString().ToLower().Equals(key.ToLower()) &&
                                cell[0].Value.ToString() != key)
                            {
                                check = true;
                            }

                            if (item.Cells[0].Value.ToString().ToLower().Equals("user id"))
                            {
                                rowUserID = item.Index;
                            }

                            if (item.Cells[0].Value.ToString().ToLower().Equals("password"))
                            {
                                rowPassword = item.Index;
                            }
                        }

                        if (!check)
                        {
                            cell[0].Value = key;

                            // The real password is stored for GetNewConnectionStringSQL, and the
                            // grid shows only the mask.
                            if (key.ToLower().Equals("password"))
                            {
                                if (tbConfig.SelectedTab.Text.ToLower().Equals("service"))
                                {
                                    _sqlServerPasswordService = value;
                                }
                                else if (tbConfig.SelectedTab.Text.ToLower().Equals("website"))
                                {
                                    _sqlServerPasswordWebsite = value;
                                }

                                cell[1].Value = "***";
                            }
                            else
                            {
                                cell[1].Value = value;
                            }

                            // Checked on the row after it was edited, so a switch of integrated
                            // security to true or false takes effect at once.
                            if (cell[0].Value.ToString().ToLower().Equals("integrated security") && cell[1].Value.ToString().ToLower().Equals("true"))
                            {
                                if (rowUserID > -1)
                                {
                                    DeleteKeyValueFromDataGridView(dgv, rowUserID);
                                }

                                if (rowUserID < rowPassword)
                                {
                                    rowPassword--;
                                }

                                if (rowPassword > -1)
                                {
                                    DeleteKeyValueFromDataGridView(dgv, rowPassword);
                                }
                            }

                            if (cell[0].Value.ToString().ToLower().Equals("integrated security") && cell[1].Value.ToString().ToLower().Equals("false"))
                            {
                                if (rowUserID == -1)
                                {
                                    FillDataGridView(dgv, new KeyValuePair<string, string>("User ID", ""));
                                }

                                if (rowPassword == -1)
                                {
                                    FillDataGridView(dgv, new KeyValuePair<string, string>("Password", ""));
                                }
                            }

                        }
                        else
                        {
                            MessageBox.Show("This key is already in the list", "ObviVo", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }
                }
                while (dialogResult == DialogResult.None);
            }
        }

        /// <summary>
        /// Stops the named service if it is running, waits for Stopped, pauses, starts it and waits
        /// for Running. Each wait allows 60,000 ms, which is 60 seconds. Any exception, including a
        /// wait that times out, sets restarted to false. A service not found returns without
        /// touching the flag.
        /// </summary>
        private void RestartService(string serviceName, ref bool? restarted)
        {
            ServiceController service = null;

            try
            {
                service = ServiceController.GetServices().FirstOrDefault(s => s.ServiceName == serviceName);

                if (service == null)
                {
                    return;
                }

                var timeout = TimeSpan.FromMilliseconds(60000);

                // The status is compared by its enum name, for example
                // ServiceControllerStatus.Running gives "Running".
                if (service.Status.ToString().Equals("Running"))
                {
                    service.Stop();
                }

                service.WaitForStatus(ServiceControllerStatus.Stopped, timeout);
                // A one-second pause after the stop before the status is read again and the
                // service is started.
                Thread.Sleep(1000);

                if (service.Status.ToString().Equals("Stopped"))
                {
                    service.Start();
                }

                service.WaitForStatus(ServiceControllerStatus.Running, timeout);

                restarted = true;
            }
            catch (Exception)
            {
                if (serviceName.Equals("ralvorixservice"))
                {
                    MessageBox.Show("Something went wrong during the restart of the service.  Try to restart the service manually.", "ObviVo", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }

                restarted = false;
            }
        }

        /// <summary>
        /// Appends a row from a builder entry, whose value is an object. A key named password,
        /// trimmed and compared case-insensitively, stores its value in the selected tab's password
        /// field and shows "***". The row must therefore be added while its own tab is selected.
        /// </summary>
        private void FillDataGridView(DataGridView dgv, KeyValuePair<string, object> setting)
        {
            var nrow = dgv.Rows.Add();

            var row = dgv.Rows[nrow];
            var cellKey = row.Cells[dgv.Columns[0].Name];
            cellKey.Value = setting.Key;
            
            if (setting.Key.ToLower().Trim() == "password")
            {
                if (tbConfig.SelectedTab.Text.ToLower().Equals("service"))
                {
                    _sqlServerPasswordService = setting.Value.ToString();
                }
                else if (tbConfig.SelectedTab.Text.ToLower().Equals("website"))
                {
                    _sqlServerPasswordWebsite = setting.Value.ToString();
                }

                var cellValue = row.Cells[dgv.Columns[1].Name];
                cellValue.Value = "***";
            }
            else
            {
                var cellValue = row.Cells[dgv.Columns[1].Name];
                cellValue.Value = setting.Value;
            }
        }

        /// <summary>
        /// String overload of the same logic, used for appSettings, defaults and dialog results.
        /// The same rule applies: the password field chosen depends on the selected tab.
        /// </summary>
        private void FillDataGridView(DataGridView dgv, KeyValuePair<string, string> setting)
        {
            var nrow = dgv.Rows.Add();

            var row = dgv.Rows[nrow];
            var cellKey = row.Cells[dgv.Columns[0].Name];
            cellKey.Value = setting.Key;

            if (setting.Key.ToLower().Trim() == "password")
            {
                if (tbConfig.SelectedTab.Text.ToLower().Equals("service"))
                {
                    _sqlServerPasswordService = setting.Value.ToString();
                }
                else if (tbConfig.SelectedTab.Text.ToLower().Equals("website"))
                {
                    _sqlServerPasswordWebsite = setting.Value.ToString();
                }
                
                var cellValue = row.Cells[dgv.Columns[1].Name];
                cellValue.Value = "***";
            }
            else
            {
                var cellValue = row.Cells[dgv.Columns[1].Name];
                cellValue.Value = setting.Value;
            }
        }

        /// <summary>
        /// Loads the website tab when its grid is empty by selecting it and then the first tab.
        /// Each selection fires tbConfig_SelectedIndexChanged, which fills the grid and then swaps
        /// the working fields back. The handler resets the cursor, so the wait cursor is set again.
        /// </summary>
        private void FillSecondTab()
        {
            if (dgvConnectionstringWebsite.Rows.Count.Equals(0) && tbConfig.TabCount > 1)
            {
                tbConfig.SelectedIndex = 1;
                tbConfig.SelectedIndex = 0;
                Cursor = Cursors.WaitCursor;
            }
        }

        /// <summary>
        /// The only place, apart from tab switches and closing, where the selected tab's _config
        /// reaches its ...ToUse field. Call it before any save that writes that field.
        /// </summary>
        private void LinkCurrentConfig()
        {
            switch (tbConfig.SelectedTab.Text.ToLower())
            {
                case "service":
                    _configServiceToUse = _config;
                    break;
                case "website":
                    _configWebsiteToUse = _config;
                    break;
            }
        }

        /// <summary>
        /// With both configs present, collects every difference in user ID, stored password and
        /// data source into one warning and asks the user to confirm. No returns false. With one
        /// config, or no difference, it returns true without asking.
        /// </summary>
        private bool VerifyConnectionString()
        {
            if (_configServiceAvailable && _configWebsiteAvailable)
            {
                _messageToShow = string.Empty;

                if (!UsernameFromServiceAndWebsiteAreEqual())
                {
                    _messageToShow = "We noticed you're using a different user ID for service and website. \n" +
                                     "   User ID service: " + _userIDService + " \n" +
                                     "   User ID website: " + _userIDWebsite;
                }

                // Compares the stored passwords, because both grids show only "***".
                if (_sqlServerPasswordService != _sqlServerPasswordWebsite)
                {
                    if (_messageToShow != string.Empty)
                    {
                        _messageToShow += "\n\n";
                    }

                    _messageToShow += "We noticed you're using a different password for service and website.";
                }

                if (!DatasourceFromServiceAndWebsiteAreEqual())
                {
                    if (_messageToShow != string.Empty)
                    {
                        _messageToShow += "\n\n";
                    }

                    _messageToShow += "We noticed you're using a different datasource for service and website.  \n" +
                                      "   Data Source service: " + _datasourceService + " \n" +
                                      "   Data Source website: " + _datasourceWebsite;
                }

                if (_messageToShow != string.Empty && MessageBox.Show(_messageToShow + "\n\nAre you sure ?", "ObviVo", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                {
                    Cursor = Cursors.Default;
                    return false;
                }

                _messageToShow = string.Empty;
            }

            return true;
        }

        #region Generic methods

        /// <summary>
        /// Clears the file's read-only attribute so a later Save can write, then opens the file as
        /// a mapped exe configuration. FileInfo needs an existing file to change that attribute.
        /// </summary>
        public static Configuration Init(string configFilePath)
        {
            var info = new FileInfo(configFilePath);
            info.IsReadOnly = false;

            var fileMap = new ExeConfigurationFileMap
            {
                ExeConfigFilename = configFilePath
            };

            return ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
        }

        /// <summary>
        /// Re-indents XML through XDocument and keeps any declaration on its own first line. Input
        /// that does not parse is returned as given.
        /// </summary>
        private string FormatXml(string xml)
        {
            try
            {
                var doc = System.Xml.Linq.XDocument.Parse(xml);
                return (doc.Declaration != null ? doc.Declaration + "\r\n" : "") + doc.ToString();
            }
            catch (Exception)
            {
                return xml;
            }
        }

        /// <summary>
        /// Parses an XML string into a fresh document with external resources left unresolved. On a
        /// parse error, it shows a message and loads _config instead, so callers still get the last
        /// good XML.
        /// </summary>
        private XmlDocument LoadCurrentConfig(string configXml)
        {
            var newConfig = new XmlDocument();
            newConfig.XmlResolver = null;

            try
            {
                newConfig.LoadXml(configXml);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Invalid changes to the config file: " + ex.Message + "\n\nThe old config file will be reloaded", "ObviVo", MessageBoxButtons.OK, MessageBoxIcon.Error);

                newConfig.LoadXml(_config);
            }

            return newConfig;
        }

        /// <summary>
        /// Removes the last add element whose key attribute matches, compared case-insensitively.
        /// The value parameter plays no part in the match. The result is true only when the section
        /// is null.
        /// </summary>
        private static bool RemoveAppSettingFromConfigFile(XmlNode currentAppSettings, string key, string value)
        {
            if (currentAppSettings == null)
            {
                return true;
            }

            XmlNode selectedNode = null;

            foreach (XmlNode childNode in currentAppSettings.ChildNodes)
            {
                foreach (XmlAttribute childNodeAttribute in childNode.Attributes)
                {
                    if (childNodeAttribute.Name == "key" && childNodeAttribute.Value.ToLower() == key.ToLower())
                    {
                        selectedNode = childNode;
                    }
                }
            }

            if (selectedNode != null)
            {
                currentAppSettings.RemoveChild(selectedNode);
            }

            return false;
        }

        /// <summary>
        /// XmlNode.RemoveAll clears every child and attribute of appSettings in _config. Used
        /// before an import replaces the list.
        /// </summary>
        private void RemoveAppSettingsFromConfigFile()
        {
            var currentConfig = LoadCurrentConfig(_config);

            var currentAppSettings = currentConfig.SelectSingleNode("configuration/appSettings");

            currentAppSettings.RemoveAll();

            _config = currentConfig.InnerXml;
        }

        #endregion

        /// <summary>
        /// Builds, once per builder type, a map from each writable property to the name shown in
        /// the grid. It keeps only String, Boolean and Int32 properties, plus two SQL Server enums,
        /// declared on the builder itself. The map is re-created in ascending display-name order
        /// after each call.
        /// </summary>
        private void FillConnectionStringProperties()
        {
            try {
                // Create a dictionary with the properties and display name of SqlConnectionStringBuilder 
                if (_isSql.Value)
                {
                    if (_SqlConnectionStringBuilderProperties.Count == 0)
                    {
                        PropertyInfo[] properties = typeof(SqlConnectionStringBuilder).GetProperties();
                        foreach (PropertyInfo property in properties)
                        {
                            if (property.PropertyType.Name.Equals("String") || property.PropertyType.Name.Equals("Boolean") || property.PropertyType.Name.Equals("Int32") || property.PropertyType.Name.Equals("ApplicationIntent") || property.PropertyType.Name.Equals("PoolBlockingPeriod"))
                            {
                                if (property.CanWrite)
                                {
                                    // Excludes inherited members, for example ConnectionString,
                                    // which is declared on DbConnectionStringBuilder and would
                                    // otherwise pass the type and writability tests.
                                    if (property.DeclaringType.Name.Equals("SqlConnectionStringBuilder"))
                                    {
                                        // Mono's builder properties carry no DisplayName, and then the
                                        // builder's own keyword is the name shown in the grid.
                                        string displayName = AddAndEditKeyValues_ConnectionString.GetKeyword(typeof(SqlConnectionStringBuilder), property.Name);

                                        // When the property has a DisplayNameAttribute, its value
                                        // replaces the keyword.
                                        if (property.GetCustomAttributes(typeof(DisplayNameAttribute), true).Length > 0)
                                        {
                                            displayName = ((DisplayNameAttribute)property.GetCustomAttributes(typeof(DisplayNameAttribute), true)[0]).DisplayName;
                                        }


                                        _SqlConnectionStringBuilderProperties.Add(property.Name, displayName);
                                    }
                                }
                            }
                        }
                    }

                    // Re-inserts the entries in ascending display-name order.
                    _SqlConnectionStringBuilderProperties = (from entry in _SqlConnectionStringBuilderProperties orderby entry.Value ascending select entry).ToDictionary(x => x.Key, x => x.Value);
                }
                else
                {
                    if (_SqlCEConnectionStringBuilderProperties.Count == 0)
                    {
                        PropertyInfo[] properties = typeof(SqlCeConnectionStringBuilder).GetProperties();
                        foreach (PropertyInfo property in properties)
                        {
                            if (property.PropertyType.Name.Equals("String") || property.PropertyType.Name.Equals("Boolean") || property.PropertyType.Name.Equals("Int32"))
                            {
                                if (property.CanWrite)
                                {
                                    if (property.DeclaringType.Name.Equals("SqlCeConnectionStringBuilder"))
                                    {
                                        string displayName = property.Name;

                                        if (property.GetCustomAttributes(typeof(DisplayNameAttribute), true).Length > 0)
                                        {
                                            displayName = ((DisplayNameAttribute)property.GetCustomAttributes(typeof(DisplayNameAttribute), true)[0]).DisplayName;
                                        }

                                        _SqlCEConnectionStringBuilderProperties.Add(property.Name, displayName);
                                    }
                                }
                            }
                        }
                    }

                    _SqlCEConnectionStringBuilderProperties = (from entry in _SqlCEConnectionStringBuilderProperties orderby entry.Value ascending select entry).ToDictionary(x => x.Key, x => x.Value);
                }
            }
            catch (Exception)
            {
                // A failure leaves the map as far as it was filled. The dialogs then offer fewer
                // keywords.
                MessageBox.Show("The default connectionstring properties couldn't be loaded.", "ObviVo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region Menustrip methods

        /// <summary>
        /// Saves without the cross-tab warnings. Like the Save button, it loads the website tab and stores the
        /// selected tab's XML first, so both files are written from current data.
        /// </summary>
        private void tsmiSave_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;

            FillSecondTab();

            LinkCurrentConfig();

            var serviceSaved = SaveNewConfigService();
            var websiteSaved = SaveNewConfigWebsite();

            // When neither config was saved, no message is shown.
            if (serviceSaved && websiteSaved)
            {
                MessageBox.Show("The new configuration files are saved.\n\nThe service should be restarted manually.", "ObviVo",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (serviceSaved && !websiteSaved)
            {
                MessageBox.Show("The new configuration file is saved.\n\nThe service should be restarted manually.", "ObviVo",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (!serviceSaved && websiteSaved)
            {
                MessageBox.Show("The new configuration file is saved.", "ObviVo", MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
            }

            // The reminder on close applies even when this save wrote nothing.
            _serviceRestarted = false;

            Cursor = Cursors.Default;

        }

        /// <summary>
        /// Asks for confirmation, checks user ID and password differences with separate prompts,
        /// then saves only the service config and restarts the service when it is installed. The
        /// website file is not written here, and data sources are not compared.
        /// </summary>
        private void tsmiSaveAndRestart_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;

            var result = MessageBox.Show("Are you sure you want to restart?", "ObviVo", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);

            if (result == DialogResult.Yes)
            {
                // Same tab toggle as FillSecondTab, done only when the website grid is empty.
                if (dgvConnectionstringWebsite.Rows.Count.Equals(0))
                {
                    tbConfig.SelectedIndex = 1;
                    tbConfig.SelectedIndex = 0;
                }

                LinkCurrentConfig();

                // The first No returns before the password check.
                if (_configServiceAvailable && _configWebsiteAvailable && !UsernameFromServiceAndWebsiteAreEqual())
                {
                    result = MessageBox.Show("We noticed you're using a different user ID for service and website. \n\n" +
                                              " User ID service: " + _userIDService + " \n" +
                                              " User ID website: " + _userIDWebsite +
                                              "\n\n Are you sure?", "ObviVo", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                }

                if (result == DialogResult.No)
                {
                    Cursor = Cursors.Default;
                    return;
                }

                if (_configServiceAvailable && _configWebsiteAvailable && _sqlServerPasswordService != _sqlServerPasswordWebsite)
                {
                    result = MessageBox.Show("We noticed you're using a different password for service and website. \n\n" +
                                              " Are you sure?", "ObviVo", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                }

                if (result == DialogResult.No)
                {
                    Cursor = Cursors.Default;
                    return;
                }


                // A failed save, such as a failed connection test, skips the restart.
                if (_configServiceAvailable && SaveNewConfigService() && _ralvorixserviceAvailable)
                {
                    RestartService("ralvorixservice", ref _serviceRestarted);
                }
            }

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Writes the held XML text of each available config, not the grid summary that the Export
        /// button writes. The selected tab's latest edits reach these fields only through a tab
        /// switch, a save or LinkCurrentConfig.
        /// </summary>
        private void tsmiExport_Click(object sender, EventArgs e)
        {
            sfdExport.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            var result = sfdExport.ShowDialog();

            if (result == DialogResult.OK)
            {
                if (_configServiceAvailable && _configWebsiteAvailable)
                {
                    // Both documents go into one file, separated by a newline.
                    File.WriteAllText(sfdExport.FileName, _configServiceToUse + System.Environment.NewLine + _configWebsiteToUse);
                }
                else if (_configServiceAvailable && !_configWebsiteAvailable)
                {
                    File.WriteAllText(sfdExport.FileName, _configServiceToUse);
                }
                else if (!_configServiceAvailable && _configWebsiteAvailable)
                {
                    File.WriteAllText(sfdExport.FileName, _configWebsiteToUse);
                }
            }
        }

        /// <summary>
        /// Opens the help page with the shell's default handler. If that throws, it starts a
        /// browser executable with the same address.
        /// </summary>
        private void tsmiHowToUseThisTool_Click(object sender, EventArgs e)
        {
            var sInfo = new ProcessStartInfo("https://help.example/kb/211/how-to-use-the-configeditor-tool.html");

            try
            {
                Process.Start(sInfo);
            }
            catch (Exception)
            {
                Process.Start("iexplore.exe", sInfo.FileName);
            }
        }
        #endregion

        /// <summary>
        /// Replaces the first tab's appSettings with those in a chosen XML file. It reads
        /// appSetting elements under the first exportDebug element, each with key and value child
        /// elements. A missing key or value becomes an empty string, and any read error is reported
        /// in a message.
        /// </summary>
        private void tsmiImportAppSettings_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;

            // Selecting the first tab makes its grid and XML the active ones before anything is
            // cleared.
            tbConfig.SelectedIndex = 0;

            ofdImportAppSettings.Filter = "XML Files|*.xml";
            ofdImportAppSettings.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

            var dialogResult = ofdImportAppSettings.ShowDialog();

            if (dialogResult == DialogResult.OK)
            {
                try
                {
                    // The grid and the XML are both emptied first, so the imported list replaces
                    // the old one.
                    _dgvAppSettings.Rows.Clear();

                    RemoveAppSettingsFromConfigFile();

                    var doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.Load(ofdImportAppSettings.FileName);

                    doc.GetElementById("DefaultDebugOptions");
                    var exportDebugNodes = doc.GetElementsByTagName("exportDebug");

                    // Throws when the file has no exportDebug element, and the catch below reports
                    // it.
                    foreach (XmlElement item in exportDebugNodes[0].ChildNodes)
                    {
                        if (item.Name.Equals("appSetting"))
                        {
                            var key = string.Empty;
                            var value = string.Empty;

                            foreach (XmlElement child in item.ChildNodes)
                            {
                                if (child.Name.Equals("key"))
                                {
                                    key = child.InnerText;
                                }

                                if (child.Name.Equals("value"))
                                {
                                    value = child.InnerText;
                                }
                            }

                            FillDataGridView(_dgvAppSettings, new KeyValuePair<string, string>(key, value));

                            // Each entry is appended to the XML in _config, which is parsed again
                            // on each pass.
                            var currentConfig = LoadCurrentConfig(_config);

                            var currentAppSettings = currentConfig.SelectSingleNode("configuration/appSettings");

                            AddAppSettingToConfigFile(currentConfig, key, value, currentAppSettings);

                            _config = currentConfig.InnerXml;
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error: Could not read file from disk. Original error: " + ex.Message, "ObviVo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }

            Cursor = Cursors.Default;
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Replaces the active appSettings grid and XML with the service defaults. The row count is
        /// taken before the loop, so it removes that many rows. The defaults are then appended to
        /// the grid, and every grid row is written to the XML before _config is updated.
        /// </summary>
        private void btnAppSettingsServiceReset_Click(object sender, EventArgs e)
        {
            var currentConfig = LoadCurrentConfig(_config);
            var currentAppSettings = currentConfig.SelectSingleNode("configuration/appSettings");

            var amountofrows = _dgvAppSettings.Rows.Count;
            for (int i = 0; i < amountofrows; i++)
            {
                var rows = _dgvAppSettings.SelectedRows;

                DeleteKeyValueFromDataGridView(_dgvAppSettings, rows[0].Index);

                RemoveAppSettingFromConfigFile(currentAppSettings, rows[0].Cells[0].Value.ToString(), rows[0].Cells[1].Value.ToString());
            }

            // Rows are added directly rather than through FillDataGridView. The defaults hold no
            // password key, so no masking is needed.
            foreach (var defaultValue in dicDefaultAppSettingsService)
            {
                var nrow = _dgvAppSettings.Rows.Add();
                var row = _dgvAppSettings.Rows[nrow];

                var cellKey = row.Cells[_dgvAppSettings.Columns[0].Name];
                var cellValue = row.Cells[_dgvAppSettings.Columns[1].Name];

                cellKey.Value = defaultValue.Key;
                cellValue.Value = defaultValue.Value;
            }

            // Every row now in the grid is a default, so this writes the default appSettings into
            // the XML.
            amountofrows = _dgvAppSettings.Rows.Count;
            for (int i = 0; i < amountofrows; i++)
            {
                AddAppSettingToConfigFile(currentConfig, _dgvAppSettings[0, i].Value.ToString(), _dgvAppSettings[1, i].Value.ToString(), currentAppSettings);
            }

            _config = currentConfig.InnerXml;
        }

        /// <summary>
        /// Website version of the reset, using the website defaults. The XML is rebuilt from the
        /// grid in the same way.
        /// </summary>
        private void btnAppSettingsWebsiteReset_Click(object sender, EventArgs e)
        {
            var currentConfig = LoadCurrentConfig(_config);
            var currentAppSettings = currentConfig.SelectSingleNode("configuration/appSettings");

            var amountofrows = _dgvAppSettings.Rows.Count;
            for (int i = 0; i < amountofrows; i++)
            {
                var rows = _dgvAppSettings.SelectedRows;

                DeleteKeyValueFromDataGridView(_dgvAppSettings, rows[0].Index);

                RemoveAppSettingFromConfigFile(currentAppSettings, rows[0].Cells[0].Value.ToString(), rows[0].Cells[1].Value.ToString());
            }

            foreach (var defaultValue in dicDefaultAppSettingsWebsite)
            {
                var nrow = _dgvAppSettings.Rows.Add();
                var row = _dgvAppSettings.Rows[nrow];

                var cellKey = row.Cells[_dgvAppSettings.Columns[0].Name];
                var cellValue = row.Cells[_dgvAppSettings.Columns[1].Name];

                cellKey.Value = defaultValue.Key;
                cellValue.Value = defaultValue.Value;
            }

            for (int i = 0; i < _dgvAppSettings.Rows.Count; i++)
            {
                AddAppSettingToConfigFile(currentConfig, _dgvAppSettings[0, i].Value.ToString(), _dgvAppSettings[1, i].Value.ToString(), currentAppSettings);
            }

            _config = currentConfig.InnerXml;
        }

        /// <summary>
        /// Builds the export text: one line per row, indented, in the form "key: value". Rows whose
        /// key is exactly password in any letter case are left out. Example: Data Source=localhost
        /// gives "      Data Source: localhost".
        /// </summary>
        private string ReadDataInGridview(DataGridView datagridview)
        {
            string data = string.Empty;

            foreach (DataGridViewRow item in datagridview.Rows)
            {
                if (!item.Cells[0].Value.ToString().ToLower().Equals("password"))
                {
                    data += "      " + item.Cells[0].Value + ": " + item.Cells[1].Value + "\n";
                }
            }

            return data;
        }
    }
}
