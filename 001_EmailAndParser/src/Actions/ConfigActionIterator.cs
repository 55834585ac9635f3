/*
 * Edits the list of field names an ActionIterator iterates over. LoadAction copies an action's
 * names into the list box. Picks made in the available-fields list arrive through a callback and
 * are added unless already present. SaveAction builds a new ActionIterator from whatever the list
 * box holds at that moment.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Diagnostics;
using EmailMachine.Actions;

namespace EmailAndParser.Actions
{
    public class ConfigActionIterator :UserControl
    {
        private IContainer components = null;
        private AvailableFieldsList AvailableFieldsListBox;
        private ListBox FieldNamesListBox;
        private Label DescriptionLabel;
        private LinkLabel linkLabel4;
        private GroupBox FieldsGroupBox;
        private Button RemoveFieldButton;

        public ConfigActionIterator()
        {
            InitializeComponent();
        }

        public void LoadAction(ActionIterator action_to_be_loaded)
        {
            // A null action or null field list leaves the list box as it is. Loading never clears
            // it, so repeated loads append to items already shown.
            if (action_to_be_loaded == null || action_to_be_loaded.iterate_on_these_fields == null) return;
            foreach (String iterate_on_this_field in action_to_be_loaded.iterate_on_these_fields)
                FieldNamesListBox.Items.Add(iterate_on_this_field);
        }

        /// <summary>
        /// Each call returns a fresh ActionIterator. Its field list is non-null even when the list
        /// box is empty, and each item is stored through ToString.
        /// </summary>
        public ActionIterator SaveAction()
        {
            ActionIterator action_to_be_saved = new ActionIterator();
            action_to_be_saved.iterate_on_these_fields = new List<string>();
            foreach (Object iterate_on_this_field in FieldNamesListBox.Items)
                action_to_be_saved.iterate_on_these_fields.Add(iterate_on_this_field.ToString());

            return action_to_be_saved;
        }

        public void UpdateAvailableFieldList(object parent_object)
        {
            AvailableFieldsListBox.LoadAvailableFieldsFor(parent_object);
        }

        /// <summary>
        /// Wired to AddFieldPlaceHolderCallback in InitializeComponent. Names already in the list
        /// are skipped, so each appears once.
        /// </summary>
        public void AddFieldValue_callback(String field_name)
        {
            if (FieldNamesListBox.Items.Contains(field_name)) return;
            FieldNamesListBox.Items.Add(field_name);

        }

        private void RemoveFieldButton_Click(object sender, EventArgs e)
        {
            // With no selection, clicking the button does nothing.
            if (FieldNamesListBox.SelectedItem == null) return;
            FieldNamesListBox.Items.Remove(FieldNamesListBox.SelectedItem);
            
        }

        /// <summary>
        /// Opens the help page with whatever handler the system has for web addresses.
        /// </summary>
        private void linkLabel4_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("http://www.openemm.org/manual_en/ch14s02.html");
        }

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ConfigActionIterator));
            this.FieldNamesListBox = new ListBox();
            this.DescriptionLabel = new Label();
            this.linkLabel4 = new LinkLabel();
            this.FieldsGroupBox = new GroupBox();
            this.RemoveFieldButton = new Button();
            this.AvailableFieldsListBox = new AvailableFieldsList();
            this.FieldsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // FieldNamesListBox
            // 
            this.FieldNamesListBox.FormattingEnabled = true;
            this.FieldNamesListBox.Location = new System.Drawing.Point(125, 19);
            this.FieldNamesListBox.Name = "FieldNamesListBox";
            this.FieldNamesListBox.Size = new System.Drawing.Size(182, 173);
            this.FieldNamesListBox.TabIndex = 68;
            // 
            // DescriptionLabel
            // 
            this.DescriptionLabel.Location = new System.Drawing.Point(13, 20);
            this.DescriptionLabel.Name = "DescriptionLabel";
            this.DescriptionLabel.Size = new System.Drawing.Size(668, 84);
            this.DescriptionLabel.TabIndex = 70;
            this.DescriptionLabel.Text = resources.GetString("DescriptionLabel.Text");
            // 
            // linkLabel4
            // 
            this.linkLabel4.AutoSize = true;
            this.linkLabel4.Location = new System.Drawing.Point(630, 353);
            this.linkLabel4.Name = "linkLabel4";
            this.linkLabel4.Size = new System.Drawing.Size(51, 13);
            this.linkLabel4.TabIndex = 71;
            this.linkLabel4.TabStop = true;
            this.linkLabel4.Text = "Help";
            this.linkLabel4.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel4_LinkClicked);
            // 
            // FieldsGroupBox
            // 
            this.FieldsGroupBox.Controls.Add(this.RemoveFieldButton);
            this.FieldsGroupBox.Controls.Add(this.FieldNamesListBox);
            this.FieldsGroupBox.Location = new System.Drawing.Point(16, 107);
            this.FieldsGroupBox.Name = "FieldsGroupBox";
            this.FieldsGroupBox.Size = new System.Drawing.Size(438, 243);
            this.FieldsGroupBox.TabIndex = 72;
            this.FieldsGroupBox.TabStop = false;
            this.FieldsGroupBox.Text = "Fields to iterate on";
            // 
            // RemoveFieldButton
            // 
            this.RemoveFieldButton.Image = EmailAndParser.Properties.Resources.borrar;
            this.RemoveFieldButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.RemoveFieldButton.Location = new System.Drawing.Point(125, 199);
            this.RemoveFieldButton.Name = "RemoveFieldButton";
            this.RemoveFieldButton.Size = new System.Drawing.Size(182, 23);
            this.RemoveFieldButton.TabIndex = 69;
            this.RemoveFieldButton.Text = "Remove field";
            this.RemoveFieldButton.UseVisualStyleBackColor = true;
            this.RemoveFieldButton.Click += new EventHandler(this.RemoveFieldButton_Click);
            // 
            // AvailableFieldsListBox
            // 
            this.AvailableFieldsListBox.Location = new System.Drawing.Point(473, 126);
            this.AvailableFieldsListBox.Name = "AvailableFieldsListBox";
            this.AvailableFieldsListBox.Size = new System.Drawing.Size(208, 212);
            this.AvailableFieldsListBox.TabIndex = 67;
            this.AvailableFieldsListBox.AddFieldPlaceHolderCallback += new AvailableFieldsList.AddFieldPlaceHolder(this.AddFieldValue_callback);
            // 
            // ConfigActionIterator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.FieldsGroupBox);
            this.Controls.Add(this.linkLabel4);
            this.Controls.Add(this.DescriptionLabel);
            this.Controls.Add(this.AvailableFieldsListBox);
            this.Name = "ConfigActionIterator";
            this.Size = new System.Drawing.Size(700, 370);
            this.FieldsGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
