using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EmailMachine;

namespace EmailAndParser.Actions
{
    /// <summary>
    /// The fields that the emails carry when they reach an item, grouped by the item that adds
    /// them. Double-clicking a field (or picking it and pressing Enter or the Insert button) hands
    /// its name to AddFieldPlaceHolderCallback.
    /// </summary>
    public class AvailableFieldsList : UserControl
    {
        public delegate void AddFieldPlaceHolder(string field_name);

        [System.ComponentModel.Category("Action")]
        [System.ComponentModel.Description("Fires when the user picks a field.")]
        public event AddFieldPlaceHolder AddFieldPlaceHolderCallback;

        private System.ComponentModel.IContainer components = null;
        private Label labelTitle;
        private TreeView treeFields;
        private Button buttonInsert;

        public AvailableFieldsList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lists the fields of the emails that reach the item; null or an unlinked item empties
        /// the list.
        /// </summary>
        public void LoadAvailableFieldsFor(object item)
        {
            treeFields.BeginUpdate();
            treeFields.Nodes.Clear();
            if (item != null)
            {
                foreach (State.FieldNameList field_name_list in State.GetFieldNamesThatAnActionExpects(item))
                {
                    TreeNode item_node = treeFields.Nodes.Add(field_name_list.item_name ?? "");
                    foreach (string field_name in field_name_list.field_names)
                        item_node.Nodes.Add(field_name).Tag = field_name;
                    item_node.Expand();
                }
            }
            treeFields.EndUpdate();
        }

        /// <summary>
        /// Inserts "{{field_name}}" at the caret of the box and leaves the caret after it.
        /// </summary>
        public static void InsertPlaceHolder(TextBoxBase box, string field_name)
        {
            InsertText(box, "{{" + field_name + "}}");
        }

        public static void InsertText(TextBoxBase box, string text)
        {
            int caret = Math.Max(0, Math.Min(box.SelectionStart, box.Text.Length));
            box.Text = box.Text.Insert(caret, text);
            box.SelectionStart = caret + text.Length;
        }

        private void PickSelectedField()
        {
            // Only field nodes carry a name; the item nodes that group them do not.
            if (treeFields.SelectedNode == null || treeFields.SelectedNode.Tag == null) return;
            if (AddFieldPlaceHolderCallback != null)
                AddFieldPlaceHolderCallback((string)treeFields.SelectedNode.Tag);
        }

        private void treeFields_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            treeFields.SelectedNode = e.Node;
            PickSelectedField();
        }

        private void treeFields_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) PickSelectedField();
        }

        private void buttonInsert_Click(object sender, EventArgs e)
        {
            PickSelectedField();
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
            this.labelTitle = new Label();
            this.treeFields = new TreeView();
            this.buttonInsert = new Button();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.Dock = DockStyle.Top;
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(150, 18);
            this.labelTitle.Text = "Available fields";
            // 
            // treeFields
            // 
            this.treeFields.Dock = DockStyle.Fill;
            this.treeFields.HideSelection = false;
            this.treeFields.Name = "treeFields";
            this.treeFields.TabIndex = 0;
            this.treeFields.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(this.treeFields_NodeMouseDoubleClick);
            this.treeFields.KeyDown += new KeyEventHandler(this.treeFields_KeyDown);
            // 
            // buttonInsert
            // 
            this.buttonInsert.Dock = DockStyle.Bottom;
            this.buttonInsert.Name = "buttonInsert";
            this.buttonInsert.Size = new System.Drawing.Size(150, 23);
            this.buttonInsert.TabIndex = 1;
            this.buttonInsert.Text = "Insert field";
            this.buttonInsert.UseVisualStyleBackColor = true;
            this.buttonInsert.Click += new EventHandler(this.buttonInsert_Click);
            // 
            // AvailableFieldsList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.treeFields);
            this.Controls.Add(this.buttonInsert);
            this.Controls.Add(this.labelTitle);
            this.Name = "AvailableFieldsList";
            this.Size = new System.Drawing.Size(150, 230);
            this.ResumeLayout(false);
        }
    }
}
