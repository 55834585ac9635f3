/*
 * A Windows Forms panel that edits an ActionTXT's target file path, text template, encoding choice
 * and line-break flag. LoadAction copies an existing action into the controls, and SaveAction
 * builds a fresh action from them. Between them, the template switches between real line breaks in
 * the editor and the literal two-character sequence \n in the stored action. The embedded fields
 * list calls AddFieldValue_callback to insert placeholders into the template.
 */
using System;
using System.Windows.Forms;
using EmailMachine.Actions;

namespace EmailAndParser.Actions
{
    public class ConfigActionTXT : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private Label labelTextTemplate;
        private LinkLabel linkHelpWithHtml;
        private CheckBox checkInsertLineBreak;
        private TextBox textTextBody;
        private AvailableFieldsList availableFieldsList;
        private PictureBox pictureBoxIcon;
        private Label labelEncoding;
        private ComboBox comboTextFileEncoding;
        private TextBox textTXTfilePath;
        private Button btnBrowseTXT;
        private Label labelTitle;

        public ConfigActionTXT()
        {
            InitializeComponent();

            // Selects the first entry, "ANSI", as the default; otherwise SelectedIndex stays -1
            // and SaveAction would store -1.
            comboTextFileEncoding.SelectedIndex = 0;
        }

        private void btnBrowseTXT_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "TXT file(*.txt)|*.txt";
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.RestoreDirectory = true;
            // A name that does not exist yet is accepted, and choosing an existing file raises no
            // overwrite warning.
            saveFileDialog1.CheckFileExists = false;
            saveFileDialog1.OverwritePrompt = false;
            saveFileDialog1.Title = "Select TXT file";

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                textTXTfilePath.Text = saveFileDialog1.FileName;
            }
        }

        public void LoadAction(ActionTXT action_to_be_loaded)
        {
            // A null action leaves every control as it was.
            if (action_to_be_loaded == null) return;

            textTXTfilePath.Text = action_to_be_loaded.TXT_file_path;

            // The result is written back into the passed action, so the caller's object changes
            // too.
            action_to_be_loaded.text_template = action_to_be_loaded.text_template.Replace(@"\n", Environment.NewLine);
            textTextBody.Text = action_to_be_loaded.text_template;
            // Values from -1 to 2 are valid for the three entries; any other value makes the
            // ComboBox throw.
            comboTextFileEncoding.SelectedIndex = action_to_be_loaded.text_file_encoding_index;
            checkInsertLineBreak.Checked = action_to_be_loaded.insert_line_break;

            availableFieldsList.LoadAvailableFieldsFor(action_to_be_loaded);
        }

        public ActionTXT SaveAction()
        {
            ActionTXT action = new ActionTXT();
            action.TXT_file_path = textTXTfilePath.Text;
            action.text_template = textTextBody.Text;
            // Example: "a", a line break, "b" is stored as a\nb, which LoadAction turns back into
            // two lines.
            action.text_template = action.text_template.Replace(Environment.NewLine, @"\n");
            action.insert_line_break = checkInsertLineBreak.Checked;
            action.text_file_encoding_index = comboTextFileEncoding.SelectedIndex;

            return action;
        }

        public void AddFieldValue_callback(string field_name)
        {
            // Field "Subject" is inserted as "{{Subject}}" at the caret; any selected text stays.
            string value_to_add = "{{" + field_name + "}}";
            string current_text = textTextBody.Text;
            // The insert only happens when the caret position lies within 0 to the text length.
            if (textTextBody.SelectionStart < 0) return;
            if (textTextBody.SelectionStart > current_text.Length) return;
            string new_text = current_text.Insert(textTextBody.SelectionStart, value_to_add);
            textTextBody.Text = new_text;
        }

        public void UpdateAvailableFieldList(Object parent_object)
        {
            availableFieldsList.LoadAvailableFieldsFor(parent_object);
        }

        private void linkHelpWithHtml_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("https://support.brabetra.com/hc/en-gb/articles/360002098332-How-To-Append-Incoming-Email-Address-To-TXT-File");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, this wires AddFieldPlaceHolderCallback to AddFieldValue_callback, which
        /// is the only path for placeholders into the template.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelTextTemplate = new System.Windows.Forms.Label();
            this.linkHelpWithHtml = new System.Windows.Forms.LinkLabel();
            this.checkInsertLineBreak = new System.Windows.Forms.CheckBox();
            this.textTextBody = new System.Windows.Forms.TextBox();
            this.pictureBoxIcon = new System.Windows.Forms.PictureBox();
            this.labelEncoding = new System.Windows.Forms.Label();
            this.comboTextFileEncoding = new System.Windows.Forms.ComboBox();
            this.textTXTfilePath = new System.Windows.Forms.TextBox();
            this.btnBrowseTXT = new System.Windows.Forms.Button();
            this.labelTitle = new System.Windows.Forms.Label();
            this.availableFieldsList = new AvailableFieldsList();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // labelTextTemplate
            // 
            this.labelTextTemplate.AutoSize = true;
            this.labelTextTemplate.Location = new System.Drawing.Point(11, 48);
            this.labelTextTemplate.Name = "labelTextTemplate";
            this.labelTextTemplate.Size = new System.Drawing.Size(68, 13);
            this.labelTextTemplate.TabIndex = 72;
            this.labelTextTemplate.Text = "Text to add:";
            // 
            // linkHelpWithHtml
            // 
            this.linkHelpWithHtml.AutoSize = true;
            this.linkHelpWithHtml.Location = new System.Drawing.Point(646, 351);
            this.linkHelpWithHtml.Name = "linkHelpWithHtml";
            this.linkHelpWithHtml.Size = new System.Drawing.Size(51, 13);
            this.linkHelpWithHtml.TabIndex = 70;
            this.linkHelpWithHtml.TabStop = true;
            this.linkHelpWithHtml.Text = "Need help?";
            this.linkHelpWithHtml.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkHelpWithHtml_LinkClicked_1);
            // 
            // checkInsertLineBreak
            // 
            this.checkInsertLineBreak.AutoSize = true;
            this.checkInsertLineBreak.Location = new System.Drawing.Point(14, 350);
            this.checkInsertLineBreak.Name = "checkInsertLineBreak";
            this.checkInsertLineBreak.Size = new System.Drawing.Size(205, 17);
            this.checkInsertLineBreak.TabIndex = 69;
            this.checkInsertLineBreak.Text = "Insert line break after each entry";
            this.checkInsertLineBreak.UseVisualStyleBackColor = true;
            // 
            // textTextBody
            // 
            this.textTextBody.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textTextBody.Location = new System.Drawing.Point(14, 64);
            this.textTextBody.Multiline = true;
            this.textTextBody.Name = "textTextBody";
            this.textTextBody.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textTextBody.Size = new System.Drawing.Size(482, 280);
            this.textTextBody.TabIndex = 65;
            // 
            // pictureBoxIcon
            // 
            this.pictureBoxIcon.Image = global::EmailAndParser.Properties.Resources.textfile;
            this.pictureBoxIcon.Location = new System.Drawing.Point(14, 5);
            this.pictureBoxIcon.Name = "pictureBoxIcon";
            this.pictureBoxIcon.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxIcon.TabIndex = 78;
            this.pictureBoxIcon.TabStop = false;
            // 
            // labelEncoding
            // 
            this.labelEncoding.AutoSize = true;
            this.labelEncoding.Location = new System.Drawing.Point(482, 8);
            this.labelEncoding.Name = "labelEncoding";
            this.labelEncoding.Size = new System.Drawing.Size(52, 13);
            this.labelEncoding.TabIndex = 77;
            this.labelEncoding.Text = "Encoding:";
            // 
            // comboTextFileEncoding
            // 
            this.comboTextFileEncoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboTextFileEncoding.FormattingEnabled = true;
            this.comboTextFileEncoding.Items.AddRange(new object[] {
            "ANSI",
            "Unicode",
            "UTF-8"});
            this.comboTextFileEncoding.Location = new System.Drawing.Point(485, 23);
            this.comboTextFileEncoding.Name = "comboTextFileEncoding";
            this.comboTextFileEncoding.Size = new System.Drawing.Size(212, 21);
            this.comboTextFileEncoding.TabIndex = 76;
            // 
            // textTXTfilePath
            // 
            this.textTXTfilePath.Location = new System.Drawing.Point(14, 24);
            this.textTXTfilePath.Name = "textTXTfilePath";
            this.textTXTfilePath.Size = new System.Drawing.Size(329, 20);
            this.textTXTfilePath.TabIndex = 74;
            // 
            // btnBrowseTXT
            // 
            this.btnBrowseTXT.Location = new System.Drawing.Point(349, 24);
            this.btnBrowseTXT.Name = "btnBrowseTXT";
            this.btnBrowseTXT.Size = new System.Drawing.Size(75, 20);
            this.btnBrowseTXT.TabIndex = 75;
            this.btnBrowseTXT.Text = "Browse...";
            this.btnBrowseTXT.UseVisualStyleBackColor = true;
            this.btnBrowseTXT.Click += new System.EventHandler(this.btnBrowseTXT_Click);
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Location = new System.Drawing.Point(36, 8);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(44, 13);
            this.labelTitle.TabIndex = 79;
            this.labelTitle.Text = "TXT file";
            // 
            // availableFieldsList
            // 
            this.availableFieldsList.Location = new System.Drawing.Point(502, 64);
            this.availableFieldsList.Name = "availableFieldsList";
            this.availableFieldsList.Size = new System.Drawing.Size(195, 280);
            this.availableFieldsList.TabIndex = 73;
            this.availableFieldsList.AddFieldPlaceHolderCallback += new AvailableFieldsList.AddFieldPlaceHolder(this.AddFieldValue_callback);
            // 
            // ConfigActionTXT
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.pictureBoxIcon);
            this.Controls.Add(this.labelEncoding);
            this.Controls.Add(this.comboTextFileEncoding);
            this.Controls.Add(this.textTXTfilePath);
            this.Controls.Add(this.btnBrowseTXT);
            this.Controls.Add(this.availableFieldsList);
            this.Controls.Add(this.labelTextTemplate);
            this.Controls.Add(this.linkHelpWithHtml);
            this.Controls.Add(this.checkInsertLineBreak);
            this.Controls.Add(this.textTextBody);
            this.Name = "ConfigActionTXT";
            this.Size = new System.Drawing.Size(700, 370);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
