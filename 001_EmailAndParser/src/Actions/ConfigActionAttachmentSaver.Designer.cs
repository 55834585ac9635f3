namespace EmailAndParser.Actions
{
	partial class ConfigActionAttachmentSaver
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.tbSaveHerePath = new System.Windows.Forms.TextBox();
			this.btnSaveAttachmentsBrowse = new System.Windows.Forms.Button();
			this.label_save_here = new System.Windows.Forms.Label();
			this.cbSaveOnlyMatchingAttachments = new System.Windows.Forms.CheckBox();
			this.tbAttachmentNameMustMatch = new System.Windows.Forms.TextBox();
			this.link_delay_details_WhenSearchSucceeds = new System.Windows.Forms.LinkLabel();
			this.groupBoxFilter = new System.Windows.Forms.GroupBox();
			this.btnSaveAttachmentsBrowse2 = new System.Windows.Forms.Button();
			this.label_save_here2 = new System.Windows.Forms.Label();
			this.tbSaveHerePath2 = new System.Windows.Forms.TextBox();
			this.pictureBoxFilter = new System.Windows.Forms.PictureBox();
			this.groupBoxSaveTo = new System.Windows.Forms.GroupBox();
			this.pictureBoxFolder = new System.Windows.Forms.PictureBox();
			this.label_fields_hint = new System.Windows.Forms.Label();
			this.available_fields = new AvailableFieldsList();
			this.groupBoxFilter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxFilter)).BeginInit();
			this.groupBoxSaveTo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxFolder)).BeginInit();
			this.SuspendLayout();
			// 
			// tbSaveHerePath
			// 
			this.tbSaveHerePath.Location = new System.Drawing.Point(9, 56);
			this.tbSaveHerePath.Name = "tbSaveHerePath";
			this.tbSaveHerePath.Size = new System.Drawing.Size(416, 20);
			this.tbSaveHerePath.TabIndex = 88;
			// 
			// btnSaveAttachmentsBrowse
			// 
			this.btnSaveAttachmentsBrowse.Location = new System.Drawing.Point(9, 82);
			this.btnSaveAttachmentsBrowse.Name = "btnSaveAttachmentsBrowse";
			this.btnSaveAttachmentsBrowse.Size = new System.Drawing.Size(75, 20);
			this.btnSaveAttachmentsBrowse.TabIndex = 89;
			this.btnSaveAttachmentsBrowse.Text = "Browse...";
			this.btnSaveAttachmentsBrowse.UseVisualStyleBackColor = true;
			this.btnSaveAttachmentsBrowse.Click += new System.EventHandler(this.btnSaveAttachmentsBrowse_Click);
			// 
			// label_save_here
			// 
			this.label_save_here.AutoSize = true;
			this.label_save_here.Location = new System.Drawing.Point(6, 31);
			this.label_save_here.Name = "label_save_here";
			this.label_save_here.Size = new System.Drawing.Size(135, 13);
			this.label_save_here.TabIndex = 90;
			this.label_save_here.Text = "Save attachments to folder";
			// 
			// cbSaveOnlyMatchingAttachments
			// 
			this.cbSaveOnlyMatchingAttachments.AutoSize = true;
			this.cbSaveOnlyMatchingAttachments.Location = new System.Drawing.Point(6, 31);
			this.cbSaveOnlyMatchingAttachments.Name = "cbSaveOnlyMatchingAttachments";
			this.cbSaveOnlyMatchingAttachments.Size = new System.Drawing.Size(337, 17);
			this.cbSaveOnlyMatchingAttachments.TabIndex = 91;
			this.cbSaveOnlyMatchingAttachments.Text = "Save only attachments whose name matches this wildcard";
			this.cbSaveOnlyMatchingAttachments.UseVisualStyleBackColor = true;
			this.cbSaveOnlyMatchingAttachments.CheckedChanged += new System.EventHandler(this.cbSaveOnlyMatchingAttachments_CheckedChanged);
			// 
			// tbAttachmentNameMustMatch
			// 
			this.tbAttachmentNameMustMatch.Location = new System.Drawing.Point(6, 54);
			this.tbAttachmentNameMustMatch.Name = "tbAttachmentNameMustMatch";
			this.tbAttachmentNameMustMatch.Size = new System.Drawing.Size(111, 20);
			this.tbAttachmentNameMustMatch.TabIndex = 92;
			// 
			// link_delay_details_WhenSearchSucceeds
			// 
			this.link_delay_details_WhenSearchSucceeds.AutoSize = true;
			this.link_delay_details_WhenSearchSucceeds.Location = new System.Drawing.Point(640, 348);
			this.link_delay_details_WhenSearchSucceeds.Name = "link_delay_details_WhenSearchSucceeds";
			this.link_delay_details_WhenSearchSucceeds.Size = new System.Drawing.Size(51, 13);
			this.link_delay_details_WhenSearchSucceeds.TabIndex = 93;
			this.link_delay_details_WhenSearchSucceeds.TabStop = true;
			this.link_delay_details_WhenSearchSucceeds.Text = "Details";
			this.link_delay_details_WhenSearchSucceeds.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.link_delay_details_WhenSearchSucceeds_LinkClicked);
			// 
			// groupBoxFilter
			// 
			this.groupBoxFilter.Controls.Add(this.pictureBoxFilter);
			this.groupBoxFilter.Controls.Add(this.cbSaveOnlyMatchingAttachments);
			this.groupBoxFilter.Controls.Add(this.tbAttachmentNameMustMatch);
			this.groupBoxFilter.Controls.Add(this.btnSaveAttachmentsBrowse2);
			this.groupBoxFilter.Controls.Add(this.label_save_here2);
			this.groupBoxFilter.Controls.Add(this.tbSaveHerePath2);
			this.groupBoxFilter.Location = new System.Drawing.Point(17, 78);
			this.groupBoxFilter.Name = "groupBoxFilter";
			this.groupBoxFilter.Size = new System.Drawing.Size(459, 95);
			this.groupBoxFilter.TabIndex = 94;
			this.groupBoxFilter.TabStop = false;
			this.groupBoxFilter.Text = "     Attachment filter";
			// 
			// btnSaveAttachmentsBrowse2
			// 
			this.btnSaveAttachmentsBrowse2.Location = new System.Drawing.Point(260, 221);
			this.btnSaveAttachmentsBrowse2.Name = "btnSaveAttachmentsBrowse2";
			this.btnSaveAttachmentsBrowse2.Size = new System.Drawing.Size(75, 20);
			this.btnSaveAttachmentsBrowse2.TabIndex = 89;
			this.btnSaveAttachmentsBrowse2.Text = "Browse...";
			this.btnSaveAttachmentsBrowse2.UseVisualStyleBackColor = true;
			this.btnSaveAttachmentsBrowse2.Click += new System.EventHandler(this.btnSaveAttachmentsBrowse_Click);
			// 
			// label_save_here2
			// 
			this.label_save_here2.AutoSize = true;
			this.label_save_here2.Location = new System.Drawing.Point(-2, 179);
			this.label_save_here2.Name = "label_save_here2";
			this.label_save_here2.Size = new System.Drawing.Size(135, 13);
			this.label_save_here2.TabIndex = 90;
			this.label_save_here2.Text = "Save attachments to folder";
			// 
			// tbSaveHerePath2
			// 
			this.tbSaveHerePath2.Location = new System.Drawing.Point(1, 195);
			this.tbSaveHerePath2.Name = "tbSaveHerePath2";
			this.tbSaveHerePath2.Size = new System.Drawing.Size(334, 20);
			this.tbSaveHerePath2.TabIndex = 88;
			// 
			// pictureBoxFilter
			// 
			this.pictureBoxFilter.Image = global::EmailAndParser.Properties.Resources.filter1;
			this.pictureBoxFilter.Location = new System.Drawing.Point(6, 0);
			this.pictureBoxFilter.Name = "pictureBoxFilter";
			this.pictureBoxFilter.Size = new System.Drawing.Size(16, 16);
			this.pictureBoxFilter.TabIndex = 95;
			this.pictureBoxFilter.TabStop = false;
			// 
			// groupBoxSaveTo
			// 
			this.groupBoxSaveTo.Controls.Add(this.pictureBoxFolder);
			this.groupBoxSaveTo.Controls.Add(this.btnSaveAttachmentsBrowse);
			this.groupBoxSaveTo.Controls.Add(this.tbSaveHerePath);
			this.groupBoxSaveTo.Controls.Add(this.label_save_here);
			this.groupBoxSaveTo.Location = new System.Drawing.Point(17, 195);
			this.groupBoxSaveTo.Name = "groupBoxSaveTo";
			this.groupBoxSaveTo.Size = new System.Drawing.Size(459, 127);
			this.groupBoxSaveTo.TabIndex = 97;
			this.groupBoxSaveTo.TabStop = false;
			this.groupBoxSaveTo.Text = "     Destination";
			// 
			// pictureBoxFolder
			// 
			this.pictureBoxFolder.Image = global::EmailAndParser.Properties.Resources.folder_icon_gif;
			this.pictureBoxFolder.Location = new System.Drawing.Point(6, -2);
			this.pictureBoxFolder.Name = "pictureBoxFolder";
			this.pictureBoxFolder.Size = new System.Drawing.Size(16, 16);
			this.pictureBoxFolder.TabIndex = 98;
			this.pictureBoxFolder.TabStop = false;
			// 
			// label_fields_hint
			// 
			this.label_fields_hint.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.label_fields_hint.Location = new System.Drawing.Point(482, 297);
			this.label_fields_hint.Name = "label_fields_hint";
			this.label_fields_hint.Size = new System.Drawing.Size(209, 40);
			this.label_fields_hint.TabIndex = 96;
			this.label_fields_hint.Text = "Click a field to add it to the folder path";
			this.label_fields_hint.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// available_fields
			// 
			this.available_fields.Location = new System.Drawing.Point(482, 9);
			this.available_fields.Name = "available_fields";
			this.available_fields.Size = new System.Drawing.Size(209, 272);
			this.available_fields.TabIndex = 87;
			this.available_fields.AddFieldPlaceHolderCallback += new AvailableFieldsList.AddFieldPlaceHolder(this.AddFieldValue_callback);
			// 
			// ConfigActionAttachmentSaver
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.groupBoxSaveTo);
			this.Controls.Add(this.label_fields_hint);
			this.Controls.Add(this.available_fields);
			this.Controls.Add(this.groupBoxFilter);
			this.Controls.Add(this.link_delay_details_WhenSearchSucceeds);
			this.Name = "ConfigActionAttachmentSaver";
			this.Size = new System.Drawing.Size(700, 370);
			this.groupBoxFilter.ResumeLayout(false);
			this.groupBoxFilter.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxFilter)).EndInit();
			this.groupBoxSaveTo.ResumeLayout(false);
			this.groupBoxSaveTo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxFolder)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.TextBox tbSaveHerePath;
		private System.Windows.Forms.Button btnSaveAttachmentsBrowse;
		private System.Windows.Forms.Label label_save_here;
		private AvailableFieldsList available_fields;
		private System.Windows.Forms.CheckBox cbSaveOnlyMatchingAttachments;
		private System.Windows.Forms.TextBox tbAttachmentNameMustMatch;
		private System.Windows.Forms.LinkLabel link_delay_details_WhenSearchSucceeds;
		private System.Windows.Forms.GroupBox groupBoxFilter;
		private System.Windows.Forms.PictureBox pictureBoxFilter;
		private System.Windows.Forms.Button btnSaveAttachmentsBrowse2;
		private System.Windows.Forms.Label label_save_here2;
		private System.Windows.Forms.TextBox tbSaveHerePath2;
		private System.Windows.Forms.GroupBox groupBoxSaveTo;
		private System.Windows.Forms.PictureBox pictureBoxFolder;
		private System.Windows.Forms.Label label_fields_hint;
	}
}
