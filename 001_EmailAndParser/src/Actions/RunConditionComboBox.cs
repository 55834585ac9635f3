using System;
using System.Windows.Forms;
using EmailAndParser.Main;
using EmailMachine.Actions;

namespace EmailAndParser.Actions
{
    public partial class RunConditionComboBox : UserControl
    {
        /// <summary>
        /// Items are added only after InitializeComponent, because their icons come from the image
        /// list it loads.
        /// </summary>
        public RunConditionComboBox()
        {
            InitializeComponent();

            combo_box.Clear();

            IconComboBox.IconComboBoxItem item;

            item = new IconComboBox.IconComboBoxItem();
            item.text = "Always";
            // Icon keys must match the names given in the designer's SetKeyName calls; an
            // unmatched key gives a null image.
            item.icon_16x16 = image_list.Images["lightning.png"];
            // Each item's value is the key the property below uses in both directions, so values 1
            // to 7 here, the getter's cases and the setter's assignments must stay in step.
            item.value = 1;
            int always_index = combo_box.Items.Add(item);

            item = new IconComboBox.IconComboBoxItem();
            item.text = "If not yet run";
            item.icon_16x16 = image_list.Images["flag_green.png"];
            item.value = 2;
            int ifnotruned_index = combo_box.Items.Add(item);

            item = new IconComboBox.IconComboBoxItem();
            item.text = "If previous action was successful";
            item.icon_16x16 = image_list.Images["thumb_up.png"];
            item.value = 3;
            int ifpreviousaas_index = combo_box.Items.Add(item);

            item = new IconComboBox.IconComboBoxItem();
            item.text = "If previous action was unsuccessfull";
            item.icon_16x16 = image_list.Images["thumb_up.png"];
            item.value = 4;
            int ifpreviousauaas_index = combo_box.Items.Add(item);

            item = new IconComboBox.IconComboBoxItem();
            item.text = "If current email matches criteria";
            item.icon_16x16 = image_list.Images["thumb_up.png"];
            item.value = 5;
            int ifcurrentemamaaia_index = combo_box.Items.Add(item);

            item = new IconComboBox.IconComboBoxItem();
            item.text = "If current email does not match criteria";
            item.icon_16x16 = image_list.Images["flag_red.png"];
            item.value = 6;
            int ifcurrentemadnmmpaaia_index = combo_box.Items.Add(item);

            item = new IconComboBox.IconComboBoxItem();
            item.text = "Never";
            item.icon_16x16 = image_list.Images["flag_red.png"];
            item.value = 7;
            int never_index = combo_box.Items.Add(item);
        }

        public delegate void SelectionChangedHandler();
        [System.ComponentModel.Category("Action")]
        [System.ComponentModel.Description("Fires when the selection has changed.")]
        public event SelectionChangedHandler SelectionChanged;
        private void combo_box_SelectionChanged()
        {
            // The event is null until something subscribes.
            if (SelectionChanged != null)
            {
                SelectionChanged();
            }
        }

        /// <summary>
        /// Maps between the stored item values and ActionBase.RunCondition. For example, setting
        /// Never selects value 7, and reading it back returns Never.
        /// </summary>
        public ActionBase.RunCondition selected_run_condition
        {
            get
            {
                // Nothing selected reads as Unknown rather than failing.
                if (combo_box.SelectedItem == null)
                    return ActionBase.RunCondition.Unknown;

                switch (combo_box.SelectedItem.value)
                {
                    case 1: return ActionBase.RunCondition.Always;
                    case 2: return ActionBase.RunCondition.IfNotRunYet;
                    case 3: return ActionBase.RunCondition.IfPreviousActionWasSuccessful;
                    case 4: return ActionBase.RunCondition.IfPreviousActionWasUnsuccessful;
                    case 5: return ActionBase.RunCondition.IfCurrentEmailMatchesCriteria;
                    case 6: return ActionBase.RunCondition.IfCurrentEmailDoesNotMatchesCriteria;
                    case 7: return ActionBase.RunCondition.Never;
                }

                // A selected value outside 1 to 7 also reads as Unknown.
                return ActionBase.RunCondition.Unknown;
            }

            set
            {
                switch (value)
                {
                    case ActionBase.RunCondition.Always: combo_box.SelectedValue = 1; break;
                    case ActionBase.RunCondition.IfNotRunYet: combo_box.SelectedValue = 2; break;
                    case ActionBase.RunCondition.IfPreviousActionWasSuccessful: combo_box.SelectedValue = 3; break;
                    case ActionBase.RunCondition.IfPreviousActionWasUnsuccessful: combo_box.SelectedValue = 4; break;
                    case ActionBase.RunCondition.IfCurrentEmailMatchesCriteria: combo_box.SelectedValue = 5; break;
                    case ActionBase.RunCondition.IfCurrentEmailDoesNotMatchesCriteria: combo_box.SelectedValue = 6; break;
                    case ActionBase.RunCondition.Never: combo_box.SelectedValue = 7; break;
                    // Unknown and any unlisted condition select value 0, which no item carries.
                    // The designer uses 0 as its starting value too.
                    default: combo_box.SelectedValue = 0; break;
                }
            }
        }
    }
}
