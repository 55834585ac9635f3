using System;
using System.Windows.Forms;
using EmailMachine.Actions;
using System.Diagnostics;

namespace EmailAndParser.Actions
{
	public partial class ConfigActionAttachmentSaver: UserControl
	{
		public ConfigActionAttachmentSaver()
		{
			InitializeComponent();
		}
		
		public void LoadAction(ActionAttachmentSaver action_to_be_loaded)
		{
			// A null action leaves every field on the form as it was.
			if (action_to_be_loaded == null)
			{
				return;
			}
			
			tbSaveHerePath.Text = action_to_be_loaded.save_email_attachments_to;
			cbSaveOnlyMatchingAttachments.Checked = action_to_be_loaded.save_only_attachments_with_the_following_wildcard;
			tbAttachmentNameMustMatch.Text = action_to_be_loaded.attachment_filter;
			
			// CheckedChanged fires only when the value actually changes, so the handler is called
			// directly to bring the wildcard box's Enabled state in line with the loaded value.
			cbSaveOnlyMatchingAttachments_CheckedChanged(null, null);
		}// end public void LoadAction( ActionAttachmentSaver action_to_be_loaded)
		
		public ActionAttachmentSaver SaveAction()
		{
			ActionAttachmentSaver action_attachemnt_saver = new ActionAttachmentSaver();
			
			action_attachemnt_saver.save_email_attachments_to = tbSaveHerePath.Text;
			action_attachemnt_saver.save_only_attachments_with_the_following_wildcard = cbSaveOnlyMatchingAttachments.Checked;
			// The filter text is saved even when the checkbox is off, so it survives unticking.
			action_attachemnt_saver.attachment_filter = tbAttachmentNameMustMatch.Text;
			
			return action_attachemnt_saver;
		}// end public ActionAttachmentSaver SaveAction()


		/// <summary>
		/// update the list of available fields for this parent object if we have one
		/// </summary>
		public void UpdateAvailableFieldList(object parent_object)
		{
			available_fields.LoadAvailableFieldsFor(parent_object);
		}



		public void AddFieldValue_callback(string field_name)
		{
			string field_place_holder = "{{" + field_name + "}}";

			// The placeholder is always appended at the end, wherever the caret is, e.g. "C:\mail"
			// plus field "from" gives "C:\mail{{from}}".
			tbSaveHerePath.Text = tbSaveHerePath.Text + field_place_holder;
		}
		
		
		// set up a folder browser so we can select folders
		void btnSaveAttachmentsBrowse_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();
			
			// Only OK replaces the path; cancelling keeps the typed text and its placeholders.
			if(folderBrowserDialog1.ShowDialog() == DialogResult.OK)
			{
				tbSaveHerePath.Text = folderBrowserDialog1.SelectedPath;
			}// end if(folderBrowserDialog1.ShowDialog() == DialogResult.OK)
		}// end void btnSaveAttachmentsBrowse_Click(object sender, EventArgs e)
		
		void cbSaveOnlyMatchingAttachments_CheckedChanged(object sender, EventArgs e)
		{
			// The wildcard box can be edited only while the checkbox is ticked; disabling it keeps
			// its text.
			tbAttachmentNameMustMatch.Enabled = cbSaveOnlyMatchingAttachments.Checked;
		}
		

		void link_delay_details_WhenSearchSucceeds_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Process.Start("http://www.codeproject.com/Tips/754106/Powerful-string-format-method-for-NET");
		}//end link_delay_details_WhenSearchSucceeds_LinkClicked()
	}
}
