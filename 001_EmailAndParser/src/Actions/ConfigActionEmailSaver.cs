/*
 * Edits the destination folder setting of an email-saving action in a WinForms control. LoadAction
 * copies the action's save_emails_to into the text box, and SaveAction builds a new
 * ActionEmailSaver from it, so edits reach the caller only through SaveAction's return value. The
 * path can be typed, picked with a folder dialog, or extended with {{field}} placeholders from the
 * field list, whose entries come from UpdateAvailableFieldList.
 */
using System;
using System.Windows.Forms;

using MailBee.Mime;

using EmailMachine.Actions;

namespace EmailAndParser.Actions
{
	#region configuration

	public class ConfigActionEmailSaver : UserControl
	{
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Label lblSaveEmailsTo;
		private System.Windows.Forms.TextBox txtSaveEmailsTo;
		private System.Windows.Forms.Button btnBrowseEmailDest;
		private AvailableFieldsList availableFieldsList1;

		public ConfigActionEmailSaver()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			lblSaveEmailsTo = new System.Windows.Forms.Label();
			txtSaveEmailsTo = new System.Windows.Forms.TextBox();
			btnBrowseEmailDest = new System.Windows.Forms.Button();
			availableFieldsList1 = new AvailableFieldsList();
			SuspendLayout();
			//
			// lblSaveEmailsTo
			//
			lblSaveEmailsTo.AutoSize = true;
			lblSaveEmailsTo.Location = new System.Drawing.Point(22, 67);
			lblSaveEmailsTo.Name = "lblSaveEmailsTo";
			lblSaveEmailsTo.Size = new System.Drawing.Size(146, 13);
			lblSaveEmailsTo.TabIndex = 94;
			lblSaveEmailsTo.Text = "Save Parsed Emails To Folder";
			//
			// txtSaveEmailsTo
			//
			txtSaveEmailsTo.Location = new System.Drawing.Point(25, 83);
			txtSaveEmailsTo.Name = "txtSaveEmailsTo";
			txtSaveEmailsTo.Size = new System.Drawing.Size(422, 20);
			txtSaveEmailsTo.TabIndex = 92;
			//
			// btnBrowseEmailDest
			//
			btnBrowseEmailDest.Location = new System.Drawing.Point(372, 109);
			btnBrowseEmailDest.Name = "btnBrowseEmailDest";
			btnBrowseEmailDest.Size = new System.Drawing.Size(75, 20);
			btnBrowseEmailDest.TabIndex = 93;
			btnBrowseEmailDest.Text = "Browse";
			btnBrowseEmailDest.UseVisualStyleBackColor = true;
			btnBrowseEmailDest.Click += new System.EventHandler(this.btnBrowseEmailDest_Click);
			//
			// availableFieldsList1
			//
			availableFieldsList1.Location = new System.Drawing.Point(528, 72);
			availableFieldsList1.Name = "availableFieldsList1";
			availableFieldsList1.Size = new System.Drawing.Size(150, 232);
			availableFieldsList1.TabIndex = 91;
			availableFieldsList1.AddFieldPlaceHolderCallback += new AvailableFieldsList.AddFieldPlaceHolder(AddFieldValue_callback);
			//
			// EmailSaver
			//
			AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			Controls.Add(lblSaveEmailsTo);
			Controls.Add(txtSaveEmailsTo);
			Controls.Add(btnBrowseEmailDest);
			Controls.Add(availableFieldsList1);
			Name = "EmailSaver";
			Size = new System.Drawing.Size(700, 370);
			ResumeLayout(false);
			PerformLayout();
		}
		#endregion

		public void LoadAction( ActionEmailSaver action_to_be_loaded )
		{
			// A null action leaves the text box showing whatever it held before, rather than
			// clearing it.
			if (action_to_be_loaded == null) return;

			txtSaveEmailsTo.Text = action_to_be_loaded.save_emails_to;
		}

		public ActionEmailSaver SaveAction()
		{
			// Only save_emails_to is set on the returned object; the action passed to LoadAction
			// is never modified.
			ActionEmailSaver new_action = new ActionEmailSaver();

			new_action.save_emails_to = txtSaveEmailsTo.Text;

			return new_action;
		}

		public void UpdateAvailableFieldList(object parent_object)
		{
			availableFieldsList1.LoadAvailableFieldsFor(parent_object);
		}

		public void AddFieldValue_callback(string field_name)
		{
			// Placeholders are always appended at the end, not at the caret, e.g. "C:\Mail\" plus
			// field Subject gives "C:\Mail\{{Subject}}".
			txtSaveEmailsTo.Text = txtSaveEmailsTo.Text + "{{" + field_name + "}}";
		}

		private void btnBrowseEmailDest_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog picker = new FolderBrowserDialog();

			// Cancelling keeps the current text, including any placeholders; choosing a folder
			// replaces the whole text.
			if (picker.ShowDialog() == DialogResult.OK)
			{
				txtSaveEmailsTo.Text = picker.SelectedPath;
			}
			picker.Dispose();
		}
	}

	#endregion
}
