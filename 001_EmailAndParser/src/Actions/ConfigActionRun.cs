using System;
using System.Windows.Forms;
using EmailMachine.Actions;

namespace EmailAndParser.Actions
{
    /// <summary>
    /// Runs a program with parameters; the fields picked from the list go into the parameters.
    /// </summary>
    public class ConfigActionRun : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private PictureBox pictureBoxIcon;
        private Label labelProgram;
        private TextBox textProgramPath;
        private Button btnBrowseProgram;
        private Label labelParameters;
        private TextBox textParameters;
        private Label labelHint;
        private AvailableFieldsList availableFieldsList;

        public ConfigActionRun()
        {
            InitializeComponent();
        }

        public void LoadAction(ActionRunExternalProgram action_to_be_loaded)
        {
            // A null action leaves the controls unchanged.
            if (action_to_be_loaded == null) return;

            textProgramPath.Text = action_to_be_loaded.program_path;
            textParameters.Text = action_to_be_loaded.parameters;

            availableFieldsList.LoadAvailableFieldsFor(action_to_be_loaded);
        }

        public ActionRunExternalProgram SaveAction()
        {
            ActionRunExternalProgram action = new ActionRunExternalProgram();
            action.program_path = textProgramPath.Text;
            action.parameters = textParameters.Text;
            return action;
        }

        public void AddFieldValue_callback(string field_name)
        {
            AvailableFieldsList.InsertPlaceHolder(textParameters, field_name);
        }

        public void UpdateAvailableFieldList(object parent_object)
        {
            availableFieldsList.LoadAvailableFieldsFor(parent_object);
        }

        private void btnBrowseProgram_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "Programs (*.exe;*.bat;*.cmd;*.sh)|*.exe;*.bat;*.cmd;*.sh|All files (*.*)|*.*";
            openFileDialog1.RestoreDirectory = true;
            openFileDialog1.Title = "Select the program to run";

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                textProgramPath.Text = openFileDialog1.FileName;
            }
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
            this.labelProgram = new Label();
            this.textProgramPath = new TextBox();
            this.btnBrowseProgram = new Button();
            this.labelParameters = new Label();
            this.textParameters = new TextBox();
            this.labelHint = new Label();
            this.availableFieldsList = new AvailableFieldsList();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxIcon
            // 
            this.pictureBoxIcon.Image = global::EmailAndParser.Properties.Resources.program;
            this.pictureBoxIcon.Location = new System.Drawing.Point(14, 5);
            this.pictureBoxIcon.Name = "pictureBoxIcon";
            this.pictureBoxIcon.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxIcon.TabStop = false;
            // 
            // labelProgram
            // 
            this.labelProgram.AutoSize = true;
            this.labelProgram.Location = new System.Drawing.Point(36, 8);
            this.labelProgram.Name = "labelProgram";
            this.labelProgram.Text = "Program to run";
            // 
            // textProgramPath
            // 
            this.textProgramPath.Location = new System.Drawing.Point(14, 24);
            this.textProgramPath.Name = "textProgramPath";
            this.textProgramPath.Size = new System.Drawing.Size(401, 20);
            this.textProgramPath.TabIndex = 0;
            // 
            // btnBrowseProgram
            // 
            this.btnBrowseProgram.Location = new System.Drawing.Point(421, 24);
            this.btnBrowseProgram.Name = "btnBrowseProgram";
            this.btnBrowseProgram.Size = new System.Drawing.Size(75, 20);
            this.btnBrowseProgram.TabIndex = 1;
            this.btnBrowseProgram.Text = "Browse...";
            this.btnBrowseProgram.UseVisualStyleBackColor = true;
            this.btnBrowseProgram.Click += new EventHandler(this.btnBrowseProgram_Click);
            // 
            // labelParameters
            // 
            this.labelParameters.AutoSize = true;
            this.labelParameters.Location = new System.Drawing.Point(11, 56);
            this.labelParameters.Name = "labelParameters";
            this.labelParameters.Text = "Parameters:";
            // 
            // textParameters
            // 
            this.textParameters.Font = new System.Drawing.Font("Courier New", 9.75F);
            this.textParameters.Location = new System.Drawing.Point(14, 72);
            this.textParameters.Name = "textParameters";
            this.textParameters.Size = new System.Drawing.Size(482, 22);
            this.textParameters.TabIndex = 2;
            // 
            // labelHint
            // 
            this.labelHint.AutoSize = true;
            this.labelHint.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelHint.Location = new System.Drawing.Point(11, 100);
            this.labelHint.Name = "labelHint";
            this.labelHint.Text = "Each {{field}} is replaced by the field's value, quoted as one argument.";
            // 
            // availableFieldsList
            // 
            this.availableFieldsList.Location = new System.Drawing.Point(502, 24);
            this.availableFieldsList.Name = "availableFieldsList";
            this.availableFieldsList.Size = new System.Drawing.Size(195, 320);
            this.availableFieldsList.TabIndex = 3;
            this.availableFieldsList.AddFieldPlaceHolderCallback += new AvailableFieldsList.AddFieldPlaceHolder(this.AddFieldValue_callback);
            // 
            // ConfigActionRun
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.pictureBoxIcon);
            this.Controls.Add(this.labelProgram);
            this.Controls.Add(this.textProgramPath);
            this.Controls.Add(this.btnBrowseProgram);
            this.Controls.Add(this.labelParameters);
            this.Controls.Add(this.textParameters);
            this.Controls.Add(this.labelHint);
            this.Controls.Add(this.availableFieldsList);
            this.Name = "ConfigActionRun";
            this.Size = new System.Drawing.Size(700, 370);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
