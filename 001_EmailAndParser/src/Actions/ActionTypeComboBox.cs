/*
 * Wraps an icon combo box in a user control that lists fifteen action kinds, each a display label
 * with an icon, and converts the chosen label to and from an action Type. The constructor builds
 * the list after the designer code has created the inner control and loaded the image list. The
 * selected_action_type getter reads the selected label and returns the matching Type, and the
 * setter selects the label that matches a given Type. A selection change in the inner combo box is
 * passed on as this control's own SelectionChanged event. The label strings are the only link
 * between the list, the getter and the setter, so a new action needs the same exact string in all
 * three places.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace EmailAndParser.Actions
{
    public partial class ActionTypeComboBox : UserControl
    {
        #region events
        /// <summary>
        /// Carries no arguments, so a handler learns the new choice by reading
        /// selected_action_type.
        /// </summary>
        public delegate void SelectionChangedHandler();

        /// <summary>
        /// These attributes set the text and the group under which the event appears in the Windows
        /// Forms designer's property grid.
        /// </summary>
        [Description("Fires when the selection has changed."), Category("Action")]
        public event SelectionChangedHandler SelectionChanged;
        #endregion

        #region data
        #endregion

        #region constructor
        /// <summary>
        /// Fills the inner combo box with one item per action kind. The order of the Add calls is
        /// the order the items are listed in.
        /// </summary>
        public ActionTypeComboBox()
        {
            // Must run first, because it creates iconComboBox1 and imageList1 and loads the icons
            // from resources; the lines below would fail with a null reference without it.
            InitializeComponent();

            // Runs before any item is added, so the list is built only from the entries added
            // below.
            iconComboBox1.Clear();

            // Each item's text must match a case label in selected_action_type exactly, including
            // case and spaces. If it differs, selecting the item makes the getter return null.
            EmailAndParser.Main.IconComboBox.IconComboBoxItem newItem1 = new EmailAndParser.Main.IconComboBox.IconComboBoxItem();
            newItem1.text = "TXT to XLSX";
            // Icons are looked up by the key names set in the designer; a key that was never set
            // gives no image for the item.
            newItem1.icon_16x16 = imageList1.Images["excel.png"];
            iconComboBox1.Items.Add(newItem1);

            EmailAndParser.Main.IconComboBox.IconComboBoxItem newItem2 = new EmailAndParser.Main.IconComboBox.IconComboBoxItem();
            newItem2.text = "MS SQL";
            // "MS SQL", "MySQL" and "ODBC" all reuse the same database icon, so only their text
            // tells them apart.
            newItem2.icon_16x16 = imageList1.Images["database.png"];
            iconComboBox1.Items.Add(newItem2);

            EmailAndParser.Main.IconComboBox.IconComboBoxItem newItem3 = new EmailAndParser.Main.IconComboBox.IconComboBoxItem();
            newItem3.text = "MySQL";
            newItem3.icon_16x16 = imageList1.Images["database.png"];
            iconComboBox1.Items.Add(newItem3);

            EmailAndParser.Main.IconComboBox.IconComboBoxItem newItem4 = new EmailAndParser.Main.IconComboBox.IconComboBoxItem();
            newItem4.text = "ODBC";
            newItem4.icon_16x16 = imageList1.Images["database.png"];
            iconComboBox1.Items.Add(newItem4);

            EmailAndParser.Main.IconComboBox.IconComboBoxItem newItem5 = new EmailAndParser.Main.IconComboBox.IconComboBoxItem();
            newItem5.text = "TXT";
            newItem5.icon_16x16 = imageList1.Images["text.png"];
            iconComboBox1.Items.Add(newItem5);

            EmailAndParser.Main.IconComboBox.IconComboBoxItem newItem6 = new EmailAndParser.Main.IconComboBox.IconComboBoxItem();
            newItem6.text = "Send Email";
            newItem6.icon_16x16 = imageList1.Images["Email_add.png"];
            iconComboBox1.Items.Add(newItem6);

            EmailAndParser.Main.IconComboBox.IconComboBoxItem newItem7 = new EmailAndParser.Main.IconComboBox.IconComboBoxItem();
            newItem7.text = "Delete Email";
            newItem7.icon_16x16 = imageList1.Images["email_delete.png"];
            iconComboBox1.Items.Add(newItem7);

            EmailAndParser.Main.IconComboBox.IconComboBoxItem newItem8 = new EmailAndParser.Main.IconComboBox.IconComboBoxItem();
            newItem8.text = "Forward";
            newItem8.icon_16x16 = imageList1.Images["email_forward.png"];
            iconComboBox1.Items.Add(newItem8);

            EmailAndParser.Main.IconComboBox.IconComboBoxItem newItem9 = new EmailAndParser.Main.IconComboBox.IconComboBoxItem();
            newItem9.text = "Save Attachments";
            newItem9.icon_16x16 = imageList1.Images["email_attach.png"];
            iconComboBox1.Items.Add(newItem9);

            EmailAndParser.Main.IconComboBox.IconComboBoxItem newItem10 = new EmailAndParser.Main.IconComboBox.IconComboBoxItem();
            newItem10.text = "Save Email";
            newItem10.icon_16x16 = imageList1.Images["email.png"];
            iconComboBox1.Items.Add(newItem10);

            EmailAndParser.Main.IconComboBox.IconComboBoxItem newItem11 = new EmailAndParser.Main.IconComboBox.IconComboBoxItem();
            // The label "Save All" maps to ActionBifurcator in the property below, not to a type
            // with a matching name.
            newItem11.text = "Save All";
            newItem11.icon_16x16 = imageList1.Images["save_all.png"];
            iconComboBox1.Items.Add(newItem11);

            EmailAndParser.Main.IconComboBox.IconComboBoxItem newItem12 = new EmailAndParser.Main.IconComboBox.IconComboBoxItem();
            // The label "Queue" maps to ActionIterator in the property below.
            newItem12.text = "Queue";
            newItem12.icon_16x16 = imageList1.Images["queue.png"];
            iconComboBox1.Items.Add(newItem12);

            EmailAndParser.Main.IconComboBox.IconComboBoxItem newItem13 = new EmailAndParser.Main.IconComboBox.IconComboBoxItem();
            newItem13.text = "Run Program";
            newItem13.icon_16x16 = imageList1.Images["run_program.png"];
            iconComboBox1.Items.Add(newItem13);

            EmailAndParser.Main.IconComboBox.IconComboBoxItem newItem14 = new EmailAndParser.Main.IconComboBox.IconComboBoxItem();
            newItem14.text = "Shell Command";
            newItem14.icon_16x16 = imageList1.Images["shell.png"];
            iconComboBox1.Items.Add(newItem14);

            EmailAndParser.Main.IconComboBox.IconComboBoxItem newItem15 = new EmailAndParser.Main.IconComboBox.IconComboBoxItem();
            newItem15.text = "Script";
            newItem15.icon_16x16 = imageList1.Images["script.png"];
            iconComboBox1.Items.Add(newItem15);
        }
        #endregion

        /// <summary>
        /// Forwards the inner combo box's notification to this control's subscribers. The null
        /// check skips the call when nobody has subscribed, since invoking an event with no
        /// handlers would throw.
        /// </summary>
        private void iconComboBox1_SelectionChanged()
        {
            // Fire the event.
            if (SelectionChanged != null)
                SelectionChanged();
        }

        /// <summary>
        /// Round-trips between a label and a Type. For example, assigning typeof(ActionIterator)
        /// selects "Queue", and reading the property back returns typeof(ActionIterator).
        /// </summary>
        public Type selected_action_type
        {
            get
            {
                // The switch compares strings exactly and case-sensitively, so the current label
                // must be one of the fifteen texts added in the constructor.
                switch (iconComboBox1.SelectedText)
                {
                    case "ODBC":
                        return typeof(EmailMachine.Actions.ActionODBC);
                    case "MySQL":
                        return typeof(EmailMachine.Actions.ActionMySQL);
                    case "MS SQL":
                        return typeof(EmailMachine.Actions.ActionMsSQL);
                    case "TXT to XLSX":
                        return typeof(EmailMachine.Actions.ActionExcel);
                    case "TXT":
                        return typeof(EmailMachine.Actions.ActionTXT);
                    case "Run Program":
                        return typeof(EmailMachine.Actions.ActionRunExternalProgram);
                    case "Script":
                        return typeof(EmailMachine.Actions.ActionScript);
                    case "Send Email":
                        return typeof(EmailMachine.Actions.ActionSendEmail);
                    case "Delete Email":
                        return typeof(EmailMachine.Actions.ActionEmailDeleter);
                    case "Forward":
                        return typeof(EmailMachine.Actions.ActionEmailForward);
                    case "Save Attachments":
                        return typeof(EmailMachine.Actions.ActionAttachmentSaver);
                    case "Save Email":
                        return typeof(EmailMachine.Actions.ActionEmailSaver);
                    case "Save All":
                        return typeof(EmailMachine.Actions.ActionBifurcator);
                    case "Queue":
                        return typeof(EmailMachine.Actions.ActionIterator);
                    case "Shell Command":
                        return typeof(EmailMachine.Actions.ActionRunShellCommand);
                }

                // Reached when the selected text matches no case, for example an empty selection.
                // Callers must handle a null Type.
                return null;
            }
            // Every check runs in turn, but the fifteen types differ, so at most one assignment
            // happens.
            set
            {
                // A null value or a type not listed here matches no check and leaves the current
                // selection unchanged.
                if (value == typeof(EmailMachine.Actions.ActionODBC))
                    iconComboBox1.SelectedText = "ODBC";

                if (value == typeof(EmailMachine.Actions.ActionMySQL))
                    iconComboBox1.SelectedText = "MySQL";

                if (value == typeof(EmailMachine.Actions.ActionMsSQL))
                    iconComboBox1.SelectedText = "MS SQL";

                if (value == typeof(EmailMachine.Actions.ActionExcel))
                    iconComboBox1.SelectedText = "TXT to XLSX";

                if (value == typeof(EmailMachine.Actions.ActionTXT))
                    iconComboBox1.SelectedText = "TXT";

                if (value == typeof(EmailMachine.Actions.ActionRunExternalProgram))
                    iconComboBox1.SelectedText = "Run Program";

                if (value == typeof(EmailMachine.Actions.ActionScript))
                    iconComboBox1.SelectedText = "Script";

                if (value == typeof(EmailMachine.Actions.ActionSendEmail))
                    iconComboBox1.SelectedText = "Send Email";

                if (value == typeof(EmailMachine.Actions.ActionEmailDeleter))
                    iconComboBox1.SelectedText = "Delete Email";

                if (value == typeof(EmailMachine.Actions.ActionEmailForward))
                    iconComboBox1.SelectedText = "Forward";

                if (value == typeof(EmailMachine.Actions.ActionAttachmentSaver))
                    iconComboBox1.SelectedText = "Save Attachments";

                if (value == typeof(EmailMachine.Actions.ActionEmailSaver))
                    iconComboBox1.SelectedText = "Save Email";

                // ActionBifurcator is shown under the label "Save All". The getter uses the same
                // pairing, so the round trip stays consistent.
                if (value == typeof(EmailMachine.Actions.ActionBifurcator))
                    iconComboBox1.SelectedText = "Save All";

                if (value == typeof(EmailMachine.Actions.ActionIterator))
                    iconComboBox1.SelectedText = "Queue";

                // This check must stay in step with the "Shell Command" case in the getter and the
                // item added in the constructor.
                if (value == typeof(EmailMachine.Actions.ActionRunShellCommand))
                    iconComboBox1.SelectedText = "Shell Command";
            }
        }
    }
}
