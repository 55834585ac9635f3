namespace EmailAndParser.Actions
{
    partial class ActionDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActionDialog));
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.editActionName = new System.Windows.Forms.TextBox();
            this.labelName = new System.Windows.Forms.Label();
            this.pictureBoxHeader = new System.Windows.Forms.PictureBox();
            this.labelHeader = new System.Windows.Forms.Label();
            this.pictureBoxName = new System.Windows.Forms.PictureBox();
            this.buttonTest = new System.Windows.Forms.Button();
            this.labelActionId = new System.Windows.Forms.Label();
            this.labelRunCondition = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.pictureBoxFrame = new System.Windows.Forms.PictureBox();
            this.labelNoConfigurationForUnknownAction = new System.Windows.Forms.Label();
            this.pictureBoxForUnknownAction = new System.Windows.Forms.PictureBox();
            this.editActionShellCommand = new ConfigActionShellCommand();
            this.editActionBifurcator = new ConfigActionBifurcator();
            this.editActionIterator = new ConfigActionIterator();
            this.editActionEmailSaver1 = new ConfigActionEmailSaver();
            this.editActionAttachmentSaver1 = new ConfigActionAttachmentSaver();
            this.editActionEmailForward1 = new ConfigActionEmailForward();
            this.editActionEmailDeleter = new ConfigActionEmailDeleter();
            this.editRunCondition = new RunConditionComboBox();
            this.editItem = new EmailAndParserItemComboBox();
            this.editActionType1 = new ActionTypeComboBox();
            this.editActionTXT1 = new ConfigActionTXT();
            this.editActionSendEmail1 = new ConfigActionSendEmail();
            this.editActionScript1 = new ConfigActionScript();
            this.editActionRunExternalProgram1 = new ConfigActionRun();
            this.editActionODBC1 = new ConfigActionODBC();
            this.editActionMySQL1 = new ConfigActionMySQL();
            this.editActionMsSQL1 = new ConfigActionMsSQL();
            this.editActionExcel1 = new ConfigActionExcel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrame)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxForUnknownAction)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(534, 545);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(96, 23);
            this.buttonOk.TabIndex = 0;
            this.buttonOk.Text = "";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(636, 545);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(96, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // editActionName
            // 
            this.editActionName.Location = new System.Drawing.Point(89, 62);
            this.editActionName.Name = "editActionName";
            this.editActionName.Size = new System.Drawing.Size(229, 20);
            this.editActionName.TabIndex = 2;
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(45, 65);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(38, 13);
            this.labelName.TabIndex = 4;
            this.labelName.Text = "";
            // 
            // pictureBoxHeader
            // 
            this.pictureBoxHeader.BackColor = System.Drawing.Color.FromArgb(255, 255, 225);
            this.pictureBoxHeader.Image = EmailAndParser.Properties.Resources.action;
            this.pictureBoxHeader.Location = new System.Drawing.Point(0, -1);
            this.pictureBoxHeader.Name = "pictureBoxHeader";
            this.pictureBoxHeader.Padding = new System.Windows.Forms.Padding(7, 7, 0, 0);
            this.pictureBoxHeader.Size = new System.Drawing.Size(59, 51);
            this.pictureBoxHeader.TabIndex = 16;
            this.pictureBoxHeader.TabStop = false;
            // 
            // labelHeader
            // 
            this.labelHeader.BackColor = System.Drawing.Color.FromArgb(255, 255, 225);
            this.labelHeader.Location = new System.Drawing.Point(51, -1);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Padding = new System.Windows.Forms.Padding(0, 7, 0, 0);
            this.labelHeader.Size = new System.Drawing.Size(704, 51);
            this.labelHeader.TabIndex = 14;
            this.labelHeader.Text = "";
            // 
            // pictureBoxName
            // 
            this.pictureBoxName.Image = EmailAndParser.Properties.Resources.action_16x16;
            this.pictureBoxName.Location = new System.Drawing.Point(23, 64);
            this.pictureBoxName.Name = "pictureBoxName";
            this.pictureBoxName.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxName.TabIndex = 34;
            this.pictureBoxName.TabStop = false;
            // 
            // buttonTest
            // 
            this.buttonTest.BackColor = System.Drawing.Color.FromArgb(255, 255, 225);
            this.buttonTest.Location = new System.Drawing.Point(389, 545);
            this.buttonTest.Name = "buttonTest";
            this.buttonTest.Size = new System.Drawing.Size(126, 23);
            this.buttonTest.TabIndex = 45;
            this.buttonTest.Text = "";
            this.buttonTest.UseVisualStyleBackColor = false;
            this.buttonTest.Click += new System.EventHandler(this.buttonTest_Click);
            // 
            // labelActionId
            // 
            this.labelActionId.AutoSize = true;
            this.labelActionId.Location = new System.Drawing.Point(20, 556);
            this.labelActionId.Name = "labelActionId";
            this.labelActionId.Size = new System.Drawing.Size(116, 13);
            this.labelActionId.TabIndex = 46;
            this.labelActionId.Text = "labelActionId";
            this.labelActionId.Visible = false;
            // 
            // labelRunCondition
            // 
            this.labelRunCondition.AutoSize = true;
            this.labelRunCondition.Location = new System.Drawing.Point(340, 65);
            this.labelRunCondition.Name = "labelRunCondition";
            this.labelRunCondition.Size = new System.Drawing.Size(76, 13);
            this.labelRunCondition.TabIndex = 48;
            this.labelRunCondition.Text = "";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "image0");
            this.imageList1.Images.SetKeyName(1, "image1");
            this.imageList1.Images.SetKeyName(2, "image2");
            this.imageList1.Images.SetKeyName(3, "image3");
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "image0");
            this.imageList2.Images.SetKeyName(1, "image1");
            this.imageList2.Images.SetKeyName(2, "image2");
            // 
            // pictureBoxFrame
            // 
            this.pictureBoxFrame.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxFrame.Image = EmailAndParser.Properties.Resources.frame;
            this.pictureBoxFrame.Location = new System.Drawing.Point(0, 97);
            this.pictureBoxFrame.Name = "pictureBoxFrame";
            this.pictureBoxFrame.Size = new System.Drawing.Size(755, 456);
            this.pictureBoxFrame.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxFrame.TabIndex = 63;
            this.pictureBoxFrame.TabStop = false;
            // 
            // labelNoConfigurationForUnknownAction
            // 
            this.labelNoConfigurationForUnknownAction.AutoSize = true;
            this.labelNoConfigurationForUnknownAction.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labelNoConfigurationForUnknownAction.Location = new System.Drawing.Point(304, 334);
            this.labelNoConfigurationForUnknownAction.Name = "labelNoConfigurationForUnknownAction";
            this.labelNoConfigurationForUnknownAction.Size = new System.Drawing.Size(143, 13);
            this.labelNoConfigurationForUnknownAction.TabIndex = 72;
            this.labelNoConfigurationForUnknownAction.Text = "";
            // 
            // pictureBoxForUnknownAction
            // 
            this.pictureBoxForUnknownAction.Image = EmailAndParser.Properties.Resources.arrow;
            this.pictureBoxForUnknownAction.Location = new System.Drawing.Point(281, 325);
            this.pictureBoxForUnknownAction.Name = "pictureBoxForUnknownAction";
            this.pictureBoxForUnknownAction.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxForUnknownAction.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxForUnknownAction.TabIndex = 73;
            this.pictureBoxForUnknownAction.TabStop = false;
            // 
            // editActionShellCommand
            // 
            this.editActionShellCommand.Location = new System.Drawing.Point(23, 161);
            this.editActionShellCommand.Name = "editActionShellCommand";
            this.editActionShellCommand.Size = new System.Drawing.Size(700, 370);
            this.editActionShellCommand.TabIndex = 83;
            this.editActionShellCommand.Visible = false;
            // 
            // editActionBifurcator
            // 
            this.editActionBifurcator.Location = new System.Drawing.Point(29, 161);
            this.editActionBifurcator.Margin = new System.Windows.Forms.Padding(4);
            this.editActionBifurcator.Name = "editActionBifurcator";
            this.editActionBifurcator.Size = new System.Drawing.Size(700, 370);
            this.editActionBifurcator.TabIndex = 82;
            this.editActionBifurcator.Visible = false;
            // 
            // editActionIterator
            // 
            this.editActionIterator.Location = new System.Drawing.Point(23, 161);
            this.editActionIterator.Margin = new System.Windows.Forms.Padding(4);
            this.editActionIterator.Name = "editActionIterator";
            this.editActionIterator.Size = new System.Drawing.Size(700, 370);
            this.editActionIterator.TabIndex = 81;
            this.editActionIterator.Visible = false;
            // 
            // editActionEmailSaver1
            // 
            this.editActionEmailSaver1.Location = new System.Drawing.Point(29, 161);
            this.editActionEmailSaver1.Margin = new System.Windows.Forms.Padding(4);
            this.editActionEmailSaver1.Name = "editActionEmailSaver1";
            this.editActionEmailSaver1.Size = new System.Drawing.Size(700, 370);
            this.editActionEmailSaver1.TabIndex = 80;
            this.editActionEmailSaver1.Visible = false;
            // 
            // editActionAttachmentSaver1
            // 
            this.editActionAttachmentSaver1.Location = new System.Drawing.Point(23, 161);
            this.editActionAttachmentSaver1.Margin = new System.Windows.Forms.Padding(4);
            this.editActionAttachmentSaver1.Name = "editActionAttachmentSaver1";
            this.editActionAttachmentSaver1.Size = new System.Drawing.Size(706, 370);
            this.editActionAttachmentSaver1.TabIndex = 79;
            this.editActionAttachmentSaver1.Visible = false;
            // 
            // editActionEmailForward1
            // 
            this.editActionEmailForward1.Location = new System.Drawing.Point(23, 161);
            this.editActionEmailForward1.Margin = new System.Windows.Forms.Padding(4);
            this.editActionEmailForward1.Name = "editActionEmailForward1";
            this.editActionEmailForward1.Size = new System.Drawing.Size(706, 370);
            this.editActionEmailForward1.TabIndex = 78;
            this.editActionEmailForward1.Visible = false;
            // 
            // editActionEmailDeleter
            // 
            this.editActionEmailDeleter.Location = new System.Drawing.Point(23, 161);
            this.editActionEmailDeleter.Margin = new System.Windows.Forms.Padding(4);
            this.editActionEmailDeleter.Name = "editActionEmailDeleter";
            this.editActionEmailDeleter.Size = new System.Drawing.Size(706, 370);
            this.editActionEmailDeleter.TabIndex = 77;
            this.editActionEmailDeleter.Visible = false;
            // 
            // editRunCondition
            // 
            this.editRunCondition.Location = new System.Drawing.Point(417, 62);
            this.editRunCondition.Margin = new System.Windows.Forms.Padding(4);
            this.editRunCondition.Name = "editRunCondition";
            this.editRunCondition.selected_run_condition = EmailMachine.Actions.ActionBase.RunCondition.NotSet;
            this.editRunCondition.Size = new System.Drawing.Size(315, 32);
            this.editRunCondition.TabIndex = 76;
            this.editRunCondition.SelectionChanged += new RunConditionComboBox.SelectionChangedHandler(this.editRunCondition_SelectionChanged);
            // 
            // editItem
            // 
            this.editItem.Location = new System.Drawing.Point(417, 107);
            this.editItem.Margin = new System.Windows.Forms.Padding(4);
            this.editItem.Name = "editItem";
            this.editItem.selected_item_id = 0;
            this.editItem.Size = new System.Drawing.Size(315, 25);
            this.editItem.TabIndex = 75;
            this.editItem.SelectionChanged += new EmailAndParserItemComboBox.SelectionChangedHandler(this.editItem_SelectionChanged);
            this.editItem.Load += new System.EventHandler(this.editItem_Load);
            // 
            // editActionType1
            // 
            this.editActionType1.AutoSize = true;
            this.editActionType1.Location = new System.Drawing.Point(35, 117);
            this.editActionType1.Margin = new System.Windows.Forms.Padding(4);
            this.editActionType1.Name = "editActionType1";
            this.editActionType1.selected_action_type = null;
            this.editActionType1.Size = new System.Drawing.Size(295, 28);
            this.editActionType1.TabIndex = 74;
            this.editActionType1.SelectionChanged += new ActionTypeComboBox.SelectionChangedHandler(this.editActionType_SelectionChanged);
            this.editActionType1.Load += new System.EventHandler(this.editActionType1_Load);
            // 
            // editActionTXT1
            // 
            this.editActionTXT1.Location = new System.Drawing.Point(23, 161);
            this.editActionTXT1.Margin = new System.Windows.Forms.Padding(4);
            this.editActionTXT1.Name = "editActionTXT1";
            this.editActionTXT1.Size = new System.Drawing.Size(700, 370);
            this.editActionTXT1.TabIndex = 71;
            this.editActionTXT1.Visible = false;
            // 
            // editActionSendEmail1
            // 
            this.editActionSendEmail1.Location = new System.Drawing.Point(23, 161);
            this.editActionSendEmail1.Margin = new System.Windows.Forms.Padding(4);
            this.editActionSendEmail1.Name = "editActionSendEmail1";
            this.editActionSendEmail1.Size = new System.Drawing.Size(700, 370);
            this.editActionSendEmail1.TabIndex = 70;
            this.editActionSendEmail1.Visible = false;
            // 
            // editActionScript1
            // 
            this.editActionScript1.Location = new System.Drawing.Point(23, 161);
            this.editActionScript1.Margin = new System.Windows.Forms.Padding(4);
            this.editActionScript1.Name = "editActionScript1";
            this.editActionScript1.Size = new System.Drawing.Size(700, 370);
            this.editActionScript1.TabIndex = 69;
            this.editActionScript1.Visible = false;
            // 
            // editActionRunExternalProgram1
            // 
            this.editActionRunExternalProgram1.Location = new System.Drawing.Point(23, 161);
            this.editActionRunExternalProgram1.Margin = new System.Windows.Forms.Padding(4);
            this.editActionRunExternalProgram1.Name = "editActionRunExternalProgram1";
            this.editActionRunExternalProgram1.Size = new System.Drawing.Size(700, 370);
            this.editActionRunExternalProgram1.TabIndex = 68;
            this.editActionRunExternalProgram1.Visible = false;
            // 
            // editActionODBC1
            // 
            this.editActionODBC1.Location = new System.Drawing.Point(23, 161);
            this.editActionODBC1.Margin = new System.Windows.Forms.Padding(4);
            this.editActionODBC1.Name = "editActionODBC1";
            this.editActionODBC1.Size = new System.Drawing.Size(700, 370);
            this.editActionODBC1.TabIndex = 67;
            this.editActionODBC1.Visible = false;
            // 
            // editActionMySQL1
            // 
            this.editActionMySQL1.Location = new System.Drawing.Point(23, 161);
            this.editActionMySQL1.Margin = new System.Windows.Forms.Padding(4);
            this.editActionMySQL1.Name = "editActionMySQL1";
            this.editActionMySQL1.Size = new System.Drawing.Size(700, 370);
            this.editActionMySQL1.TabIndex = 66;
            this.editActionMySQL1.Visible = false;
            // 
            // editActionMsSQL1
            // 
            this.editActionMsSQL1.BackColor = System.Drawing.SystemColors.Control;
            this.editActionMsSQL1.Location = new System.Drawing.Point(23, 161);
            this.editActionMsSQL1.Margin = new System.Windows.Forms.Padding(4);
            this.editActionMsSQL1.Name = "editActionMsSQL1";
            this.editActionMsSQL1.Size = new System.Drawing.Size(700, 370);
            this.editActionMsSQL1.TabIndex = 65;
            this.editActionMsSQL1.Visible = false;
            // 
            // editActionExcel1
            // 
            this.editActionExcel1.Location = new System.Drawing.Point(23, 161);
            this.editActionExcel1.Margin = new System.Windows.Forms.Padding(4);
            this.editActionExcel1.Name = "editActionExcel1";
            this.editActionExcel1.Size = new System.Drawing.Size(700, 370);
            this.editActionExcel1.TabIndex = 64;
            this.editActionExcel1.Visible = false;
            // 
            // ActionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(753, 580);
            this.ControlBox = false;
            this.Controls.Add(this.editActionShellCommand);
            this.Controls.Add(this.editActionBifurcator);
            this.Controls.Add(this.editActionIterator);
            this.Controls.Add(this.editActionEmailSaver1);
            this.Controls.Add(this.editActionAttachmentSaver1);
            this.Controls.Add(this.editActionEmailForward1);
            this.Controls.Add(this.editActionEmailDeleter);
            this.Controls.Add(this.editRunCondition);
            this.Controls.Add(this.editItem);
            this.Controls.Add(this.editActionType1);
            this.Controls.Add(this.pictureBoxForUnknownAction);
            this.Controls.Add(this.labelNoConfigurationForUnknownAction);
            this.Controls.Add(this.editActionTXT1);
            this.Controls.Add(this.editActionSendEmail1);
            this.Controls.Add(this.editActionScript1);
            this.Controls.Add(this.editActionRunExternalProgram1);
            this.Controls.Add(this.editActionODBC1);
            this.Controls.Add(this.editActionMySQL1);
            this.Controls.Add(this.editActionMsSQL1);
            this.Controls.Add(this.editActionExcel1);
            this.Controls.Add(this.labelRunCondition);
            this.Controls.Add(this.labelActionId);
            this.Controls.Add(this.buttonTest);
            this.Controls.Add(this.pictureBoxName);
            this.Controls.Add(this.labelHeader);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.editActionName);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.pictureBoxHeader);
            this.Controls.Add(this.pictureBoxFrame);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ActionDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrame)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxForUnknownAction)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.TextBox editActionName;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.PictureBox pictureBoxHeader;
        private System.Windows.Forms.Label labelHeader;
        private System.Windows.Forms.PictureBox pictureBoxName;
        private System.Windows.Forms.Button buttonTest;
        private System.Windows.Forms.Label labelActionId;
        private System.Windows.Forms.Label labelRunCondition;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.PictureBox pictureBoxFrame;
        private ConfigActionExcel editActionExcel1;
        private ConfigActionMsSQL editActionMsSQL1;
        private ConfigActionMySQL editActionMySQL1;
        private ConfigActionODBC editActionODBC1;
        private ConfigActionRun editActionRunExternalProgram1;
        private ConfigActionScript editActionScript1;
        private ConfigActionSendEmail editActionSendEmail1;
        private ConfigActionTXT editActionTXT1;
        private System.Windows.Forms.Label labelNoConfigurationForUnknownAction;
        private System.Windows.Forms.PictureBox pictureBoxForUnknownAction;
        private ActionTypeComboBox editActionType1;
        private EmailAndParserItemComboBox editItem;
        private RunConditionComboBox editRunCondition;
        private ConfigActionEmailDeleter editActionEmailDeleter;
        private ConfigActionEmailForward editActionEmailForward1;
        private ConfigActionAttachmentSaver editActionAttachmentSaver1;
        private ConfigActionEmailSaver editActionEmailSaver1;
        private ConfigActionIterator editActionIterator;
        private ConfigActionBifurcator editActionBifurcator;
        private ConfigActionShellCommand editActionShellCommand;
    }
}
