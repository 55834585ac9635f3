using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using EmailMachine;
using EmailMachine.EmailSources;
using EmailAndParser.EmailSources.EmailFilters;

namespace EmailAndParser.EmailSources
{
    /// <summary>
    /// Edits an email source as an Outlook-folder source (the one kind that reads emails): its
    /// name, the .pst file or folder tree, and the Outlook folder. Also tests it and adds filters.
    /// </summary>
    public class EmailSourceDialog : Form
    {
        /// <summary>
        /// Set only by OK: an Outlook-folder source with the id, enabled state and filters of the
        /// source edited, plus the filters added here.
        /// </summary>
        public EmailSourceBase resulting_email_source;

        private readonly EmailSourceBase email_source_being_edited;
        // The source's filters and those added here; the source edited keeps its own list, so
        // Cancel leaves it unchanged.
        private readonly List<EmailFilter> email_filters;

        private Label labelHeader;
        private PictureBox pictureBoxHeader;
        private Label labelName;
        private TextBox textBoxName;
        private Label labelPSTPath;
        private TextBox textBoxPSTPath;
        private Button buttonBrowseFile;
        private Button buttonBrowseFolder;
        private Label labelOutlookFolder;
        private ComboBox comboBoxOutlookFolder;
        private Button buttonListFolders;
        private Button buttonTest;
        private TextBox textBoxMessages;
        private Label labelFilters;
        private ListBox listBoxFilters;
        private Button buttonAddFilter;
        private Button buttonOK;
        private Button buttonCancel;

        public EmailSourceDialog(EmailSourceBase email_source)
        {
            InitializeComponent();
            this.email_source_being_edited = email_source;
            this.email_filters = new List<EmailFilter>(email_source.email_filters);

            this.textBoxName.Text = email_source.email_address;
            EmailSourceOutlookFolder outlook_source = email_source as EmailSourceOutlookFolder;
            if (outlook_source != null)
            {
                this.textBoxPSTPath.Text = outlook_source.PST_file_path;
                this.comboBoxOutlookFolder.Text = outlook_source.outlook_folder;
            }
            ShowFilters();
        }

        /// <summary>
        /// A new source object from the dialog's controls, for the test, the folder list and OK.
        /// </summary>
        private EmailSourceOutlookFolder GetEmailSourceFromTheDialog()
        {
            EmailSourceOutlookFolder email_source = new EmailSourceOutlookFolder();
            email_source.id = this.email_source_being_edited.id;
            email_source.enabled = this.email_source_being_edited.enabled;
            email_source.email_filters = this.email_filters;
            email_source.email_address = this.textBoxName.Text;
            email_source.PST_file_path = this.textBoxPSTPath.Text;
            email_source.outlook_folder = this.comboBoxOutlookFolder.Text;
            email_source.output_handler.notify_message = this.ShowMessage;
            return email_source;
        }

        private void ShowMessage(string msg, OutputHandler.MessageType message_type = OutputHandler.MessageType.general, NameValueCollection table = null, Email email_to_show = null)
        {
            this.textBoxMessages.AppendText(msg + Environment.NewLine);
        }

        private void ShowFilters()
        {
            this.listBoxFilters.Items.Clear();
            foreach (EmailFilter email_filter in this.email_filters)
            {
                this.listBoxFilters.Items.Add(email_filter.name);
            }
        }

        private void buttonBrowseFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Outlook data file (*.pst)|*.pst|All files (*.*)|*.*";
            dialog.Title = "Select the .pst file";
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                this.textBoxPSTPath.Text = dialog.FileName;
                this.buttonListFolders_Click(sender, e);
            }
        }

        private void buttonBrowseFolder_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.Description = "Select the folder that holds one sub-folder of .eml files for each Outlook folder";
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                this.textBoxPSTPath.Text = dialog.SelectedPath;
                this.buttonListFolders_Click(sender, e);
            }
        }

        /// <summary>
        /// Fills the folder list from the .pst file or folder. The folder typed or chosen before
        /// stays.
        /// </summary>
        private void buttonListFolders_Click(object sender, EventArgs e)
        {
            string outlook_folder = this.comboBoxOutlookFolder.Text;
            this.comboBoxOutlookFolder.Items.Clear();
            try
            {
                foreach (MailBee.Outlook.PstFolder pst_folder in GetEmailSourceFromTheDialog().GetFolders())
                {
                    this.comboBoxOutlookFolder.Items.Add(pst_folder.Name);
                }
                ShowMessage(this.comboBoxOutlookFolder.Items.Count + " folders found.");
            }
            catch (Exception ex)
            {
                ShowMessage("Error: " + ex.Message);
            }
            this.comboBoxOutlookFolder.Text = outlook_folder;
        }

        private void buttonTest_Click(object sender, EventArgs e)
        {
            this.textBoxMessages.Clear();
            try
            {
                GetEmailSourceFromTheDialog().Test();
                ShowMessage("Test succeeded.");
            }
            catch (Exception ex)
            {
                ShowMessage("Test failed: " + ex.Message);
            }
        }

        private void buttonAddFilter_Click(object sender, EventArgs e)
        {
            EmailSourceOutlookFolder email_source = GetEmailSourceFromTheDialog();
            EmailFilter email_filter = new EmailFilter();
            // The id is above those of State and of the filters added here.
            email_filter.id = State.getNewId(email_source);
            email_filter.name = "Email filter " + (this.email_filters.Count + 1);
            email_filter.filters_email_from_the_email_source_id = email_source.id;
            email_filter.script = EmailAndParser.Properties.Resources.SampleScriptFilter;

            EmailFilterDialog dialog = new EmailFilterDialog(email_filter, email_source);
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                this.email_filters.Add(dialog.resulting_email_filter);
                ShowFilters();
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // An empty name flashes the name box and keeps the dialog open.
            if (0 == this.textBoxName.Text.Length)
            {
                EmailAndParser.Main.ControlFlasher.Start(this.textBoxName, 5, 250, Color.FromArgb(243, 132, 132), "");
                return;
            }
            this.resulting_email_source = GetEmailSourceFromTheDialog();
            this.resulting_email_source.output_handler = new OutputHandler();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.labelHeader = new Label();
            this.pictureBoxHeader = new PictureBox();
            this.labelName = new Label();
            this.textBoxName = new TextBox();
            this.labelPSTPath = new Label();
            this.textBoxPSTPath = new TextBox();
            this.buttonBrowseFile = new Button();
            this.buttonBrowseFolder = new Button();
            this.labelOutlookFolder = new Label();
            this.comboBoxOutlookFolder = new ComboBox();
            this.buttonListFolders = new Button();
            this.buttonTest = new Button();
            this.textBoxMessages = new TextBox();
            this.labelFilters = new Label();
            this.listBoxFilters = new ListBox();
            this.buttonAddFilter = new Button();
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
            this.labelHeader.Size = new Size(509, 42);
            this.labelHeader.Text = "Read the emails of an Outlook folder, from a .pst file or from a folder that holds one sub-folder of .eml files for each Outlook folder.";
            //
            // pictureBoxHeader
            //
            this.pictureBoxHeader.BackColor = Color.FromArgb(255, 255, 225);
            this.pictureBoxHeader.Image = EmailAndParser.Properties.Resources.EmailSourceAddIcon;
            this.pictureBoxHeader.Location = new Point(0, 0);
            this.pictureBoxHeader.Name = "pictureBoxHeader";
            this.pictureBoxHeader.Padding = new Padding(7, 7, 0, 0);
            this.pictureBoxHeader.Size = new Size(51, 42);
            this.pictureBoxHeader.TabStop = false;
            //
            // labelName
            //
            this.labelName.AutoSize = true;
            this.labelName.Location = new Point(12, 57);
            this.labelName.Name = "labelName";
            this.labelName.Text = "Name:";
            //
            // textBoxName
            //
            this.textBoxName.Location = new Point(120, 54);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new Size(250, 20);
            this.textBoxName.TabIndex = 0;
            //
            // labelPSTPath
            //
            this.labelPSTPath.AutoSize = true;
            this.labelPSTPath.Location = new Point(12, 87);
            this.labelPSTPath.Name = "labelPSTPath";
            this.labelPSTPath.Text = ".pst file or folder:";
            //
            // textBoxPSTPath
            //
            this.textBoxPSTPath.Location = new Point(120, 84);
            this.textBoxPSTPath.Name = "textBoxPSTPath";
            this.textBoxPSTPath.Size = new Size(270, 20);
            this.textBoxPSTPath.TabIndex = 1;
            //
            // buttonBrowseFile
            //
            this.buttonBrowseFile.Location = new Point(396, 82);
            this.buttonBrowseFile.Name = "buttonBrowseFile";
            this.buttonBrowseFile.Size = new Size(75, 23);
            this.buttonBrowseFile.TabIndex = 2;
            this.buttonBrowseFile.Text = "File...";
            this.buttonBrowseFile.UseVisualStyleBackColor = true;
            this.buttonBrowseFile.Click += new EventHandler(this.buttonBrowseFile_Click);
            //
            // buttonBrowseFolder
            //
            this.buttonBrowseFolder.Location = new Point(477, 82);
            this.buttonBrowseFolder.Name = "buttonBrowseFolder";
            this.buttonBrowseFolder.Size = new Size(75, 23);
            this.buttonBrowseFolder.TabIndex = 3;
            this.buttonBrowseFolder.Text = "Folder...";
            this.buttonBrowseFolder.UseVisualStyleBackColor = true;
            this.buttonBrowseFolder.Click += new EventHandler(this.buttonBrowseFolder_Click);
            //
            // labelOutlookFolder
            //
            this.labelOutlookFolder.AutoSize = true;
            this.labelOutlookFolder.Location = new Point(12, 117);
            this.labelOutlookFolder.Name = "labelOutlookFolder";
            this.labelOutlookFolder.Text = "Outlook folder:";
            //
            // comboBoxOutlookFolder
            //
            this.comboBoxOutlookFolder.Location = new Point(120, 114);
            this.comboBoxOutlookFolder.Name = "comboBoxOutlookFolder";
            this.comboBoxOutlookFolder.Size = new Size(270, 21);
            this.comboBoxOutlookFolder.TabIndex = 4;
            //
            // buttonListFolders
            //
            this.buttonListFolders.Location = new Point(396, 112);
            this.buttonListFolders.Name = "buttonListFolders";
            this.buttonListFolders.Size = new Size(156, 23);
            this.buttonListFolders.TabIndex = 5;
            this.buttonListFolders.Text = "List the folders";
            this.buttonListFolders.UseVisualStyleBackColor = true;
            this.buttonListFolders.Click += new EventHandler(this.buttonListFolders_Click);
            //
            // buttonTest
            //
            this.buttonTest.Image = EmailAndParser.Properties.Resources.testing;
            this.buttonTest.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonTest.Location = new Point(120, 146);
            this.buttonTest.Name = "buttonTest";
            this.buttonTest.Size = new Size(100, 23);
            this.buttonTest.TabIndex = 6;
            this.buttonTest.Text = "Test";
            this.buttonTest.UseVisualStyleBackColor = true;
            this.buttonTest.Click += new EventHandler(this.buttonTest_Click);
            //
            // textBoxMessages
            //
            this.textBoxMessages.Location = new Point(12, 178);
            this.textBoxMessages.Multiline = true;
            this.textBoxMessages.Name = "textBoxMessages";
            this.textBoxMessages.ReadOnly = true;
            this.textBoxMessages.ScrollBars = ScrollBars.Vertical;
            this.textBoxMessages.Size = new Size(540, 100);
            this.textBoxMessages.TabIndex = 7;
            //
            // labelFilters
            //
            this.labelFilters.AutoSize = true;
            this.labelFilters.Location = new Point(12, 290);
            this.labelFilters.Name = "labelFilters";
            this.labelFilters.Text = "Filters:";
            //
            // listBoxFilters
            //
            this.listBoxFilters.Location = new Point(120, 290);
            this.listBoxFilters.Name = "listBoxFilters";
            this.listBoxFilters.Size = new Size(270, 69);
            this.listBoxFilters.TabIndex = 8;
            //
            // buttonAddFilter
            //
            this.buttonAddFilter.Image = EmailAndParser.Properties.Resources.add;
            this.buttonAddFilter.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonAddFilter.Location = new Point(396, 290);
            this.buttonAddFilter.Name = "buttonAddFilter";
            this.buttonAddFilter.Size = new Size(156, 23);
            this.buttonAddFilter.TabIndex = 9;
            this.buttonAddFilter.Text = "Add filter";
            this.buttonAddFilter.UseVisualStyleBackColor = true;
            this.buttonAddFilter.Click += new EventHandler(this.buttonAddFilter_Click);
            //
            // buttonOK
            //
            this.buttonOK.Location = new Point(396, 375);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 10;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            //
            // buttonCancel
            //
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(477, 375);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 11;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            //
            // EmailSourceDialog
            //
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(564, 410);
            this.Controls.Add(this.labelHeader);
            this.Controls.Add(this.pictureBoxHeader);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.labelPSTPath);
            this.Controls.Add(this.textBoxPSTPath);
            this.Controls.Add(this.buttonBrowseFile);
            this.Controls.Add(this.buttonBrowseFolder);
            this.Controls.Add(this.labelOutlookFolder);
            this.Controls.Add(this.comboBoxOutlookFolder);
            this.Controls.Add(this.buttonListFolders);
            this.Controls.Add(this.buttonTest);
            this.Controls.Add(this.textBoxMessages);
            this.Controls.Add(this.labelFilters);
            this.Controls.Add(this.listBoxFilters);
            this.Controls.Add(this.buttonAddFilter);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EmailSourceDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Email Source";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHeader)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
