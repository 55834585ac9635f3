using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EmailAndParser.Main;
using EmailMachine.Actions;
using EmailMachine.EmailParsers;
using EmailMachine.EmailSources;

namespace EmailAndParser.Actions
{
    /// <summary>
    /// A drop-down of email sources, filters, parsers and actions, each shown by its name; the
    /// value of each entry is the item's id.
    /// </summary>
    public class EmailAndParserItemComboBox : UserControl
    {
        public delegate void SelectionChangedHandler();

        [System.ComponentModel.Category("Action")]
        [System.ComponentModel.Description("Fires when the selection has changed.")]
        public event SelectionChangedHandler SelectionChanged;

        private System.ComponentModel.IContainer components = null;
        private IconComboBox combo_box;
        private List<object> items = new List<object>();

        public EmailAndParserItemComboBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setting the list refills the drop-down; the item selected before stays selected when
        /// it is still in the list.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public List<object> Items
        {
            get { return items; }
            set
            {
                int previous_id = selected_item_id;
                items = value ?? new List<object>();
                combo_box.Clear();
                foreach (object item in items)
                {
                    IconComboBox.IconComboBoxItem entry = new IconComboBox.IconComboBoxItem();
                    if (item is EmailSourceBase)
                    {
                        entry.text = ((EmailSourceBase)item).email_address;
                        entry.value = ((EmailSourceBase)item).id;
                        entry.icon_16x16 = EmailAndParser.Properties.Resources.emailsource;
                    }
                    else if (item is EmailFilter)
                    {
                        // Filters follow their source, set in a little.
                        entry.text = ((EmailFilter)item).name;
                        entry.value = ((EmailFilter)item).id;
                        entry.margin_left = 16;
                        entry.icon_16x16 = EmailAndParser.Properties.Resources.email_filter;
                    }
                    else if (item is EmailParserBase)
                    {
                        entry.text = ((EmailParserBase)item).name;
                        entry.value = ((EmailParserBase)item).id;
                        entry.icon_16x16 = EmailAndParser.Properties.Resources.parser16x16;
                    }
                    else if (item is ActionBase)
                    {
                        entry.text = ((ActionBase)item).name;
                        entry.value = ((ActionBase)item).id;
                        entry.icon_16x16 = EmailAndParser.Properties.Resources.action_16x16;
                    }
                    else
                        continue;
                    entry.text = entry.text ?? "";
                    combo_box.Items.Add(entry);
                }
                // With no match nothing is selected; the handlers hear of the change either way.
                combo_box.SelectedValue = previous_id;
                if (combo_box.SelectedItem == null)
                    combo_box_SelectionChanged();
            }
        }

        /// <summary>
        /// The id of the selected item, 0 when none is selected. Setting an id that no entry
        /// carries leaves the selection as it is.
        /// </summary>
        public int selected_item_id
        {
            get { return combo_box.SelectedValue; }
            set { combo_box.SelectedValue = value; }
        }

        private void combo_box_SelectionChanged()
        {
            if (SelectionChanged != null)
                SelectionChanged();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.combo_box = new IconComboBox();
            this.SuspendLayout();
            // 
            // combo_box
            // 
            this.combo_box.Dock = DockStyle.Fill;
            this.combo_box.Name = "combo_box";
            this.combo_box.TabIndex = 0;
            this.combo_box.SelectionChanged += new IconComboBox.SelectionChangedHandler(this.combo_box_SelectionChanged);
            // 
            // EmailAndParserItemComboBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.combo_box);
            this.Name = "EmailAndParserItemComboBox";
            this.Size = new System.Drawing.Size(315, 25);
            this.ResumeLayout(false);
        }
    }
}
