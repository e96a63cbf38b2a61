namespace ObviVo
{
    partial class ConfigEditor
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigEditor));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.pbRalvorix = new System.Windows.Forms.PictureBox();
            this.sfdExport = new System.Windows.Forms.SaveFileDialog();
            this.btnSaveAndReset = new System.Windows.Forms.Button();
            this.tpWebsite = new System.Windows.Forms.TabPage();
            this.gbConnectionStringWebsite = new System.Windows.Forms.GroupBox();
            this.btnConnectionStringWebsiteEdit = new System.Windows.Forms.Button();
            this.btnConnectionStringWebsiteDelete = new System.Windows.Forms.Button();
            this.btnConnectionStringWebsiteAdd = new System.Windows.Forms.Button();
            this.dgvConnectionstringWebsite = new System.Windows.Forms.DataGridView();
            this.keyConnectionStringWebsite = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.valueConnectionStringWebsite = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gbAppSettingsWebsite = new System.Windows.Forms.GroupBox();
            this.btnAppSettingsWebsiteReset = new System.Windows.Forms.Button();
            this.dgvAppSettingsWebsite = new System.Windows.Forms.DataGridView();
            this.keyAppSettingWebsite = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.valueAppSettingWebsite = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnAppSettingsWebsiteDelete = new System.Windows.Forms.Button();
            this.btnAppSettingsWebsiteEdit = new System.Windows.Forms.Button();
            this.btnAppSettingsWebsiteAdd = new System.Windows.Forms.Button();
            this.tpService = new System.Windows.Forms.TabPage();
            this.gbConnectionStringService = new System.Windows.Forms.GroupBox();
            this.btnConnectionStringServiceEdit = new System.Windows.Forms.Button();
            this.btnConnectionStringServiceDelete = new System.Windows.Forms.Button();
            this.btnConnectionStringServiceAdd = new System.Windows.Forms.Button();
            this.dgvConnectionstringService = new System.Windows.Forms.DataGridView();
            this.Key = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gbAppSettingsService = new System.Windows.Forms.GroupBox();
            this.btnAppSettingsServiceReset = new System.Windows.Forms.Button();
            this.dgvAppSettingsService = new System.Windows.Forms.DataGridView();
            this.keyAppSettingService = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.valueAppSettingService = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnAppSettingsServiceDelete = new System.Windows.Forms.Button();
            this.btnAppSettingsServiceEdit = new System.Windows.Forms.Button();
            this.btnAppSettingsServiceAdd = new System.Windows.Forms.Button();
            this.tbConfig = new System.Windows.Forms.TabControl();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsddbSave = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiSave = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSaveAndRestart = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiExport = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsddbAdvanced = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiImportAppSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.tsddbHelp = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiHowToUseThisTool = new System.Windows.Forms.ToolStripMenuItem();
            this.ofdImportAppSettings = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.pbRalvorix)).BeginInit();
            this.tpWebsite.SuspendLayout();
            this.gbConnectionStringWebsite.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvConnectionstringWebsite)).BeginInit();
            this.gbAppSettingsWebsite.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAppSettingsWebsite)).BeginInit();
            this.tpService.SuspendLayout();
            this.gbConnectionStringService.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvConnectionstringService)).BeginInit();
            this.gbAppSettingsService.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAppSettingsService)).BeginInit();
            this.tbConfig.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnExport
            // 
            this.btnExport.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnExport.Location = new System.Drawing.Point(530, 500);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(75, 27);
            this.btnExport.TabIndex = 32;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnSave.Location = new System.Drawing.Point(286, 500);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(57, 27);
            this.btnSave.TabIndex = 20;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // pbRalvorix
            // 
            this.pbRalvorix.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.pbRalvorix.BackColor = System.Drawing.Color.Transparent;
            this.pbRalvorix.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbRalvorix.BackgroundImage")));
            this.pbRalvorix.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbRalvorix.Location = new System.Drawing.Point(-49, 533);
            this.pbRalvorix.Name = "pbRalvorix";
            this.pbRalvorix.Size = new System.Drawing.Size(721, 56);
            this.pbRalvorix.TabIndex = 0;
            this.pbRalvorix.TabStop = false;
            // 
            // sfdExport
            // 
            this.sfdExport.FileName = "ConfigExport";
            this.sfdExport.Filter = "XML-File | *.xml";
            this.sfdExport.InitialDirectory = "System.Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments)";
            // 
            // btnSaveAndReset
            // 
            this.btnSaveAndReset.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnSaveAndReset.Location = new System.Drawing.Point(349, 500);
            this.btnSaveAndReset.Name = "btnSaveAndReset";
            this.btnSaveAndReset.Size = new System.Drawing.Size(176, 27);
            this.btnSaveAndReset.TabIndex = 31;
            this.btnSaveAndReset.Text = "Save configs and restart service";
            this.btnSaveAndReset.UseVisualStyleBackColor = true;
            this.btnSaveAndReset.Click += new System.EventHandler(this.btnSaveAndReset_Click);
            // 
            // tpWebsite
            // 
            this.tpWebsite.Controls.Add(this.gbConnectionStringWebsite);
            this.tpWebsite.Controls.Add(this.gbAppSettingsWebsite);
            this.tpWebsite.Location = new System.Drawing.Point(4, 22);
            this.tpWebsite.Name = "tpWebsite";
            this.tpWebsite.Padding = new System.Windows.Forms.Padding(3);
            this.tpWebsite.Size = new System.Drawing.Size(602, 440);
            this.tpWebsite.TabIndex = 1;
            this.tpWebsite.Text = "Website";
            this.tpWebsite.UseVisualStyleBackColor = true;
            // 
            // gbConnectionStringWebsite
            // 
            this.gbConnectionStringWebsite.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbConnectionStringWebsite.Controls.Add(this.btnConnectionStringWebsiteEdit);
            this.gbConnectionStringWebsite.Controls.Add(this.btnConnectionStringWebsiteDelete);
            this.gbConnectionStringWebsite.Controls.Add(this.btnConnectionStringWebsiteAdd);
            this.gbConnectionStringWebsite.Controls.Add(this.dgvConnectionstringWebsite);
            this.gbConnectionStringWebsite.Location = new System.Drawing.Point(0, 6);
            this.gbConnectionStringWebsite.Name = "gbConnectionStringWebsite";
            this.gbConnectionStringWebsite.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gbConnectionStringWebsite.Size = new System.Drawing.Size(600, 210);
            this.gbConnectionStringWebsite.TabIndex = 13;
            this.gbConnectionStringWebsite.TabStop = false;
            this.gbConnectionStringWebsite.Text = "ConnectionString";
            // 
            // btnConnectionStringWebsiteEdit
            // 
            this.btnConnectionStringWebsiteEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConnectionStringWebsiteEdit.Location = new System.Drawing.Point(519, 39);
            this.btnConnectionStringWebsiteEdit.Name = "btnConnectionStringWebsiteEdit";
            this.btnConnectionStringWebsiteEdit.Size = new System.Drawing.Size(75, 23);
            this.btnConnectionStringWebsiteEdit.TabIndex = 24;
            this.btnConnectionStringWebsiteEdit.Text = "Edit";
            this.btnConnectionStringWebsiteEdit.UseVisualStyleBackColor = true;
            this.btnConnectionStringWebsiteEdit.Click += new System.EventHandler(this.ConnectionStringEdit);
            // 
            // btnConnectionStringWebsiteDelete
            // 
            this.btnConnectionStringWebsiteDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConnectionStringWebsiteDelete.Location = new System.Drawing.Point(519, 64);
            this.btnConnectionStringWebsiteDelete.Name = "btnConnectionStringWebsiteDelete";
            this.btnConnectionStringWebsiteDelete.Size = new System.Drawing.Size(75, 23);
            this.btnConnectionStringWebsiteDelete.TabIndex = 22;
            this.btnConnectionStringWebsiteDelete.Text = "Delete";
            this.btnConnectionStringWebsiteDelete.UseVisualStyleBackColor = true;
            this.btnConnectionStringWebsiteDelete.Click += new System.EventHandler(this.ConnectionStringDelete);
            // 
            // btnConnectionStringWebsiteAdd
            // 
            this.btnConnectionStringWebsiteAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConnectionStringWebsiteAdd.Location = new System.Drawing.Point(519, 14);
            this.btnConnectionStringWebsiteAdd.Name = "btnConnectionStringWebsiteAdd";
            this.btnConnectionStringWebsiteAdd.Size = new System.Drawing.Size(75, 23);
            this.btnConnectionStringWebsiteAdd.TabIndex = 21;
            this.btnConnectionStringWebsiteAdd.Text = "Add";
            this.btnConnectionStringWebsiteAdd.UseVisualStyleBackColor = true;
            this.btnConnectionStringWebsiteAdd.Click += new System.EventHandler(this.ConnectionStringAdd);
            // 
            // dgvConnectionstringWebsite
            // 
            this.dgvConnectionstringWebsite.AllowUserToAddRows = false;
            this.dgvConnectionstringWebsite.AllowUserToDeleteRows = false;
            this.dgvConnectionstringWebsite.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvConnectionstringWebsite.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvConnectionstringWebsite.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvConnectionstringWebsite.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvConnectionstringWebsite.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvConnectionstringWebsite.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvConnectionstringWebsite.ColumnHeadersVisible = false;
            this.dgvConnectionstringWebsite.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.keyConnectionStringWebsite,
            this.valueConnectionStringWebsite});
            this.dgvConnectionstringWebsite.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvConnectionstringWebsite.EnableHeadersVisualStyles = false;
            this.dgvConnectionstringWebsite.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvConnectionstringWebsite.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dgvConnectionstringWebsite.Location = new System.Drawing.Point(6, 17);
            this.dgvConnectionstringWebsite.MultiSelect = false;
            this.dgvConnectionstringWebsite.Name = "dgvConnectionstringWebsite";
            this.dgvConnectionstringWebsite.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.dgvConnectionstringWebsite.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvConnectionstringWebsite.RowHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvConnectionstringWebsite.RowHeadersWidth = 24;
            this.dgvConnectionstringWebsite.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvConnectionstringWebsite.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.dgvConnectionstringWebsite.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvConnectionstringWebsite.Size = new System.Drawing.Size(504, 187);
            this.dgvConnectionstringWebsite.TabIndex = 15;
            // 
            // keyConnectionStringWebsite
            // 
            this.keyConnectionStringWebsite.HeaderText = "Name";
            this.keyConnectionStringWebsite.Name = "keyConnectionStringWebsite";
            this.keyConnectionStringWebsite.ReadOnly = true;
            this.keyConnectionStringWebsite.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.keyConnectionStringWebsite.Width = 5;
            // 
            // valueConnectionStringWebsite
            // 
            this.valueConnectionStringWebsite.HeaderText = "Value";
            this.valueConnectionStringWebsite.Name = "valueConnectionStringWebsite";
            this.valueConnectionStringWebsite.ReadOnly = true;
            this.valueConnectionStringWebsite.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.valueConnectionStringWebsite.Width = 5;
            // 
            // gbAppSettingsWebsite
            // 
            this.gbAppSettingsWebsite.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbAppSettingsWebsite.Controls.Add(this.btnAppSettingsWebsiteReset);
            this.gbAppSettingsWebsite.Controls.Add(this.dgvAppSettingsWebsite);
            this.gbAppSettingsWebsite.Controls.Add(this.btnAppSettingsWebsiteDelete);
            this.gbAppSettingsWebsite.Controls.Add(this.btnAppSettingsWebsiteEdit);
            this.gbAppSettingsWebsite.Controls.Add(this.btnAppSettingsWebsiteAdd);
            this.gbAppSettingsWebsite.Location = new System.Drawing.Point(2, 222);
            this.gbAppSettingsWebsite.Name = "gbAppSettingsWebsite";
            this.gbAppSettingsWebsite.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gbAppSettingsWebsite.Size = new System.Drawing.Size(600, 210);
            this.gbAppSettingsWebsite.TabIndex = 14;
            this.gbAppSettingsWebsite.TabStop = false;
            this.gbAppSettingsWebsite.Text = "appSettings";
            // 
            // btnAppSettingsWebsiteReset
            // 
            this.btnAppSettingsWebsiteReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAppSettingsWebsiteReset.Location = new System.Drawing.Point(494, 181);
            this.btnAppSettingsWebsiteReset.Name = "btnAppSettingsWebsiteReset";
            this.btnAppSettingsWebsiteReset.Size = new System.Drawing.Size(100, 23);
            this.btnAppSettingsWebsiteReset.TabIndex = 29;
            this.btnAppSettingsWebsiteReset.Text = "Reset to default";
            this.btnAppSettingsWebsiteReset.UseVisualStyleBackColor = true;
            this.btnAppSettingsWebsiteReset.Click += new System.EventHandler(this.btnAppSettingsWebsiteReset_Click);
            // 
            // dgvAppSettingsWebsite
            // 
            this.dgvAppSettingsWebsite.AllowUserToAddRows = false;
            this.dgvAppSettingsWebsite.AllowUserToDeleteRows = false;
            this.dgvAppSettingsWebsite.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvAppSettingsWebsite.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvAppSettingsWebsite.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvAppSettingsWebsite.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvAppSettingsWebsite.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvAppSettingsWebsite.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAppSettingsWebsite.ColumnHeadersVisible = false;
            this.dgvAppSettingsWebsite.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.keyAppSettingWebsite,
            this.valueAppSettingWebsite});
            this.dgvAppSettingsWebsite.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvAppSettingsWebsite.EnableHeadersVisualStyles = false;
            this.dgvAppSettingsWebsite.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvAppSettingsWebsite.Location = new System.Drawing.Point(6, 17);
            this.dgvAppSettingsWebsite.MultiSelect = false;
            this.dgvAppSettingsWebsite.Name = "dgvAppSettingsWebsite";
            this.dgvAppSettingsWebsite.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.dgvAppSettingsWebsite.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvAppSettingsWebsite.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvAppSettingsWebsite.RowHeadersWidth = 24;
            this.dgvAppSettingsWebsite.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvAppSettingsWebsite.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.dgvAppSettingsWebsite.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvAppSettingsWebsite.Size = new System.Drawing.Size(486, 187);
            this.dgvAppSettingsWebsite.TabIndex = 28;
            // 
            // keyAppSettingWebsite
            // 
            this.keyAppSettingWebsite.HeaderText = "Name";
            this.keyAppSettingWebsite.Name = "keyAppSettingWebsite";
            this.keyAppSettingWebsite.ReadOnly = true;
            this.keyAppSettingWebsite.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.keyAppSettingWebsite.Width = 5;
            // 
            // valueAppSettingWebsite
            // 
            this.valueAppSettingWebsite.HeaderText = "Value";
            this.valueAppSettingWebsite.Name = "valueAppSettingWebsite";
            this.valueAppSettingWebsite.ReadOnly = true;
            this.valueAppSettingWebsite.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.valueAppSettingWebsite.Width = 5;
            // 
            // btnAppSettingsWebsiteDelete
            // 
            this.btnAppSettingsWebsiteDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAppSettingsWebsiteDelete.Location = new System.Drawing.Point(519, 64);
            this.btnAppSettingsWebsiteDelete.Name = "btnAppSettingsWebsiteDelete";
            this.btnAppSettingsWebsiteDelete.Size = new System.Drawing.Size(75, 23);
            this.btnAppSettingsWebsiteDelete.TabIndex = 26;
            this.btnAppSettingsWebsiteDelete.Text = "Delete";
            this.btnAppSettingsWebsiteDelete.UseVisualStyleBackColor = true;
            this.btnAppSettingsWebsiteDelete.Click += new System.EventHandler(this.DeleteAppSetting);
            // 
            // btnAppSettingsWebsiteEdit
            // 
            this.btnAppSettingsWebsiteEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAppSettingsWebsiteEdit.Location = new System.Drawing.Point(519, 39);
            this.btnAppSettingsWebsiteEdit.Name = "btnAppSettingsWebsiteEdit";
            this.btnAppSettingsWebsiteEdit.Size = new System.Drawing.Size(75, 23);
            this.btnAppSettingsWebsiteEdit.TabIndex = 25;
            this.btnAppSettingsWebsiteEdit.Text = "Edit";
            this.btnAppSettingsWebsiteEdit.UseVisualStyleBackColor = true;
            this.btnAppSettingsWebsiteEdit.Click += new System.EventHandler(this.EditAppSetting);
            // 
            // btnAppSettingsWebsiteAdd
            // 
            this.btnAppSettingsWebsiteAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAppSettingsWebsiteAdd.Location = new System.Drawing.Point(519, 14);
            this.btnAppSettingsWebsiteAdd.Name = "btnAppSettingsWebsiteAdd";
            this.btnAppSettingsWebsiteAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAppSettingsWebsiteAdd.TabIndex = 24;
            this.btnAppSettingsWebsiteAdd.Text = "Add";
            this.btnAppSettingsWebsiteAdd.UseVisualStyleBackColor = true;
            this.btnAppSettingsWebsiteAdd.Click += new System.EventHandler(this.AddAppSetting);
            // 
            // tpService
            // 
            this.tpService.Controls.Add(this.gbConnectionStringService);
            this.tpService.Controls.Add(this.gbAppSettingsService);
            this.tpService.Location = new System.Drawing.Point(4, 22);
            this.tpService.Name = "tpService";
            this.tpService.Padding = new System.Windows.Forms.Padding(3);
            this.tpService.Size = new System.Drawing.Size(602, 440);
            this.tpService.TabIndex = 0;
            this.tpService.Text = "Service";
            this.tpService.UseVisualStyleBackColor = true;
            // 
            // gbConnectionStringService
            // 
            this.gbConnectionStringService.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbConnectionStringService.Controls.Add(this.btnConnectionStringServiceEdit);
            this.gbConnectionStringService.Controls.Add(this.btnConnectionStringServiceDelete);
            this.gbConnectionStringService.Controls.Add(this.btnConnectionStringServiceAdd);
            this.gbConnectionStringService.Controls.Add(this.dgvConnectionstringService);
            this.gbConnectionStringService.Location = new System.Drawing.Point(0, 6);
            this.gbConnectionStringService.Name = "gbConnectionStringService";
            this.gbConnectionStringService.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gbConnectionStringService.Size = new System.Drawing.Size(600, 210);
            this.gbConnectionStringService.TabIndex = 14;
            this.gbConnectionStringService.TabStop = false;
            this.gbConnectionStringService.Text = "ConnectionString";
            // 
            // btnConnectionStringServiceEdit
            // 
            this.btnConnectionStringServiceEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConnectionStringServiceEdit.Location = new System.Drawing.Point(519, 39);
            this.btnConnectionStringServiceEdit.Name = "btnConnectionStringServiceEdit";
            this.btnConnectionStringServiceEdit.Size = new System.Drawing.Size(75, 23);
            this.btnConnectionStringServiceEdit.TabIndex = 20;
            this.btnConnectionStringServiceEdit.Text = "Edit";
            this.btnConnectionStringServiceEdit.UseVisualStyleBackColor = true;
            this.btnConnectionStringServiceEdit.Click += new System.EventHandler(this.ConnectionStringEdit);
            // 
            // btnConnectionStringServiceDelete
            // 
            this.btnConnectionStringServiceDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConnectionStringServiceDelete.Location = new System.Drawing.Point(519, 64);
            this.btnConnectionStringServiceDelete.Name = "btnConnectionStringServiceDelete";
            this.btnConnectionStringServiceDelete.Size = new System.Drawing.Size(75, 23);
            this.btnConnectionStringServiceDelete.TabIndex = 17;
            this.btnConnectionStringServiceDelete.Text = "Delete";
            this.btnConnectionStringServiceDelete.UseVisualStyleBackColor = true;
            this.btnConnectionStringServiceDelete.Click += new System.EventHandler(this.ConnectionStringDelete);
            // 
            // btnConnectionStringServiceAdd
            // 
            this.btnConnectionStringServiceAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConnectionStringServiceAdd.Location = new System.Drawing.Point(519, 14);
            this.btnConnectionStringServiceAdd.Name = "btnConnectionStringServiceAdd";
            this.btnConnectionStringServiceAdd.Size = new System.Drawing.Size(75, 23);
            this.btnConnectionStringServiceAdd.TabIndex = 15;
            this.btnConnectionStringServiceAdd.Text = "Add";
            this.btnConnectionStringServiceAdd.UseVisualStyleBackColor = true;
            this.btnConnectionStringServiceAdd.Click += new System.EventHandler(this.ConnectionStringAdd);
            // 
            // dgvConnectionstringService
            // 
            this.dgvConnectionstringService.AllowUserToAddRows = false;
            this.dgvConnectionstringService.AllowUserToDeleteRows = false;
            this.dgvConnectionstringService.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvConnectionstringService.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvConnectionstringService.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvConnectionstringService.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvConnectionstringService.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvConnectionstringService.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvConnectionstringService.ColumnHeadersVisible = false;
            this.dgvConnectionstringService.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Key,
            this.Value});
            this.dgvConnectionstringService.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvConnectionstringService.EnableHeadersVisualStyles = false;
            this.dgvConnectionstringService.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvConnectionstringService.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dgvConnectionstringService.Location = new System.Drawing.Point(6, 17);
            this.dgvConnectionstringService.MultiSelect = false;
            this.dgvConnectionstringService.Name = "dgvConnectionstringService";
            this.dgvConnectionstringService.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.dgvConnectionstringService.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvConnectionstringService.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvConnectionstringService.RowHeadersWidth = 24;
            this.dgvConnectionstringService.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvConnectionstringService.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.White;
            this.dgvConnectionstringService.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            this.dgvConnectionstringService.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.dgvConnectionstringService.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvConnectionstringService.Size = new System.Drawing.Size(486, 187);
            this.dgvConnectionstringService.TabIndex = 14;
            // 
            // Key
            // 
            this.Key.HeaderText = "Name";
            this.Key.Name = "Key";
            this.Key.ReadOnly = true;
            this.Key.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Key.Width = 5;
            // 
            // Value
            // 
            this.Value.HeaderText = "Value";
            this.Value.Name = "Value";
            this.Value.ReadOnly = true;
            this.Value.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Value.Width = 5;
            // 
            // gbAppSettingsService
            // 
            this.gbAppSettingsService.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbAppSettingsService.Controls.Add(this.btnAppSettingsServiceReset);
            this.gbAppSettingsService.Controls.Add(this.dgvAppSettingsService);
            this.gbAppSettingsService.Controls.Add(this.btnAppSettingsServiceDelete);
            this.gbAppSettingsService.Controls.Add(this.btnAppSettingsServiceEdit);
            this.gbAppSettingsService.Controls.Add(this.btnAppSettingsServiceAdd);
            this.gbAppSettingsService.Location = new System.Drawing.Point(2, 222);
            this.gbAppSettingsService.Name = "gbAppSettingsService";
            this.gbAppSettingsService.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gbAppSettingsService.Size = new System.Drawing.Size(600, 210);
            this.gbAppSettingsService.TabIndex = 13;
            this.gbAppSettingsService.TabStop = false;
            this.gbAppSettingsService.Text = "appSettings";
            // 
            // btnAppSettingsServiceReset
            // 
            this.btnAppSettingsServiceReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAppSettingsServiceReset.Location = new System.Drawing.Point(494, 181);
            this.btnAppSettingsServiceReset.Name = "btnAppSettingsServiceReset";
            this.btnAppSettingsServiceReset.Size = new System.Drawing.Size(100, 23);
            this.btnAppSettingsServiceReset.TabIndex = 20;
            this.btnAppSettingsServiceReset.Text = "Reset to default";
            this.btnAppSettingsServiceReset.UseVisualStyleBackColor = true;
            this.btnAppSettingsServiceReset.Click += new System.EventHandler(this.btnAppSettingsServiceReset_Click);
            // 
            // dgvAppSettingsService
            // 
            this.dgvAppSettingsService.AllowUserToAddRows = false;
            this.dgvAppSettingsService.AllowUserToDeleteRows = false;
            this.dgvAppSettingsService.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvAppSettingsService.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvAppSettingsService.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvAppSettingsService.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvAppSettingsService.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvAppSettingsService.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAppSettingsService.ColumnHeadersVisible = false;
            this.dgvAppSettingsService.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.keyAppSettingService,
            this.valueAppSettingService});
            this.dgvAppSettingsService.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvAppSettingsService.EnableHeadersVisualStyles = false;
            this.dgvAppSettingsService.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvAppSettingsService.Location = new System.Drawing.Point(6, 17);
            this.dgvAppSettingsService.MultiSelect = false;
            this.dgvAppSettingsService.Name = "dgvAppSettingsService";
            this.dgvAppSettingsService.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.dgvAppSettingsService.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvAppSettingsService.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvAppSettingsService.RowHeadersWidth = 24;
            this.dgvAppSettingsService.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvAppSettingsService.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.dgvAppSettingsService.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvAppSettingsService.Size = new System.Drawing.Size(486, 187);
            this.dgvAppSettingsService.TabIndex = 19;
            // 
            // keyAppSettingService
            // 
            this.keyAppSettingService.HeaderText = "Name";
            this.keyAppSettingService.Name = "keyAppSettingService";
            this.keyAppSettingService.ReadOnly = true;
            this.keyAppSettingService.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.keyAppSettingService.Width = 5;
            // 
            // valueAppSettingService
            // 
            this.valueAppSettingService.HeaderText = "Value";
            this.valueAppSettingService.Name = "valueAppSettingService";
            this.valueAppSettingService.ReadOnly = true;
            this.valueAppSettingService.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.valueAppSettingService.Width = 5;
            // 
            // btnAppSettingsServiceDelete
            // 
            this.btnAppSettingsServiceDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAppSettingsServiceDelete.Location = new System.Drawing.Point(519, 64);
            this.btnAppSettingsServiceDelete.Name = "btnAppSettingsServiceDelete";
            this.btnAppSettingsServiceDelete.Size = new System.Drawing.Size(75, 23);
            this.btnAppSettingsServiceDelete.TabIndex = 10;
            this.btnAppSettingsServiceDelete.Text = "Delete";
            this.btnAppSettingsServiceDelete.UseVisualStyleBackColor = true;
            this.btnAppSettingsServiceDelete.Click += new System.EventHandler(this.DeleteAppSetting);
            // 
            // btnAppSettingsServiceEdit
            // 
            this.btnAppSettingsServiceEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAppSettingsServiceEdit.Location = new System.Drawing.Point(519, 39);
            this.btnAppSettingsServiceEdit.Name = "btnAppSettingsServiceEdit";
            this.btnAppSettingsServiceEdit.Size = new System.Drawing.Size(75, 23);
            this.btnAppSettingsServiceEdit.TabIndex = 9;
            this.btnAppSettingsServiceEdit.Text = "Edit";
            this.btnAppSettingsServiceEdit.UseVisualStyleBackColor = true;
            this.btnAppSettingsServiceEdit.Click += new System.EventHandler(this.EditAppSetting);
            // 
            // btnAppSettingsServiceAdd
            // 
            this.btnAppSettingsServiceAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAppSettingsServiceAdd.Location = new System.Drawing.Point(519, 14);
            this.btnAppSettingsServiceAdd.Name = "btnAppSettingsServiceAdd";
            this.btnAppSettingsServiceAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAppSettingsServiceAdd.TabIndex = 8;
            this.btnAppSettingsServiceAdd.Text = "Add";
            this.btnAppSettingsServiceAdd.UseVisualStyleBackColor = true;
            this.btnAppSettingsServiceAdd.Click += new System.EventHandler(this.AddAppSetting);
            // 
            // tbConfig
            // 
            this.tbConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbConfig.Controls.Add(this.tpService);
            this.tbConfig.Controls.Add(this.tpWebsite);
            this.tbConfig.ItemSize = new System.Drawing.Size(48, 18);
            this.tbConfig.Location = new System.Drawing.Point(2, 28);
            this.tbConfig.Name = "tbConfig";
            this.tbConfig.SelectedIndex = 0;
            this.tbConfig.Size = new System.Drawing.Size(610, 466);
            this.tbConfig.TabIndex = 1;
            this.tbConfig.SelectedIndexChanged += new System.EventHandler(this.tbConfig_SelectedIndexChanged);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsddbSave,
            this.tsddbAdvanced,
            this.tsddbHelp});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(612, 25);
            this.toolStrip1.TabIndex = 33;
            this.toolStrip1.Text = "tsMenuBar";
            // 
            // tsddbSave
            // 
            this.tsddbSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsddbSave.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSave,
            this.tsmiSaveAndRestart,
            this.tsmiExport,
            this.exitToolStripMenuItem});
            this.tsddbSave.Image = ((System.Drawing.Image)(resources.GetObject("tsddbSave.Image")));
            this.tsddbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsddbSave.Name = "tsddbSave";
            this.tsddbSave.Size = new System.Drawing.Size(38, 22);
            this.tsddbSave.Text = "File";
            // 
            // tsmiSave
            // 
            this.tsmiSave.Name = "tsmiSave";
            this.tsmiSave.Size = new System.Drawing.Size(107, 22);
            this.tsmiSave.Text = "Save";
            this.tsmiSave.Click += new System.EventHandler(this.tsmiSave_Click);
            // 
            // tsmiSaveAndRestart
            // 
            this.tsmiSaveAndRestart.Name = "tsmiSaveAndRestart";
            this.tsmiSaveAndRestart.Size = new System.Drawing.Size(238, 22);
            this.tsmiSaveAndRestart.Text = "Save configs and restart service";
            this.tsmiSaveAndRestart.Click += new System.EventHandler(this.tsmiSaveAndRestart_Click);
            // 
            // tsmiExport
            // 
            this.tsmiExport.Name = "tsmiExport";
            this.tsmiExport.Size = new System.Drawing.Size(107, 22);
            this.tsmiExport.Text = "Export";
            this.tsmiExport.Click += new System.EventHandler(this.tsmiExport_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // tsddbAdvanced
            // 
            this.tsddbAdvanced.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsddbAdvanced.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiImportAppSettings});
            this.tsddbAdvanced.Image = ((System.Drawing.Image)(resources.GetObject("tsddbAdvanced.Image")));
            this.tsddbAdvanced.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsddbAdvanced.Name = "tsddbAdvanced";
            this.tsddbAdvanced.Size = new System.Drawing.Size(73, 22);
            this.tsddbAdvanced.Text = "Advanced";
            // 
            // tsmiImportAppSettings
            // 
            this.tsmiImportAppSettings.Name = "tsmiImportAppSettings";
            this.tsmiImportAppSettings.Size = new System.Drawing.Size(175, 22);
            this.tsmiImportAppSettings.Text = "Import appSettings";
            this.tsmiImportAppSettings.Click += new System.EventHandler(this.tsmiImportAppSettings_Click);
            // 
            // tsddbHelp
            // 
            this.tsddbHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsddbHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiHowToUseThisTool});
            this.tsddbHelp.Image = ((System.Drawing.Image)(resources.GetObject("tsddbHelp.Image")));
            this.tsddbHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsddbHelp.Name = "tsddbHelp";
            this.tsddbHelp.Size = new System.Drawing.Size(45, 22);
            this.tsddbHelp.Text = "Help";
            // 
            // tsmiHowToUseThisTool
            // 
            this.tsmiHowToUseThisTool.Name = "tsmiHowToUseThisTool";
            this.tsmiHowToUseThisTool.Size = new System.Drawing.Size(180, 22);
            this.tsmiHowToUseThisTool.Text = "How to use this tool";
            this.tsmiHowToUseThisTool.Click += new System.EventHandler(this.tsmiHowToUseThisTool_Click);
            // 
            // ofdImportAppSettings
            // 
            this.ofdImportAppSettings.FileName = "DebugOptions";
            this.ofdImportAppSettings.InitialDirectory = "System.Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments)";
            // 
            // ConfigEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(612, 589);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.btnSaveAndReset);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.tbConfig);
            this.Controls.Add(this.pbRalvorix);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "ConfigEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ObviVo";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConfigEditor_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pbRalvorix)).EndInit();
            this.tpWebsite.ResumeLayout(false);
            this.gbConnectionStringWebsite.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvConnectionstringWebsite)).EndInit();
            this.gbAppSettingsWebsite.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAppSettingsWebsite)).EndInit();
            this.tpService.ResumeLayout(false);
            this.gbConnectionStringService.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvConnectionstringService)).EndInit();
            this.gbAppSettingsService.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAppSettingsService)).EndInit();
            this.tbConfig.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pbRalvorix;
        private System.Windows.Forms.SaveFileDialog sfdExport;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnSaveAndReset;
        private System.Windows.Forms.TabPage tpWebsite;
        private System.Windows.Forms.GroupBox gbConnectionStringWebsite;
        private System.Windows.Forms.Button btnConnectionStringWebsiteEdit;
        private System.Windows.Forms.Button btnConnectionStringWebsiteDelete;
        private System.Windows.Forms.Button btnConnectionStringWebsiteAdd;
        private System.Windows.Forms.DataGridView dgvConnectionstringWebsite;
        private System.Windows.Forms.DataGridViewTextBoxColumn keyConnectionStringWebsite;
        private System.Windows.Forms.DataGridViewTextBoxColumn valueConnectionStringWebsite;
        private System.Windows.Forms.GroupBox gbAppSettingsWebsite;
        private System.Windows.Forms.DataGridView dgvAppSettingsWebsite;
        private System.Windows.Forms.Button btnAppSettingsWebsiteDelete;
        private System.Windows.Forms.Button btnAppSettingsWebsiteEdit;
        private System.Windows.Forms.Button btnAppSettingsWebsiteAdd;
        private System.Windows.Forms.TabPage tpService;
        private System.Windows.Forms.GroupBox gbConnectionStringService;
        private System.Windows.Forms.Button btnConnectionStringServiceEdit;
        private System.Windows.Forms.Button btnConnectionStringServiceDelete;
        private System.Windows.Forms.Button btnConnectionStringServiceAdd;
        private System.Windows.Forms.DataGridView dgvConnectionstringService;
        private System.Windows.Forms.DataGridViewTextBoxColumn Key;
        private System.Windows.Forms.DataGridViewTextBoxColumn Value;
        private System.Windows.Forms.GroupBox gbAppSettingsService;
        private System.Windows.Forms.DataGridView dgvAppSettingsService;
        private System.Windows.Forms.DataGridViewTextBoxColumn keyAppSettingService;
        private System.Windows.Forms.DataGridViewTextBoxColumn valueAppSettingService;
        private System.Windows.Forms.Button btnAppSettingsServiceDelete;
        private System.Windows.Forms.Button btnAppSettingsServiceEdit;
        private System.Windows.Forms.Button btnAppSettingsServiceAdd;
        private System.Windows.Forms.TabControl tbConfig;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripDropDownButton tsddbSave;
        private System.Windows.Forms.ToolStripMenuItem tsmiSave;
        private System.Windows.Forms.ToolStripMenuItem tsmiSaveAndRestart;
        private System.Windows.Forms.ToolStripMenuItem tsmiExport;
        private System.Windows.Forms.ToolStripDropDownButton tsddbAdvanced;
        private System.Windows.Forms.ToolStripDropDownButton tsddbHelp;
        private System.Windows.Forms.ToolStripMenuItem tsmiHowToUseThisTool;
        private System.Windows.Forms.ToolStripMenuItem tsmiImportAppSettings;
        private System.Windows.Forms.OpenFileDialog ofdImportAppSettings;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.Button btnAppSettingsWebsiteReset;
        private System.Windows.Forms.Button btnAppSettingsServiceReset;
        private System.Windows.Forms.DataGridViewTextBoxColumn keyAppSettingWebsite;
        private System.Windows.Forms.DataGridViewTextBoxColumn valueAppSettingWebsite;
    }
}
