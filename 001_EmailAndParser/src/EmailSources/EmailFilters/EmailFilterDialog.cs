using System;
using System.Drawing;
using System.Windows.Forms;
using EmailMachine.EmailSources;

namespace EmailAndParser.EmailSources.EmailFilters
{
    /// <summary>
    /// Edits the name and the C# script of an email filter.
    /// </summary>
    public class EmailFilterDialog : Form
    {
        /// <summary>
        /// Set only by OK: a new filter with the id, source and enabled state of the one edited.
        /// </summary>
        public EmailFilter resulting_email_filter;

        private readonly EmailFilter email_filter_being_edited;

        private Label labelHeader;
        private PictureBox pictureBoxHeader;
        private Label labelName;
        private TextBox textBoxName;
        private Label labelScript;
        private TextBox textBoxScript;
        private Button buttonOK;
        private Button buttonCancel;

        /// <param name="email_filter">The filter to edit.</param>
        /// <param name="email_source">The source whose emails the filter reads.</param>
        public EmailFilterDialog(EmailFilter email_filter, EmailSourceBase email_source)
        {
            InitializeComponent();
            this.email_filter_being_edited = email_filter;

            this.labelHeader.Text = "Filter the emails of " + email_source.email_address
                + ": the parsers and actions linked to the filter get the emails that pass it, or those that do not.";
            this.textBoxName.Text = email_filter.name;
            // The multiline box breaks lines only at CR LF on Windows.
            this.textBoxScript.Text = (email_filter.script ?? "").Replace("\r\n", "\n").Replace("\n", "\r\n");
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.resulting_email_filter = new EmailFilter();
            this.resulting_email_filter.id = this.email_filter_being_edited.id;
            this.resulting_email_filter.enabled = this.email_filter_being_edited.enabled;
            this.resulting_email_filter.filters_email_from_the_email_source_id = this.email_filter_being_edited.filters_email_from_the_email_source_id;
            this.resulting_email_filter.name = this.textBoxName.Text;
            this.resulting_email_filter.script = this.textBoxScript.Text;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.labelHeader = new Label();
            this.pictureBoxHeader = new PictureBox();
            this.labelName = new Label();
            this.textBoxName = new TextBox();
            this.labelScript = new Label();
            this.textBoxScript = new TextBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHeader)).BeginInit();
            this.SuspendLayout();
            //
            // labelHeader
            //
            this.labelHeader.BackColor = Color.FromArgb(255, 255, 225);
            this.labelHeader.Location = new Point(51, 0);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Padding = new Padding(0, 7, 0, 0);
            this.labelHeader.Size = new Size(589, 42);
            //
            // pictureBoxHeader
            //
            this.pictureBoxHeader.BackColor = Color.FromArgb(255, 255, 225);
            this.pictureBoxHeader.Image = EmailAndParser.Properties.Resources.email_filter;
            this.pictureBoxHeader.Location = new Point(0, 0);
            this.pictureBoxHeader.Name = "pictureBoxHeader";
            this.pictureBoxHeader.Padding = new Padding(7, 7, 0, 0);
            this.pictureBoxHeader.Size = new Size(51, 42);
            this.pictureBoxHeader.TabStop = false;
            //
            // labelName
            //
            this.labelName.AutoSize = true;
            this.labelName.Location = new Point(12, 55);
            this.labelName.Name = "labelName";
            this.labelName.Text = "Name:";
            //
            // textBoxName
            //
            this.textBoxName.Location = new Point(60, 52);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new Size(250, 20);
            this.textBoxName.TabIndex = 0;
            //
            // labelScript
            //
            this.labelScript.AutoSize = true;
            this.labelScript.Location = new Point(12, 85);
            this.labelScript.Name = "labelScript";
            this.labelScript.Text = "Script: a public C# class deriving from ScriptBasedEmailFilter; FilterEmail returns true when the email passes.";
            //
            // textBoxScript
            //
            this.textBoxScript.AcceptsReturn = true;
            this.textBoxScript.AcceptsTab = true;
            this.textBoxScript.Font = new Font(FontFamily.GenericMonospace, 9F);
            this.textBoxScript.Location = new Point(12, 105);
            this.textBoxScript.Multiline = true;
            this.textBoxScript.Name = "textBoxScript";
            this.textBoxScript.ScrollBars = ScrollBars.Both;
            this.textBoxScript.Size = new Size(616, 330);
            this.textBoxScript.TabIndex = 1;
            this.textBoxScript.WordWrap = false;
            //
            // buttonOK
            //
            this.buttonOK.Location = new Point(472, 445);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            //
            // buttonCancel
            //
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(553, 445);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            //
            // EmailFilterDialog
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(640, 480);
            this.Controls.Add(this.labelHeader);
            this.Controls.Add(this.pictureBoxHeader);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.labelScript);
            this.Controls.Add(this.textBoxScript);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EmailFilterDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Email Filter";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHeader)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
