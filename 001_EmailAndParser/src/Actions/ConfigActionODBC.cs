using System.Windows.Forms;
using EmailMachine.Actions;

namespace EmailAndParser.Actions
{
    /// <summary>
    /// Inserts the fields into a database reached through an ODBC connection string.
    /// </summary>
    public class ConfigActionODBC : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private PictureBox pictureBoxIcon;
        private Label labelConnectionString;
        private TextBox textConnectionString;
        private Label labelSQL;
        private TextBox textSQL;
        private AvailableFieldsList availableFieldsList;

        public ConfigActionODBC()
        {
            InitializeComponent();

            textSQL.Text = EmailAndParser.Properties.Resources.SampleSQLSentence;
        }

        public void LoadAction(ActionODBC action_to_be_loaded)
        {
            // A null action leaves the controls unchanged.
            if (action_to_be_loaded == null) return;

            textConnectionString.Text = action_to_be_loaded.connection_string;
            textSQL.Text = action_to_be_loaded.sql_sentence;

            availableFieldsList.LoadAvailableFieldsFor(action_to_be_loaded);
        }

        public ActionODBC SaveAction()
        {
            ActionODBC action = new ActionODBC();
            action.connection_string = textConnectionString.Text;
            action.sql_sentence = textSQL.Text;
            return action;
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
            this.labelConnectionString = new Label();
            this.textConnectionString = new TextBox();
            this.labelSQL = new Label();
            this.textSQL = new TextBox();
            this.availableFieldsList = new AvailableFieldsList();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxIcon
            // 
            this.pictureBoxIcon.Image = global::EmailAndParser.Properties.Resources.Databaseicon;
            this.pictureBoxIcon.Location = new System.Drawing.Point(14, 5);
            this.pictureBoxIcon.Name = "pictureBoxIcon";
            this.pictureBoxIcon.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxIcon.TabStop = false;
            // 
            // labelConnectionString
            // 
            this.labelConnectionString.AutoSize = true;
            this.labelConnectionString.Location = new System.Drawing.Point(36, 8);
            this.labelConnectionString.Name = "labelConnectionString";
            this.labelConnectionString.Text = "ODBC connection string (e.g. DSN=MyDatabase;UID=user;PWD=password)";
            // 
            // textConnectionString
            // 
            this.textConnectionString.Location = new System.Drawing.Point(14, 24);
            this.textConnectionString.Name = "textConnectionString";
            this.textConnectionString.Size = new System.Drawing.Size(482, 20);
            this.textConnectionString.TabIndex = 0;
            // 
            // labelSQL
            // 
            this.labelSQL.AutoSize = true;
            this.labelSQL.Location = new System.Drawing.Point(11, 56);
            this.labelSQL.Name = "labelSQL";
            this.labelSQL.Text = "SQL sentence (each {{field}} is passed as a parameter; do not quote it):";
            // 
            // textSQL
            // 
            this.textSQL.AcceptsReturn = true;
            this.textSQL.Font = new System.Drawing.Font("Courier New", 9.75F);
            this.textSQL.Location = new System.Drawing.Point(14, 72);
            this.textSQL.Multiline = true;
            this.textSQL.Name = "textSQL";
            this.textSQL.ScrollBars = ScrollBars.Vertical;
            this.textSQL.Size = new System.Drawing.Size(482, 272);
            this.textSQL.TabIndex = 1;
            // 
            // availableFieldsList
            // 
            this.availableFieldsList.Location = new System.Drawing.Point(502, 24);
            this.availableFieldsList.Name = "availableFieldsList";
            this.availableFieldsList.Size = new System.Drawing.Size(195, 320);
            this.availableFieldsList.TabIndex = 2;
            this.availableFieldsList.AddFieldPlaceHolderCallback += new AvailableFieldsList.AddFieldPlaceHolder(this.AddFieldValue_callback);
            // 
            // ConfigActionODBC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.pictureBoxIcon);
            this.Controls.Add(this.labelConnectionString);
            this.Controls.Add(this.textConnectionString);
            this.Controls.Add(this.labelSQL);
            this.Controls.Add(this.textSQL);
            this.Controls.Add(this.availableFieldsList);
            this.Name = "ConfigActionODBC";
            this.Size = new System.Drawing.Size(700, 370);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
