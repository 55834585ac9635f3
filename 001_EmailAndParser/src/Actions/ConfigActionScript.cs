using System.Windows.Forms;
using EmailMachine.Actions;

namespace EmailAndParser.Actions
{
    /// <summary>
    /// The C# script of a script action: a public class deriving from ScriptBasedAction. A new
    /// panel starts with the sample script.
    /// </summary>
    public class ConfigActionScript : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private PictureBox pictureBoxIcon;
        private Label labelScript;
        private TextBox textScript;
        private Label labelHint;
        private AvailableFieldsList availableFieldsList;

        public ConfigActionScript()
        {
            InitializeComponent();

            // The resource keeps bare line feeds; the text box wants the system's line breaks.
            textScript.Text = EmailAndParser.Properties.Resources.SampleScriptAction.Replace("\r\n", "\n").Replace("\n", System.Environment.NewLine);
        }

        public void LoadAction(ActionScript action_to_be_loaded)
        {
            // A null action leaves the controls unchanged.
            if (action_to_be_loaded == null) return;

            textScript.Text = action_to_be_loaded.script;

            availableFieldsList.LoadAvailableFieldsFor(action_to_be_loaded);
        }

        public ActionScript SaveAction()
        {
            ActionScript action = new ActionScript();
            action.script = textScript.Text;
            return action;
        }

        /// <summary>
        /// The script reads the fields from the collection it is given, so field "subject" inserts
        /// fields["subject"] at the caret.
        /// </summary>
        public void AddFieldValue_callback(string field_name)
        {
            AvailableFieldsList.InsertText(textScript, "fields[\"" + field_name + "\"]");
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
            this.labelScript = new Label();
            this.textScript = new TextBox();
            this.labelHint = new Label();
            this.availableFieldsList = new AvailableFieldsList();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxIcon
            // 
            this.pictureBoxIcon.Image = global::EmailAndParser.Properties.Resources.gear_action;
            this.pictureBoxIcon.Location = new System.Drawing.Point(14, 5);
            this.pictureBoxIcon.Name = "pictureBoxIcon";
            this.pictureBoxIcon.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxIcon.TabStop = false;
            // 
            // labelScript
            // 
            this.labelScript.AutoSize = true;
            this.labelScript.Location = new System.Drawing.Point(36, 8);
            this.labelScript.Name = "labelScript";
            this.labelScript.Text = "C# script (a public class deriving from ScriptBasedAction)";
            // 
            // textScript
            // 
            this.textScript.AcceptsReturn = true;
            this.textScript.AcceptsTab = true;
            this.textScript.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9F);
            this.textScript.Location = new System.Drawing.Point(14, 24);
            this.textScript.Multiline = true;
            this.textScript.Name = "textScript";
            this.textScript.ScrollBars = ScrollBars.Both;
            this.textScript.Size = new System.Drawing.Size(482, 320);
            this.textScript.TabIndex = 0;
            this.textScript.WordWrap = false;
            // 
            // labelHint
            // 
            this.labelHint.AutoSize = true;
            this.labelHint.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelHint.Location = new System.Drawing.Point(11, 350);
            this.labelHint.Name = "labelHint";
            this.labelHint.Text = "RunAction returns false when the action fails; RunLinkedActions runs the actions it calls.";
            // 
            // availableFieldsList
            // 
            this.availableFieldsList.Location = new System.Drawing.Point(502, 24);
            this.availableFieldsList.Name = "availableFieldsList";
            this.availableFieldsList.Size = new System.Drawing.Size(195, 320);
            this.availableFieldsList.TabIndex = 1;
            this.availableFieldsList.AddFieldPlaceHolderCallback += new AvailableFieldsList.AddFieldPlaceHolder(this.AddFieldValue_callback);
            // 
            // ConfigActionScript
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.pictureBoxIcon);
            this.Controls.Add(this.labelScript);
            this.Controls.Add(this.textScript);
            this.Controls.Add(this.labelHint);
            this.Controls.Add(this.availableFieldsList);
            this.Name = "ConfigActionScript";
            this.Size = new System.Drawing.Size(700, 370);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
