using EmailMachine.Actions;
using System.Windows.Forms;
using System.Diagnostics;

namespace EmailAndParser.Actions
{
	public partial class ConfigActionShellCommand : UserControl
	{
		public ConfigActionShellCommand()
		{
			InitializeComponent();
		}

		public void AddFieldValue_callback(string field_name)
		{
			// Field "subject" inserts "{{subject}}" at the caret.
			string field_place_holder = "{{" + field_name + "}}";
			
			string current_text = shell_to_execute.Text;
			
			if (shell_to_execute.SelectionStart >= 0)
			{
				// String.Insert throws for an index outside 0..Length, so the caret position is
				// checked at both ends before inserting.
				if (shell_to_execute.SelectionStart <= current_text.Length)
				{
					string new_text = current_text.Insert(shell_to_execute.SelectionStart, field_place_holder);
					shell_to_execute.Text = new_text;
				}
			}// end if (shell_to_execute.SelectionStart >= 0)
		}// end public void AddFieldValue_callback(string field_name)


		/// <summary>
		/// update the list of available fields for this parent object if we have one
		/// </summary>
		public void UpdateAvailableFieldList(object parent_object)
		{
			available_fields.LoadAvailableFieldsFor(parent_object);
		}

		public void LoadAction(ActionRunShellCommand action_to_be_loaded)
		{
			shell_to_execute.Text = action_to_be_loaded.shell_command;

			// Fields are listed for the loaded action itself, whereas UpdateAvailableFieldList
			// lists them for a parent object.
			available_fields.LoadAvailableFieldsFor(action_to_be_loaded);
		}// end LoadAction()
		

		/// <summary>
		/// Each call builds a new action, and only the command text is taken from the form.
		/// </summary>
		public ActionRunShellCommand SaveAction()
		{
			ActionRunShellCommand run_shell_command_action = new ActionRunShellCommand();



			run_shell_command_action.shell_command = shell_to_execute.Text;

			return run_shell_command_action;
		}// end SaveAction( )

		private void link_delay_tokens_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Navigate to a URL.
			Process.Start(@"http://msdn.microsoft.com/en-us/library/0itafd7x.aspx");
		}//end link_delay_tokens_LinkClicked()
	}// end public class ConfigActionShellCommand
}// end namespace EmailAndParser.Actions
