/*
 * Offers seven fixed run conditions, each with text and an icon, in a docked icon combo box, and
 * translates between the integer value on the chosen item and ActionBase.RunCondition. The
 * constructor builds the items once, after the designer code has created the combo box and image
 * list. The selected_run_condition property reads and writes the selection using the same 1-to-7
 * numbering. The control re-raises the inner combo box's selection change as its own
 * SelectionChanged event.
 */
using System;
using System.Windows.Forms;
using EmailAndParser.Main;
using EmailMachine.Actions;

namespace EmailAndParser.Actions
{
    public partial class RunConditionComboBox : UserControl
    {
        public RunConditionComboBox()
        {
            // InitializeComponent must run first, because it creates combo_box and loads
            // image_list from resources, and the icon lookups below use the key names it sets.
            InitializeComponent();

            // Empties the inner list so that the seven items added below are its only entries; the
            // order in which they are added is the order shown.
            combo_box.Clear();

            IconComboBox.IconComboBoxItem item;

            // Each item pairs display text, a 16x16 icon looked up by key and an integer value.
            // The values 1 to 7 must stay in step with both switch statements in
            // selected_run_condition.
            item = new IconComboBox.IconComboBoxItem();
            item.text = "When this email parser gives fields and emails";
            item.icon_16x16 = image_list.Images["lightning.png"];
            item.value = 1;
            combo_box.Items.Add(item);

            item = new IconComboBox.IconComboBoxItem();
            item.text = "When this email source or filter gives emails";
            item.icon_16x16 = image_list.Images["flag_green.png"];
            item.value = 2;
            combo_box.Items.Add(item);

            item = new IconComboBox.IconComboBoxItem();
            item.text = "After this action runs successfully";
            item.icon_16x16 = image_list.Images["thumb_up.png"];
            item.value = 3;
            combo_box.Items.Add(item);

            item = new IconComboBox.IconComboBoxItem();
            item.text = "After this action fails";
            item.icon_16x16 = image_list.Images["thumb_up.png"];
            item.value = 4;
            combo_box.Items.Add(item);

            item = new IconComboBox.IconComboBoxItem();
            item.text = "When called by this script action";
            item.icon_16x16 = image_list.Images["thumb_up.png"];
            item.value = 5;
            combo_box.Items.Add(item);

            item = new IconComboBox.IconComboBoxItem();
            item.text = "Before any email is processed";
            item.icon_16x16 = image_list.Images["flag_red.png"];
            item.value = 6;
            combo_box.Items.Add(item);

            item = new IconComboBox.IconComboBoxItem();
            item.text = "After all emails are processed";
            item.icon_16x16 = image_list.Images["flag_red.png"];
            item.value = 7;
            combo_box.Items.Add(item);
        }

        /// <summary>
        /// The delegate takes no arguments, so subscribers read selected_run_condition to learn the
        /// new choice.
        /// </summary>
        public delegate void SelectionChangedHandler();
        [System.ComponentModel.Category("Action")]
        [System.ComponentModel.Description("Fires when the selection has changed.")]
        public event SelectionChangedHandler SelectionChanged;
        /// <summary>
        /// The designer wires this handler to the inner combo box. It passes the change outward,
        /// and the null check skips raising the event when nothing has subscribed.
        /// </summary>
        private void combo_box_SelectionChanged()
        {
            if (SelectionChanged != null)
            {
                SelectionChanged();
            }
        }

        /// <summary>
        /// Maps between the stored item values and ActionBase.RunCondition. For example, setting
        /// AfterAllEmailsAreProcessed selects value 7, and reading it back returns it.
        /// </summary>
        public ActionBase.RunCondition selected_run_condition
        {
            get
            {
                // Nothing selected reads as NotSet rather than failing.
                if (combo_box.SelectedItem == null)
                    return ActionBase.RunCondition.NotSet;

                // Reads the integer value stored on the selected item; for example, choosing
                // "After this action fails" gives value 4, which returns AfterThisActionFails.
                switch (combo_box.SelectedItem.value)
                {
                    case 1: return ActionBase.RunCondition.WhenFieldsAndEmailsAreAvailableFromEmailParser;
                    case 2: return ActionBase.RunCondition.WhenEmailsAreAvailableFromThisEmailSource;
                    case 3: return ActionBase.RunCondition.AfterThisActionSuccessfullyRuns;
                    case 4: return ActionBase.RunCondition.AfterThisActionFails;
                    case 5: return ActionBase.RunCondition.WhenCalledByThisScriptAction;
                    case 6: return ActionBase.RunCondition.BeforeAnyEmailIsProcessed;
                    case 7: return ActionBase.RunCondition.AfterAllEmailsAreProcessed;
                }

                // A selected value outside 1 to 7 also reads as NotSet.
                return ActionBase.RunCondition.NotSet;
            }

            set
            {
                // Selects an item by its stored value rather than its position; for example,
                // BeforeAnyEmailIsProcessed sets SelectedValue to 6, which matches the item
                // "Before any email is processed".
                switch (value)
                {
                    case ActionBase.RunCondition.WhenFieldsAndEmailsAreAvailableFromEmailParser: combo_box.SelectedValue = 1; break;
                    case ActionBase.RunCondition.WhenEmailsAreAvailableFromThisEmailSource: combo_box.SelectedValue = 2; break;
                    case ActionBase.RunCondition.AfterThisActionSuccessfullyRuns: combo_box.SelectedValue = 3; break;
                    case ActionBase.RunCondition.AfterThisActionFails: combo_box.SelectedValue = 4; break;
                    case ActionBase.RunCondition.WhenCalledByThisScriptAction: combo_box.SelectedValue = 5; break;
                    case ActionBase.RunCondition.BeforeAnyEmailIsProcessed: combo_box.SelectedValue = 6; break;
                    case ActionBase.RunCondition.AfterAllEmailsAreProcessed: combo_box.SelectedValue = 7; break;
                    // NotSet and any unlisted condition select value 0, which no item carries.
                    // The designer uses 0 as its starting value too.
                    default: combo_box.SelectedValue = 0; break;
                }
            }
        }
    }
}
