/*
 * Lets the user create or edit one action in a modal form. The constructor loads an existing
 * action into the type-specific config panel that matches its class. The type picker shows only
 * that panel, and the run-condition picker fills the item picker from the shared
 * EmailMachine.State lists of email sources, filters, parsers and actions. OK and Test both call
 * SavingTheEditedInformation, which asks the visible panel to save and then stamps the run
 * condition, linked item id, name and id onto the result. The action id lives only as text in the
 * hidden labelActionId and is parsed back wherever it is needed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace EmailAndParser.Actions
{
    public partial class ActionDialog : Form
    {
        /// <summary>
        /// Set only by buttonOk_Click, just before DialogResult becomes OK. It stays null if the
        /// dialog is cancelled, so callers should read it only after an OK result.
        /// </summary>
        public EmailMachine.Actions.ActionBase resulting_action;

        /// <summary>
        /// A null argument means a new action. The id label then keeps its designer text
        /// "labelActionId", which later fails int.Parse, so the new action's id falls back to 0.
        /// </summary>
        public ActionDialog(EmailMachine.Actions.ActionBase action_being_modified)
        {
            InitializeComponent();

            // The hidden label is the dialog's only store for the edited action's id.
            // editRunCondition_SelectionChanged and SavingTheEditedInformation both parse it back
            // from here.
            if (null != action_being_modified)
                this.labelActionId.Text = action_being_modified.id.ToString();

            if (null == action_being_modified)
                return;

            // Existing actions are copied into the pickers, the name box and the matching panel.
            // New actions skip this and start with the designer defaults.
            LoadAction(action_being_modified);
        }

        /// <summary>
        /// Rebuilds the item picker's choices for the chosen run condition. Conditions that link to
        /// an item show the picker, and the others hide it.
        /// </summary>
        private void editRunCondition_SelectionChanged()
        {
            int action_being_modified_id = 0;
            // For a new action the label text is not a number, so the parse throws and the id
            // becomes 0. With id 0 the exclusion test below removes no real action unless one has
            // id 0.
            try
            {
                action_being_modified_id = int.Parse(labelActionId.Text);
            }
            catch
            {
                action_being_modified_id = 0;
            }

            switch (editRunCondition.selected_run_condition)
            {
                // Sources and filters go into one flat list, each source followed by its own
                // filters. For example, source A with filters f1 and f2, then source B, gives A,
                // f1, f2, B.
                case EmailMachine.Actions.ActionBase.RunCondition.WhenEmailsAreAvailableFromThisEmailSource:
                    {
                        List<object> items = new List<object>();
                        foreach (EmailMachine.EmailSources.EmailSourceBase email_source in EmailMachine.State.email_sources)
                        {
                            items.Add(email_source);

                            foreach (EmailMachine.EmailSources.EmailFilter email_filter in email_source.email_filters)
                            {
                                items.Add(email_filter);
                            }
                        }

                        // The picker's item list is replaced as a whole on every change, so
                        // choices from the previous run condition are not kept.
                        editItem.Items      = items;
                        editItem.Visible    = true;
                    }
                    break;
                case EmailMachine.Actions.ActionBase.RunCondition.WhenFieldsAndEmailsAreAvailableFromEmailParser:
                    {
                        List<object> items = new List<object>();
                        foreach (EmailMachine.EmailParsers.EmailParserBase email_parser in EmailMachine.State.email_parsers)
                        {
                            items.Add(email_parser);
                        }

                        editItem.Items = items;
                        editItem.Visible = true;
                    }
                    break;
                // This case and the next two build the same list: every action except the one
                // being edited.
                case EmailMachine.Actions.ActionBase.RunCondition.AfterThisActionSuccessfullyRuns:
                    {
                        List<object> items = new List<object>();
                        foreach (EmailMachine.Actions.ActionBase action in EmailMachine.State.actions)
                        {
                            // Skipping the edited action stops it from being offered as its own
                            // trigger or caller.
                            if (action_being_modified_id != action.id)
                                items.Add(action);
                        }

                        editItem.Items      = items;
                        editItem.Visible    = true;
                    }
                    break;
                case EmailMachine.Actions.ActionBase.RunCondition.AfterThisActionFails:
                    {
                        List<object> items = new List<object>();
                        foreach (EmailMachine.Actions.ActionBase action in EmailMachine.State.actions)
                        {
                            if (action_being_modified_id != action.id)
                                items.Add(action);
                        }

                        editItem.Items      = items;
                        editItem.Visible    = true;
                    }
                    break;
                case EmailMachine.Actions.ActionBase.RunCondition.WhenCalledByThisScriptAction:
                    {
                        List<object> items = new List<object>();
                        foreach (EmailMachine.Actions.ActionBase action in EmailMachine.State.actions)
                        {
                            if (action_being_modified_id != action.id)
                                items.Add(action);
                        }

                        editItem.Items      = items;
                        editItem.Visible    = true;
                    }
                    break;
                // These conditions link to no item, so the picker is hidden.
                // SavingTheEditedInformation also resets the saved id to 0 for
                // BeforeAnyEmailIsProcessed, AfterAllEmailsAreProcessed and NotSet.
                case EmailMachine.Actions.ActionBase.RunCondition.BeforeAnyEmailIsProcessed:
                    editItem.Visible    = false;
                    break;
                case EmailMachine.Actions.ActionBase.RunCondition.AfterAllEmailsAreProcessed:
                    editItem.Visible    = false;
                    break;
                case EmailMachine.Actions.ActionBase.RunCondition.NotSet:
                    editItem.Visible    = false;
                    break;
                default:
                    editItem.Visible    = false;
                    break;
            }
        }

        /// <summary>
        /// OK is refused while the name box is empty: the box flashes and the dialog stays open.
        /// Only Length is checked, so a name of spaces passes.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (0 == editActionName.Text.Length)
            {
                EmailAndParser.Main.ControlFlasher.Start(editActionName, 5, 250, Color.FromArgb(243, 132, 132), "");
                return;
            }

            // resulting_action is filled before DialogResult is set, so it is ready when
            // ShowDialog returns OK to the caller.
            resulting_action = SavingTheEditedInformation();

            this.DialogResult   = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Builds an action from the current state of the dialog. It dispatches on the selected
        /// type to the matching panel's SaveAction, then overwrites the fields that all types
        /// share. OK and Test both use it, so a test runs on exactly what OK would save.
        /// </summary>
        private EmailMachine.Actions.ActionBase SavingTheEditedInformation()
        {
            EmailMachine.Actions.ActionBase resulting_action = null;

            // If no type is chosen, action_type is null. Null matches none of the typeof checks
            // and falls through to ActionEmpty.
            Type action_type = editActionType1.selected_action_type;

            if (action_type == typeof(EmailMachine.Actions.ActionODBC))
            {
                resulting_action = this.editActionODBC1.SaveAction();
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionMySQL))
            {
                resulting_action = this.editActionMySQL1.SaveAction();
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionMsSQL))
            {
                resulting_action = this.editActionMsSQL1.SaveAction();
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionExcel))
            {
                resulting_action = this.editActionExcel1.SaveAction();
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionTXT))
            {
                resulting_action = this.editActionTXT1.SaveAction();
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionRunExternalProgram))
            {
                resulting_action = this.editActionRunExternalProgram1.SaveAction();
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionScript))
            {
                resulting_action = this.editActionScript1.SaveAction();
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionSendEmail))
            {
                resulting_action = this.editActionSendEmail1.SaveAction();
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionEmailDeleter))
            {
                resulting_action = this.editActionEmailDeleter.SaveAction();
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionEmailForward))
            {
                resulting_action = this.editActionEmailForward1.SaveAction();
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionAttachmentSaver))
            {
                resulting_action = this.editActionAttachmentSaver1.SaveAction();
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionEmailSaver))
            {
                resulting_action = this.editActionEmailSaver1.SaveAction();
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionBifurcator))
            {
                resulting_action = this.editActionBifurcator.SaveAction();
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionIterator))
            {
                resulting_action = this.editActionIterator.SaveAction();
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionRunShellCommand))
            {
                resulting_action = this.editActionShellCommand.SaveAction();
            }
            else
            {
                // Types without a panel, and a null type, produce an ActionEmpty. The common
                // fields below are still applied to it.
                resulting_action = new EmailMachine.Actions.ActionEmpty();
            }

            // The run condition and linked id come from the shared pickers, not the panel.
            // Whatever the panel's SaveAction put in these fields is replaced here.
            resulting_action.run_condition                  = editRunCondition.selected_run_condition;
            if (resulting_action.run_condition != EmailMachine.Actions.ActionBase.RunCondition.WhenCalledByThisScriptAction)
            {
                resulting_action.apply_to_output_from_id        = editItem.selected_item_id;
            }
            else
            {
                // Under WhenCalledByThisScriptAction the linked item id is stored negated, so item 7 is
                // saved as -7. Every reader of the id takes Math.Abs to recover it. Keep the sign
                // rule and those readers in step.
                resulting_action.apply_to_output_from_id        = -editItem.selected_item_id;
            }

            // Runs after the sign rule above, so for these three conditions the stored id is 0
            // whatever the picker still holds.
            if (   resulting_action.run_condition == EmailMachine.Actions.ActionBase.RunCondition.BeforeAnyEmailIsProcessed
                || resulting_action.run_condition == EmailMachine.Actions.ActionBase.RunCondition.AfterAllEmailsAreProcessed
                || resulting_action.run_condition == EmailMachine.Actions.ActionBase.RunCondition.NotSet)
            {
                resulting_action.apply_to_output_from_id = 0;
            }

            // The name is stored exactly as typed, with no trimming.
            resulting_action.name                           = editActionName.Text;
            // An edited action keeps the id shown in the hidden label. A new action's label text
            // fails the parse and the id becomes 0.
            try
            {
                resulting_action.id                         = int.Parse(labelActionId.Text);
            }
            catch
            {
                resulting_action.id                         = 0;
            }

            return resulting_action;
        }

        /// <summary>
        /// Opens a test run of the action as currently edited. It does not set resulting_action or
        /// DialogResult, so the dialog stays open afterwards.
        /// </summary>
        private void buttonTest_Click(object sender, EventArgs e)
        {
            object item                     = null;
            // The field list starts empty, so the test still opens when no item is linked or the
            // id no longer resolves.
            List<EmailMachine.State.FieldNameList> available_fields = new List<EmailMachine.State.FieldNameList>();

            // The sign is dropped because WhenCalledByThisScriptAction stores the id negated. An id of 0 means no item is
            // linked, so the test gets an empty field list.
            int item_id = Math.Abs(editItem.selected_item_id);
            if (0 != item_id)
            {
                // GetObjectFromId can return null for an id that no longer exists, and the empty
                // field list is kept in that case.
                item = EmailMachine.State.GetObjectFromId(item_id);
                if (null != item)
                {
                    // The field names come from the linked item, such as a parser or source, and
                    // are handed to the test dialog as the inputs the action can use.
                    available_fields = EmailMachine.State.GetFieldNamesThatAnActionExpects(item);
                }
            }

            // This builds a separate action from the current edits and leaves resulting_action
            // untouched, so testing never commits anything.
            EmailMachine.Actions.ActionBase action = SavingTheEditedInformation();

            TestActionDialog dialog = new TestActionDialog(action, available_fields);
            // The test dialog is modal and owned by this form. A form shown with ShowDialog is not
            // disposed when it closes, hence the explicit Dispose.
            dialog.ShowDialog(this);
            dialog.Dispose();
        }

        /// <summary>
        /// Returns true only for one or more ASCII digits. An empty string, "-5" and "1.5" all
        /// return false. IgnoreCase has no effect on digits. In .NET, $ also matches before a final
        /// newline, so "12\n" returns true.
        /// </summary>
        private bool IsNumeric(string str_to_analyse)
        {
            string          test_in_string      = @"^[0-9]+$";

            Regex           test_in_string_re   = new Regex(test_in_string, RegexOptions.IgnoreCase);

            Match           test_matches        = test_in_string_re.Match(str_to_analyse);

            return test_matches.Success;
        }

        /// <summary>
        /// Shows the config panel for the chosen type. A null type hides the Test button and
        /// returns early, leaving the panels as they were.
        /// </summary>
        private void editActionType_SelectionChanged()
        {
            if (null == editActionType1.selected_action_type)
            {
                this.buttonTest.Visible = false;
                return;
            }
            // Test is offered for any non-null type, including ones without a panel, which test as
            // an ActionEmpty.
            this.buttonTest.Visible = true;

            // All fifteen panels and the unknown-type marker are hidden first, so after the branch
            // below at most one panel is visible. A new action type needs a panel here and a
            // branch in SavingTheEditedInformation, LoadAction and editItem_SelectionChanged.
            editActionExcel1.Visible            = false;
            editActionMsSQL1.Visible            = false;
            editActionMySQL1.Visible            = false;
            editActionODBC1.Visible             = false;
            editActionRunExternalProgram1.Visible     = false;
            editActionScript1.Visible           = false;
            editActionTXT1.Visible              = false;
            editActionSendEmail1.Visible        = false;
            editActionEmailForward1.Visible     = false;
            this.editActionEmailDeleter.Visible = false;
            this.editActionAttachmentSaver1.Visible = false;
            this.editActionEmailSaver1.Visible  = false;
            this.editActionBifurcator.Visible   = false;
            this.editActionIterator.Visible     = false;
            this.editActionShellCommand.Visible = false;

            this.pictureBoxForUnknownAction.Visible = false;
            this.labelNoConfigurationForUnknownAction.Visible = false;

            Type action_type = editActionType1.selected_action_type;

            if (action_type == typeof(EmailMachine.Actions.ActionODBC))
            {
                this.editActionODBC1.Visible                    = true;
                this.labelNoConfigurationForUnknownAction.Visible = false;
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionMySQL))
            {
                this.editActionMySQL1.Visible                   = true;
                this.labelNoConfigurationForUnknownAction.Visible = false;
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionMsSQL))
            {
                this.editActionMsSQL1.Visible                   = true;
                this.labelNoConfigurationForUnknownAction.Visible = false;
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionExcel))
            {
                this.editActionExcel1.Visible                   = true;
                this.labelNoConfigurationForUnknownAction.Visible = false;
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionTXT))
            {
                this.editActionTXT1.Visible                     = true;
                this.labelNoConfigurationForUnknownAction.Visible = false;
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionRunExternalProgram))
            {
                this.editActionRunExternalProgram1.Visible                = true;
                this.labelNoConfigurationForUnknownAction.Visible = false;
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionScript))
            {
                this.editActionScript1.Visible                  = true;
                this.labelNoConfigurationForUnknownAction.Visible = false;
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionSendEmail))
            {
                this.editActionSendEmail1.Visible               = true;
                this.labelNoConfigurationForUnknownAction.Visible = false;
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionEmailForward))
            {
                this.editActionEmailForward1.Visible            = true;
                this.labelNoConfigurationForUnknownAction.Visible = false;
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionEmailDeleter))
            {
                this.editActionEmailDeleter.Visible             = true;
                this.labelNoConfigurationForUnknownAction.Visible = false;
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionAttachmentSaver))
            {
                this.editActionAttachmentSaver1.Visible         = true;
                this.labelNoConfigurationForUnknownAction.Visible = false;
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionEmailSaver))
            {
                this.editActionEmailSaver1.Visible              = true;
                this.labelNoConfigurationForUnknownAction.Visible = false;
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionBifurcator))
            {
                this.editActionBifurcator.Visible               = true;
                this.labelNoConfigurationForUnknownAction.Visible = false;
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionIterator))
            {
                this.editActionIterator.Visible                 = true;
                this.labelNoConfigurationForUnknownAction.Visible = false;
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionRunShellCommand))
            {
                this.editActionShellCommand.Visible             = true;
                this.labelNoConfigurationForUnknownAction.Visible = false;
            }
            else
            {
                // A non-null type with no panel shows the marker label and arrow instead of a
                // panel.
                this.labelNoConfigurationForUnknownAction.Visible = true;
                this.pictureBoxForUnknownAction.Visible = true;
            }

            // The newly shown panel gets the field list for the item already linked, since it may
            // have been filled for a different item or not at all.
            this.editItem_SelectionChanged();
        }

        /// <summary>
        /// Sets the type picker from the action's runtime class, then loads the matching panel,
        /// then the common fields. Exact type equality is used, so a subclass of a listed type
        /// loads no panel but still gets its name, run condition and item.
        /// </summary>
        private void LoadAction(EmailMachine.Actions.ActionBase action_being_modified)
        {
            Type action_type = action_being_modified.GetType();

            // The type is set before the panel load, so the picker shows the right type even when
            // no panel branch matches.
            this.editActionType1.selected_action_type = action_type;

            if (action_type == typeof(EmailMachine.Actions.ActionODBC))
            {
                this.editActionODBC1.LoadAction(action_being_modified as EmailMachine.Actions.ActionODBC);
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionMySQL))
            {
                this.editActionMySQL1.LoadAction(action_being_modified as EmailMachine.Actions.ActionMySQL);
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionMsSQL))
            {
                this.editActionMsSQL1.LoadAction(action_being_modified as EmailMachine.Actions.ActionMsSQL);
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionExcel))
            {
                this.editActionExcel1.LoadAction(action_being_modified as EmailMachine.Actions.ActionExcel);
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionTXT))
            {
                this.editActionTXT1.LoadAction(action_being_modified as EmailMachine.Actions.ActionTXT);
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionRunExternalProgram))
            {
                this.editActionRunExternalProgram1.LoadAction(action_being_modified as EmailMachine.Actions.ActionRunExternalProgram);
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionScript))
            {
                this.editActionScript1.LoadAction(action_being_modified as EmailMachine.Actions.ActionScript);
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionSendEmail))
            {
                this.editActionSendEmail1.LoadAction(action_being_modified as EmailMachine.Actions.ActionSendEmail);
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionEmailForward))
            {
                this.editActionEmailForward1.LoadAction(action_being_modified as EmailMachine.Actions.ActionEmailForward);
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionEmailDeleter))
            {
                this.editActionEmailDeleter.LoadAction(action_being_modified as EmailMachine.Actions.ActionEmailDeleter);
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionAttachmentSaver))
            {
                this.editActionAttachmentSaver1.LoadAction(action_being_modified as EmailMachine.Actions.ActionAttachmentSaver);
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionEmailSaver))
            {
                this.editActionEmailSaver1.LoadAction(action_being_modified as EmailMachine.Actions.ActionEmailSaver);
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionBifurcator))
            {
                this.editActionBifurcator.LoadAction(action_being_modified as EmailMachine.Actions.ActionBifurcator);
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionIterator))
            {
                this.editActionIterator.LoadAction(action_being_modified as EmailMachine.Actions.ActionIterator);
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionRunShellCommand))
            {
                this.editActionShellCommand.LoadAction(action_being_modified as EmailMachine.Actions.ActionRunShellCommand);
            }

            // These common fields are filled the same way for every action type, after any
            // panel-specific load.
            this.editRunCondition.selected_run_condition    = action_being_modified.run_condition;
            this.editActionName.Text                        = action_being_modified.name;
            // Math.Abs undoes the negation stored for WhenCalledByThisScriptAction, so the picker always receives the
            // positive item id.
            this.editItem.selected_item_id                  = Math.Abs(action_being_modified.apply_to_output_from_id);
        }

        /// <summary>
        /// Resolves the picked item id to its object and hands it to the panel of the current type,
        /// so that panel can list the fields the item provides. The ActionEmailDeleter branch is
        /// empty, so that panel receives nothing. A null type matches no branch.
        /// </summary>
        private void editItem_SelectionChanged()
        {
            object item                     = null;

            int item_id = Math.Abs(editItem.selected_item_id);
            // An id of 0 means nothing is picked, and the panel receives null instead of a lookup
            // result.
            if (0 == item_id)
                item = null;
            else
                item = EmailMachine.State.GetObjectFromId(item_id);
            
            Type action_type = editActionType1.selected_action_type;

            if (action_type == typeof(EmailMachine.Actions.ActionODBC))
            {
                this.editActionODBC1.UpdateAvailableFieldList(item);
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionMySQL))
            {
                this.editActionMySQL1.UpdateAvailableFieldList(item);
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionMsSQL))
            {
                this.editActionMsSQL1.UpdateAvailableFieldList(item);
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionExcel))
            {
                this.editActionExcel1.UpdateAvailableFieldList(item);
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionTXT))
            {
                this.editActionTXT1.UpdateAvailableFieldList(item);
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionRunExternalProgram))
            {
                this.editActionRunExternalProgram1.UpdateAvailableFieldList(item);
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionScript))
            {
                this.editActionScript1.UpdateAvailableFieldList(item);
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionSendEmail))
            {
                this.editActionSendEmail1.UpdateAvailableFieldList(item);
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionEmailForward))
            {
                this.editActionEmailForward1.UpdateAvailableFieldList(item);
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionEmailDeleter))
            {
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionEmailSaver))
            {
                this.editActionEmailSaver1.UpdateAvailableFieldList(item);
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionAttachmentSaver))
            {
                this.editActionAttachmentSaver1.UpdateAvailableFieldList(item);
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionBifurcator))
            {
                this.editActionBifurcator.UpdateAvailableFieldList(item);
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionIterator))
            {
                this.editActionIterator.UpdateAvailableFieldList(item);
            }
            else if (action_type == typeof(EmailMachine.Actions.ActionRunShellCommand))
            {
                this.editActionShellCommand.UpdateAvailableFieldList(item);
            }
        }

        /// <summary>
        /// An empty handler, but the designer subscribes editItem.Load to it, so removing it also
        /// needs the designer line removed.
        /// </summary>
        private void editItem_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// An empty handler that the designer subscribes to editActionType1.Load, so it must stay
        /// while that subscription exists.
        /// </summary>
        private void editActionType1_Load(object sender, EventArgs e)
        {
        }
    }
}
