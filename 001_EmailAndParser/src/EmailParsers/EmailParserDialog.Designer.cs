namespace EmailAndParser.EmailParsers
{
    partial class EmailParserDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmailParserDialog));
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.labelHeader = new System.Windows.Forms.Label();
            this.pictureBoxHeader = new System.Windows.Forms.PictureBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageParser = new System.Windows.Forms.TabPage();
            this.simpleEmailParserConfig1 = new ConfigSimpleParser();
            this.expMatchEmailParserConfig1 = new ConfigExpMatchParser();
            this.scriptEmailParserConfig1 = new ConfigScriptParser();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBoxArrow = new System.Windows.Forms.PictureBox();
            this.iconComboBox1 = new EmailAndParser.Main.IconComboBox();
            this.labelParserType = new System.Windows.Forms.Label();
            this.pictureBoxParserType = new System.Windows.Forms.PictureBox();
            this.comboBoxParserType = new System.Windows.Forms.ComboBox();
            this.pictureBoxName = new System.Windows.Forms.PictureBox();
            this.pictureBoxFrame = new System.Windows.Forms.PictureBox();
            this.labelAppliedTo = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.labelName = new System.Windows.Forms.Label();
            this.tabPageTestEmail = new System.Windows.Forms.TabPage();
            this.emailEditor1 = new EmailAndParser.Main.EmailEditor();
            this.buttonShowPreviewResult = new System.Windows.Forms.Button();
            this.ID_Label = new System.Windows.Forms.Label();
            this.linkLabel_highlighting_forum_link = new System.Windows.Forms.LinkLabel();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHeader)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPageParser.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxArrow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxParserType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrame)).BeginInit();
            this.tabPageTestEmail.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(538, 485);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(144, 23);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(443, 485);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 4;
            this.buttonClose.Text = "Cancel";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // labelHeader
            // 
            this.labelHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(225)))));
            this.labelHeader.Location = new System.Drawing.Point(51, 0);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Padding = new System.Windows.Forms.Padding(0, 7, 0, 0);
            this.labelHeader.Size = new System.Drawing.Size(634, 42);
            this.labelHeader.TabIndex = 9;
            this.labelHeader.Text = "Define how data is extracted from incoming emails.";
            // 
            // pictureBoxHeader
            // 
            this.pictureBoxHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(225)))));
            this.pictureBoxHeader.Image = global::EmailAndParser.Properties.Resources.FieldExtractorIcon;
            this.pictureBoxHeader.Location = new System.Drawing.Point(-2, 0);
            this.pictureBoxHeader.Name = "pictureBoxHeader";
            this.pictureBoxHeader.Padding = new System.Windows.Forms.Padding(7, 7, 0, 0);
            this.pictureBoxHeader.Size = new System.Drawing.Size(60, 42);
            this.pictureBoxHeader.TabIndex = 12;
            this.pictureBoxHeader.TabStop = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageParser);
            this.tabControl1.Controls.Add(this.tabPageTestEmail);
            this.tabControl1.Location = new System.Drawing.Point(8, 48);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(677, 427);
            this.tabControl1.TabIndex = 23;
            // 
            // tabPageParser
            // 
            this.tabPageParser.Controls.Add(this.simpleEmailParserConfig1);
            this.tabPageParser.Controls.Add(this.expMatchEmailParserConfig1);
            this.tabPageParser.Controls.Add(this.scriptEmailParserConfig1);
            this.tabPageParser.Controls.Add(this.label2);
            this.tabPageParser.Controls.Add(this.pictureBoxArrow);
            this.tabPageParser.Controls.Add(this.iconComboBox1);
            this.tabPageParser.Controls.Add(this.labelParserType);
            this.tabPageParser.Controls.Add(this.pictureBoxParserType);
            this.tabPageParser.Controls.Add(this.comboBoxParserType);
            this.tabPageParser.Controls.Add(this.pictureBoxName);
            this.tabPageParser.Controls.Add(this.pictureBoxFrame);
            this.tabPageParser.Controls.Add(this.labelAppliedTo);
            this.tabPageParser.Controls.Add(this.textBoxName);
            this.tabPageParser.Controls.Add(this.labelName);
            this.tabPageParser.Location = new System.Drawing.Point(4, 22);
            this.tabPageParser.Name = "tabPageParser";
            this.tabPageParser.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageParser.Size = new System.Drawing.Size(669, 401);
            this.tabPageParser.TabIndex = 0;
            this.tabPageParser.Text = "Parser";
            this.tabPageParser.UseVisualStyleBackColor = true;
            // 
            // simpleEmailParserConfig1
            // 
            this.simpleEmailParserConfig1.BackColor = System.Drawing.Color.Transparent;
            this.simpleEmailParserConfig1.Location = new System.Drawing.Point(10, 90);
            this.simpleEmailParserConfig1.Margin = new System.Windows.Forms.Padding(4);
            this.simpleEmailParserConfig1.Name = "simpleEmailParserConfig1";
            this.simpleEmailParserConfig1.Size = new System.Drawing.Size(645, 300);
            this.simpleEmailParserConfig1.TabIndex = 65;
            // 
            // expMatchEmailParserConfig1
            // 
            this.expMatchEmailParserConfig1.BackColor = System.Drawing.Color.Transparent;
            this.expMatchEmailParserConfig1.Location = new System.Drawing.Point(10, 90);
            this.expMatchEmailParserConfig1.Margin = new System.Windows.Forms.Padding(4);
            this.expMatchEmailParserConfig1.Name = "expMatchEmailParserConfig1";
            this.expMatchEmailParserConfig1.Size = new System.Drawing.Size(645, 300);
            this.expMatchEmailParserConfig1.TabIndex = 67;
            this.expMatchEmailParserConfig1.Visible = false;
            // 
            // scriptEmailParserConfig1
            // 
            this.scriptEmailParserConfig1.Location = new System.Drawing.Point(10, 90);
            this.scriptEmailParserConfig1.Margin = new System.Windows.Forms.Padding(4);
            this.scriptEmailParserConfig1.Name = "scriptEmailParserConfig1";
            this.scriptEmailParserConfig1.Size = new System.Drawing.Size(645, 300);
            this.scriptEmailParserConfig1.TabIndex = 66;
            this.scriptEmailParserConfig1.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label2.Location = new System.Drawing.Point(268, 223);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(153, 13);
            this.label2.TabIndex = 47;
            this.label2.Text = "Choose a parser type above";
            // 
            // pictureBoxArrow
            // 
            this.pictureBoxArrow.Image = global::EmailAndParser.Properties.Resources.arrow;
            this.pictureBoxArrow.Location = new System.Drawing.Point(241, 214);
            this.pictureBoxArrow.Name = "pictureBoxArrow";
            this.pictureBoxArrow.Size = new System.Drawing.Size(27, 23);
            this.pictureBoxArrow.TabIndex = 48;
            this.pictureBoxArrow.TabStop = false;
            // 
            // iconComboBox1
            // 
            this.iconComboBox1.Location = new System.Drawing.Point(350, 17);
            this.iconComboBox1.Margin = new System.Windows.Forms.Padding(4);
            this.iconComboBox1.Name = "iconComboBox1";
            this.iconComboBox1.SelectedText = "";
            this.iconComboBox1.SelectedValue = 0;
            this.iconComboBox1.Size = new System.Drawing.Size(311, 24);
            this.iconComboBox1.TabIndex = 44;
            // 
            // labelParserType
            // 
            this.labelParserType.AutoSize = true;
            this.labelParserType.Location = new System.Drawing.Point(35, 61);
            this.labelParserType.Name = "labelParserType";
            this.labelParserType.Size = new System.Drawing.Size(34, 13);
            this.labelParserType.TabIndex = 41;
            this.labelParserType.Text = "Type:";
            // 
            // pictureBoxParserType
            // 
            this.pictureBoxParserType.Image = global::EmailAndParser.Properties.Resources.gear_yellow;
            this.pictureBoxParserType.Location = new System.Drawing.Point(17, 60);
            this.pictureBoxParserType.Name = "pictureBoxParserType";
            this.pictureBoxParserType.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxParserType.TabIndex = 42;
            this.pictureBoxParserType.TabStop = false;
            // 
            // comboBoxParserType
            // 
            this.comboBoxParserType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxParserType.FormattingEnabled = true;
            this.comboBoxParserType.Items.AddRange(new object[] {
            "Simple Parser",
            "Expression Matching Parser",
            "Script-Based Parser"});
            this.comboBoxParserType.Location = new System.Drawing.Point(75, 58);
            this.comboBoxParserType.Name = "comboBoxParserType";
            this.comboBoxParserType.Size = new System.Drawing.Size(191, 21);
            this.comboBoxParserType.TabIndex = 40;
            this.comboBoxParserType.SelectedIndexChanged += new System.EventHandler(this.comboBoxParserType_SelectedIndexChanged);
            // 
            // pictureBoxName
            // 
            this.pictureBoxName.Image = global::EmailAndParser.Properties.Resources.parser16x16;
            this.pictureBoxName.Location = new System.Drawing.Point(19, 17);
            this.pictureBoxName.Name = "pictureBoxName";
            this.pictureBoxName.Size = new System.Drawing.Size(14, 16);
            this.pictureBoxName.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxName.TabIndex = 38;
            this.pictureBoxName.TabStop = false;
            // 
            // pictureBoxFrame
            // 
            this.pictureBoxFrame.Image = global::EmailAndParser.Properties.Resources.frame_parsers;
            this.pictureBoxFrame.Location = new System.Drawing.Point(-8, 41);
            this.pictureBoxFrame.Name = "pictureBoxFrame";
            this.pictureBoxFrame.Size = new System.Drawing.Size(676, 361);
            this.pictureBoxFrame.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxFrame.TabIndex = 64;
            this.pictureBoxFrame.TabStop = false;
            // 
            // labelAppliedTo
            // 
            this.labelAppliedTo.AutoSize = true;
            this.labelAppliedTo.Location = new System.Drawing.Point(251, 20);
            this.labelAppliedTo.Name = "labelAppliedTo";
            this.labelAppliedTo.Size = new System.Drawing.Size(93, 13);
            this.labelAppliedTo.TabIndex = 36;
            this.labelAppliedTo.Text = "Apply to emails of:";
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(75, 17);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(160, 20);
            this.textBoxName.TabIndex = 34;
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(35, 20);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(38, 13);
            this.labelName.TabIndex = 33;
            this.labelName.Text = "Name:";
            // 
            // tabPageTestEmail
            // 
            this.tabPageTestEmail.Controls.Add(this.emailEditor1);
            this.tabPageTestEmail.Controls.Add(this.buttonShowPreviewResult);
            this.tabPageTestEmail.Location = new System.Drawing.Point(4, 22);
            this.tabPageTestEmail.Name = "tabPageTestEmail";
            this.tabPageTestEmail.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTestEmail.Size = new System.Drawing.Size(669, 401);
            this.tabPageTestEmail.TabIndex = 1;
            this.tabPageTestEmail.Text = "Test email";
            this.tabPageTestEmail.UseVisualStyleBackColor = true;
            // 
            // emailEditor1
            // 
            this.emailEditor1.Location = new System.Drawing.Point(84, 5);
            this.emailEditor1.Margin = new System.Windows.Forms.Padding(4);
            this.emailEditor1.Name = "emailEditor1";
            this.emailEditor1.Size = new System.Drawing.Size(489, 344);
            this.emailEditor1.TabIndex = 27;
            // 
            // buttonShowPreviewResult
            // 
            this.buttonShowPreviewResult.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(225)))));
            this.buttonShowPreviewResult.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.buttonShowPreviewResult.Location = new System.Drawing.Point(230, 362);
            this.buttonShowPreviewResult.Name = "buttonShowPreviewResult";
            this.buttonShowPreviewResult.Size = new System.Drawing.Size(228, 23);
            this.buttonShowPreviewResult.TabIndex = 26;
            this.buttonShowPreviewResult.Text = "Show preview result";
            this.buttonShowPreviewResult.UseVisualStyleBackColor = false;
            this.buttonShowPreviewResult.Click += new System.EventHandler(this.buttonShowPreviewResult_Click);
            // 
            // ID_Label
            // 
            this.ID_Label.AutoSize = true;
            this.ID_Label.Location = new System.Drawing.Point(22, 485);
            this.ID_Label.Name = "ID_Label";
            this.ID_Label.Size = new System.Drawing.Size(116, 13);
            this.ID_Label.TabIndex = 47;
            this.ID_Label.Text = "ID_Label";
            this.ID_Label.Visible = false;
            // 
            // linkLabel_highlighting_forum_link
            // 
            this.linkLabel_highlighting_forum_link.AutoSize = true;
            this.linkLabel_highlighting_forum_link.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(225)))));
            this.linkLabel_highlighting_forum_link.Location = new System.Drawing.Point(540, 18);
            this.linkLabel_highlighting_forum_link.Name = "linkLabel_highlighting_forum_link";
            this.linkLabel_highlighting_forum_link.Size = new System.Drawing.Size(141, 13);
            this.linkLabel_highlighting_forum_link.TabIndex = 48;
            this.linkLabel_highlighting_forum_link.TabStop = true;
            this.linkLabel_highlighting_forum_link.Text = "Syntax highlighting help";
            this.linkLabel_highlighting_forum_link.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_highlighting_forum_link_LinkClicked);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "email_account.png");
            this.imageList1.Images.SetKeyName(1, "email_filter.png");
            // 
            // EmailParserDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(687, 513);
            this.Controls.Add(this.linkLabel_highlighting_forum_link);
            this.Controls.Add(this.labelHeader);
            this.Controls.Add(this.pictureBoxHeader);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.ID_Label);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EmailParserDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Email Parser";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHeader)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPageParser.ResumeLayout(false);
            this.tabPageParser.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxArrow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxParserType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrame)).EndInit();
            this.tabPageTestEmail.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Label labelHeader;
        private System.Windows.Forms.PictureBox pictureBoxHeader;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageParser;
        private System.Windows.Forms.TabPage tabPageTestEmail;
        private System.Windows.Forms.Label labelParserType;
        private System.Windows.Forms.PictureBox pictureBoxParserType;
        private System.Windows.Forms.ComboBox comboBoxParserType;
        private System.Windows.Forms.PictureBox pictureBoxName;
        private System.Windows.Forms.Label labelAppliedTo;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Button buttonShowPreviewResult;
        private System.Windows.Forms.Label ID_Label;
        private System.Windows.Forms.LinkLabel linkLabel_highlighting_forum_link;
        private EmailAndParser.Main.IconComboBox iconComboBox1;
        private System.Windows.Forms.ImageList imageList1;
        private EmailAndParser.Main.EmailEditor emailEditor1;
        private System.Windows.Forms.PictureBox pictureBoxArrow;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBoxFrame;
        private ConfigSimpleParser simpleEmailParserConfig1;
        private ConfigScriptParser scriptEmailParserConfig1;
        private ConfigExpMatchParser expMatchEmailParserConfig1;
    }
}
