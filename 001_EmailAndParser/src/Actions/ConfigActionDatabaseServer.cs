using System;
using System.Windows.Forms;

namespace EmailAndParser.Actions
{
    /// <summary>
    /// What the MySQL and MS SQL panels share: the server, port, database and login, and the SQL
    /// sentence whose {{field}} placeholders become parameters.
    /// </summary>
    public class ConfigActionDatabaseServer : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private PictureBox pictureBoxIcon;
        private Label labelServer;
        protected TextBox textServer;
        private Label labelPort;
        protected NumericUpDown numericPort;
        private Label labelDatabase;
        protected TextBox textDatabase;
        private Label labelUser;
        protected TextBox textUserName;
        private Label labelPassword;
        protected TextBox textPassword;
        private Label labelSQL;
        protected TextBox textSQL;
        protected Label labelHint;
        private AvailableFieldsList availableFieldsList;

        public ConfigActionDatabaseServer()
        {
            InitializeComponent();

            textSQL.Text = EmailAndParser.Properties.Resources.SampleSQLSentence;
        }

        /// <summary>
        /// The port box takes 1 to 65535; a stored port outside that is brought to the nearest end.
        /// </summary>
        protected void LoadPort(int port)
        {
            numericPort.Value = Math.Min(Math.Max(port, 1), 65535);
        }

        public void AddFieldValue_callback(string field_name)
        {
            AvailableFieldsList.InsertPlaceHolder(textSQL, field_name);
        }

        public void UpdateAvailableFieldList(object parent_object)
        {
            availableFieldsList.LoadAvailableFieldsFor(parent_object);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pictureBoxIcon = new PictureBox();
            this.labelServer = new Label();
            this.textServer = new TextBox();
            this.labelPort = new Label();
            this.numericPort = new NumericUpDown();
            this.labelDatabase = new Label();
            this.textDatabase = new TextBox();
            this.labelUser = new Label();
            this.textUserName = new TextBox();
            this.labelPassword = new Label();
            this.textPassword = new TextBox();
            this.labelSQL = new Label();
            this.textSQL = new TextBox();
            this.labelHint = new Label();
            this.availableFieldsList = new AvailableFieldsList();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPort)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxIcon
            // 
            this.pictureBoxIcon.Image = global::EmailAndParser.Properties.Resources.Databaseicon;
            this.pictureBoxIcon.Location = new System.Drawing.Point(14, 8);
            this.pictureBoxIcon.Name = "pictureBoxIcon";
            this.pictureBoxIcon.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxIcon.TabStop = false;
            // 
            // labelServer
            // 
            this.labelServer.AutoSize = true;
            this.labelServer.Location = new System.Drawing.Point(36, 10);
            this.labelServer.Name = "labelServer";
            this.labelServer.Text = "Server";
            // 
            // textServer
            // 
            this.textServer.Location = new System.Drawing.Point(96, 7);
            this.textServer.Name = "textServer";
            this.textServer.Size = new System.Drawing.Size(200, 20);
            this.textServer.TabIndex = 0;
            // 
            // labelPort
            // 
            this.labelPort.AutoSize = true;
            this.labelPort.Location = new System.Drawing.Point(310, 10);
            this.labelPort.Name = "labelPort";
            this.labelPort.Text = "Port";
            // 
            // numericPort
            // 
            this.numericPort.Location = new System.Drawing.Point(376, 7);
            this.numericPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numericPort.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericPort.Name = "numericPort";
            this.numericPort.Size = new System.Drawing.Size(70, 20);
            this.numericPort.TabIndex = 1;
            // 
            // labelDatabase
            // 
            this.labelDatabase.AutoSize = true;
            this.labelDatabase.Location = new System.Drawing.Point(36, 36);
            this.labelDatabase.Name = "labelDatabase";
            this.labelDatabase.Text = "Database";
            // 
            // textDatabase
            // 
            this.textDatabase.Location = new System.Drawing.Point(96, 33);
            this.textDatabase.Name = "textDatabase";
            this.textDatabase.Size = new System.Drawing.Size(200, 20);
            this.textDatabase.TabIndex = 2;
            // 
            // labelUser
            // 
            this.labelUser.AutoSize = true;
            this.labelUser.Location = new System.Drawing.Point(36, 62);
            this.labelUser.Name = "labelUser";
            this.labelUser.Text = "User";
            // 
            // textUserName
            // 
            this.textUserName.Location = new System.Drawing.Point(96, 59);
            this.textUserName.Name = "textUserName";
            this.textUserName.Size = new System.Drawing.Size(200, 20);
            this.textUserName.TabIndex = 3;
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(310, 62);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Text = "Password";
            // 
            // textPassword
            // 
            this.textPassword.Location = new System.Drawing.Point(376, 59);
            this.textPassword.Name = "textPassword";
            this.textPassword.PasswordChar = '*';
            this.textPassword.Size = new System.Drawing.Size(120, 20);
            this.textPassword.TabIndex = 4;
            // 
            // labelSQL
            // 
            this.labelSQL.AutoSize = true;
            this.labelSQL.Location = new System.Drawing.Point(11, 90);
            this.labelSQL.Name = "labelSQL";
            this.labelSQL.Text = "SQL sentence (each {{field}} is passed as a parameter; do not quote it):";
            // 
            // textSQL
            // 
            this.textSQL.AcceptsReturn = true;
            this.textSQL.Font = new System.Drawing.Font("Courier New", 9.75F);
            this.textSQL.Location = new System.Drawing.Point(14, 106);
            this.textSQL.Multiline = true;
            this.textSQL.Name = "textSQL";
            this.textSQL.ScrollBars = ScrollBars.Vertical;
            this.textSQL.Size = new System.Drawing.Size(482, 238);
            this.textSQL.TabIndex = 5;
            // 
            // labelHint
            // 
            this.labelHint.AutoSize = true;
            this.labelHint.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelHint.Location = new System.Drawing.Point(11, 350);
            this.labelHint.Name = "labelHint";
            // 
            // availableFieldsList
            // 
            this.availableFieldsList.Location = new System.Drawing.Point(502, 24);
            this.availableFieldsList.Name = "availableFieldsList";
            this.availableFieldsList.Size = new System.Drawing.Size(195, 320);
            this.availableFieldsList.TabIndex = 6;
            this.availableFieldsList.AddFieldPlaceHolderCallback += new AvailableFieldsList.AddFieldPlaceHolder(this.AddFieldValue_callback);
            // 
            // ConfigActionDatabaseServer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.pictureBoxIcon);
            this.Controls.Add(this.labelServer);
            this.Controls.Add(this.textServer);
            this.Controls.Add(this.labelPort);
            this.Controls.Add(this.numericPort);
            this.Controls.Add(this.labelDatabase);
            this.Controls.Add(this.textDatabase);
            this.Controls.Add(this.labelUser);
            this.Controls.Add(this.textUserName);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.textPassword);
            this.Controls.Add(this.labelSQL);
            this.Controls.Add(this.textSQL);
            this.Controls.Add(this.labelHint);
            this.Controls.Add(this.availableFieldsList);
            this.Name = "ConfigActionDatabaseServer";
            this.Size = new System.Drawing.Size(700, 370);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPort)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
