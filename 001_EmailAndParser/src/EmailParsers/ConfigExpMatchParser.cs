using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EmailMachine.EmailParsers;
using System.Xml.Serialization;

namespace EmailAndParser.EmailParsers
{
    /// <summary>
    /// Grid editor for the field expressions of an EmailParserExpMatch. LoadEmailParser fills one
    /// row per expression, and the add, edit and remove handlers change rows through
    /// RuleDialogExpMatch. Save then builds a new parser from the rows in their displayed order.
    /// Each row keeps the field name as text in column 0 and the whole FieldExpression object in
    /// column 1, so the grid is the only store of edited state between Load and Save.
    /// </summary>
    public class ConfigExpMatchParser : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Columns are read both by index 0 and 1 and through columnFieldName and columnExpression,
        /// so the order set in InitializeComponent must stay field name first, then expression.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView_field_and_rule_mapping;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Button btnAddNewFieldRule;
        private System.Windows.Forms.Button btnSelectedRuleEdit;
        private System.Windows.Forms.Button btnDeleteRule;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnFieldName;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnExpression;
        /// <summary>
        /// Hint shown over the grid; LoadEmailParser, add and remove show it when the grid has no
        /// rows and hide it otherwise.
        /// </summary>
        private System.Windows.Forms.Label labelAddFirstFieldExpression;

        public ConfigExpMatchParser()
        {
            InitializeComponent();

            // Wrapping lets long expression text raise the row height instead of being clipped.
            this.dataGridView_field_and_rule_mapping.Columns[1].DefaultCellStyle.WrapMode = DataGridViewTriState.True;

        }
		
		/// <summary>
		/// Creates and returns a EmailParserExpMatch object from the config states.
		/// </summary>
		/// <returns></returns>
		public EmailParserExpMatch Save()
		{
			  // Create a new EmailParserExpMatch object.
			  EmailParserExpMatch email_parser = new EmailParserExpMatch();

			// IterateGrid rows to create field expressions.
			foreach (DataGridViewRow row in dataGridView_field_and_rule_mapping.Rows)
            {
				// Column 1 holds the FieldExpression object itself rather than text, so the cast
				// returns the same instance the loader or dialog stored.
				DataGridViewCell expression_cell = row.Cells[this.columnExpression.Index];
				EmailParserExpMatch.FieldExpression field_expression = expression_cell.Value as EmailParserExpMatch.FieldExpression;
                // Rows are read in grid order, so an edited row, reinserted at its old index,
                // keeps its place in the saved list.
                email_parser.field_expressions.Add(field_expression);
            }
			
			 return email_parser;
		}
		
		/// <summary>
		/// Loads the configuration state for the given EmailParserExpMatch.
		/// </summary>
		/// <param name="email_parser_to_load"></param>
		public void LoadEmailParser(EmailParserExpMatch email_parser_to_load)
        {
			// Clearing first makes a load replace the shown rows instead of appending to them.
			this.dataGridView_field_and_rule_mapping.Rows.Clear();
        	// AllCells sizes every row to fit all its cells, replacing the designer's
        	// DisplayedCellsExceptHeaders so wrapped expressions show in full.
        	this.dataGridView_field_and_rule_mapping.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
			if (email_parser_to_load.field_expressions.Count > 0)
            {
				labelAddFirstFieldExpression.Visible = false;
            }
            else
            {
				labelAddFirstFieldExpression.Visible = true;
            }
			foreach (EmailParserExpMatch.FieldExpression field_expression in email_parser_to_load.field_expressions)
			{
				DataGridViewRow row = new DataGridViewRow();
                DataGridViewCell cell_field_name = new DataGridViewTextBoxCell();
                DataGridViewCell cell_field_expression = new DataGridViewTextBoxCell();
                row.Cells.Add(cell_field_name);
                row.Cells.Add(cell_field_expression);
                row.Cells[0].Value = field_expression.field_name;
                row.Cells[1].Value = field_expression;
                // Every row gets the shared menu, so right-clicking a row offers add, edit and
                // remove.
                row.ContextMenuStrip = this.contextMenuStrip1;
                this.dataGridView_field_and_rule_mapping.Rows.Add(row);
			}
			
			this.dataGridView_field_and_rule_mapping.Columns[0].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
			this.dataGridView_field_and_rule_mapping.Columns[1].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
        }

        /// <summary>
        /// Handles both the Add field button and the Add field menu item.
        /// </summary>
        private void btnAddNewFieldRule_Click(object sender, EventArgs e)
        {
            // Collect list of already present fields in parser.
			List<string> existing_field_names = new List<string>();
			// Every current field name is passed to the dialog, together with null in place of an
			// existing rule.
			foreach ( DataGridViewRow row in this.dataGridView_field_and_rule_mapping.Rows )
			{
			    existing_field_names.Add ( row.Cells[0].Value.ToString() );
			}
			
			RuleDialogExpMatch dialog = new RuleDialogExpMatch(null, existing_field_names);
			// ShowDialog blocks until the dialog closes; only an OK result adds a row, built the
			// same way as in LoadEmailParser.
			dialog.ShowDialog();
			
			if ( dialog.DialogResult == DialogResult.OK )
			{
				// Create new row.
			    DataGridViewRow row = new DataGridViewRow();
                DataGridViewCell cell_field_name = new DataGridViewTextBoxCell();
                DataGridViewCell cell_field_expression = new DataGridViewTextBoxCell();
                row.Cells.Add(cell_field_name);
                row.Cells.Add(cell_field_expression);
                row.Cells[0].Value = dialog.resulting_field_rule.field_name;
                row.Cells[1].Value = dialog.resulting_field_rule;
                row.ContextMenuStrip = this.contextMenuStrip1;
                this.dataGridView_field_and_rule_mapping.Rows.Add(row);

                labelAddFirstFieldExpression.Visible = false;
			}
			// Runs on both the OK and cancel paths, since a form shown with ShowDialog is not
			// disposed when it closes.
			dialog.Dispose();
		}
		
		/// <summary>
		/// Also wired to the grid's DoubleClick and the Edit field menu item, so sender varies and
		/// is not used.
		/// </summary>
		private void btnSelectedRuleEdit_Click(object sender, EventArgs e)
		{
			// MultiSelect is false and selection is by full row, so the count is 0 or 1; with
			// nothing selected, the handler does nothing.
			if (this.dataGridView_field_and_rule_mapping.SelectedRows.Count != 1)
            {
				return;
            }
			
			DataGridViewRow row_selected = this.dataGridView_field_and_rule_mapping.SelectedRows[0];
			if (row_selected == null)
            {
				return;
            }
						
			EmailParserExpMatch.FieldExpression existing_mapping = row_selected.Cells[columnExpression.Index].Value as EmailParserExpMatch.FieldExpression;

			// Collect list of already present field names in parser.
			List<string> existing_field_names = new List<string>();
			// Rows whose name equals the edited rule's name are left out; editing B among rows A,
			// B, C passes [A, C].
			foreach ( DataGridViewRow row in this.dataGridView_field_and_rule_mapping.Rows )
			{
				if ( ! existing_mapping.field_name.Equals(row.Cells[0].Value.ToString()) )
				{
				   existing_field_names.Add ( row.Cells[0].Value.ToString() );
				}
			}
                 
			RuleDialogExpMatch dialog = new RuleDialogExpMatch(existing_mapping, existing_field_names);
			
			
			dialog.ShowDialog();
			
			if (dialog.DialogResult == DialogResult.OK)
			{
				// Remember the row position so the edited row goes back to the same place.
				int insertion_row_index = this.dataGridView_field_and_rule_mapping.Rows.IndexOf(row_selected);
				
				// The index is read before removal, so inserting at it puts the new row back in
				// the same slot. Editing row 2 of five reads 2, leaves four rows, then inserts
				// between the old rows 1 and 3.
				this.dataGridView_field_and_rule_mapping.Rows.Remove(row_selected);
				
				// Create new row.
			    DataGridViewRow new_row = new DataGridViewRow();
                DataGridViewCell cell_field_name = new DataGridViewTextBoxCell();
                DataGridViewCell cell_field_expression = new DataGridViewTextBoxCell();
                new_row.Cells.Add(cell_field_name);
                new_row.Cells.Add(cell_field_expression);
                new_row.Cells[0].Value = dialog.resulting_field_rule.field_name;
                new_row.Cells[1].Value = dialog.resulting_field_rule;
                new_row.ContextMenuStrip = this.contextMenuStrip1;
                this.dataGridView_field_and_rule_mapping.Rows.Insert(insertion_row_index, new_row);
				// Selecting the replacement keeps a following edit or remove aimed at the same
				// field.
				new_row.Selected = true;
			}
			dialog.Dispose();
			
			// Redraws the grid after the dialog closes, whether or not anything changed.
			this.dataGridView_field_and_rule_mapping.Refresh();
		}
		
		/// <summary>
		/// Handles the Remove field button and menu item; with MultiSelect off, SelectedRows[0] is
		/// the only selected row.
		/// </summary>
		private void btnDeleteRule_Click(object sender, EventArgs e)
        {
            if (this.dataGridView_field_and_rule_mapping.SelectedRows.Count == 0)
            {
				return;
            }

            DataGridViewRow row_selected = this.dataGridView_field_and_rule_mapping.SelectedRows[0];
			
			if (row_selected == null)
			{
				return;
			}
			
			this.dataGridView_field_and_rule_mapping.Rows.Remove(row_selected);
            // The hint reappears only once the last row is removed.
            if (this.dataGridView_field_and_rule_mapping.Rows.Count > 0)
            {
				labelAddFirstFieldExpression.Visible = false;
            }
            else
            {
				labelAddFirstFieldExpression.Visible = true;
            }
        }
		
		/// <summary>
		/// Disposing components also disposes contextMenuStrip1, which was created with that
		/// container.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        /// <summary>
        /// The label is added before the grid, so it sits in front of the grid in z-order and shows
        /// over it. The button panel, added last, docks to the bottom first, and the Fill grid
        /// takes the space left above it. The grid is read-only with user add and delete turned
        /// off, so rows change only through the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridView_field_and_rule_mapping = new System.Windows.Forms.DataGridView();
            this.columnFieldName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnExpression = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.btnAddNewFieldRule = new System.Windows.Forms.Button();
            this.btnSelectedRuleEdit = new System.Windows.Forms.Button();
            this.btnDeleteRule = new System.Windows.Forms.Button();
            this.labelAddFirstFieldExpression = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_field_and_rule_mapping)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView_field_and_rule_mapping
            // 
            this.dataGridView_field_and_rule_mapping.AllowUserToAddRows = false;
            this.dataGridView_field_and_rule_mapping.AllowUserToDeleteRows = false;
            this.dataGridView_field_and_rule_mapping.AllowUserToResizeRows = false;
            this.dataGridView_field_and_rule_mapping.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            this.dataGridView_field_and_rule_mapping.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            this.dataGridView_field_and_rule_mapping.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_field_and_rule_mapping.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView_field_and_rule_mapping.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_field_and_rule_mapping.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnFieldName,
            this.columnExpression});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView_field_and_rule_mapping.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView_field_and_rule_mapping.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_field_and_rule_mapping.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridView_field_and_rule_mapping.Location = new System.Drawing.Point(0, 0);
            this.dataGridView_field_and_rule_mapping.MultiSelect = false;
            this.dataGridView_field_and_rule_mapping.Name = "dataGridView_field_and_rule_mapping";
            this.dataGridView_field_and_rule_mapping.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_field_and_rule_mapping.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView_field_and_rule_mapping.RowHeadersVisible = false;
            this.dataGridView_field_and_rule_mapping.RowTemplate.Height = 24;
            this.dataGridView_field_and_rule_mapping.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_field_and_rule_mapping.Size = new System.Drawing.Size(645, 253);
            this.dataGridView_field_and_rule_mapping.TabIndex = 19;
            this.dataGridView_field_and_rule_mapping.DoubleClick += new System.EventHandler(this.btnSelectedRuleEdit_Click);
            // 
            // columnFieldName
            // 
            this.columnFieldName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.columnFieldName.FillWeight = 189.6907F;
            this.columnFieldName.HeaderText = "Field name";
            this.columnFieldName.MinimumWidth = 100;
            this.columnFieldName.Name = "columnFieldName";
            this.columnFieldName.ReadOnly = true;
            this.columnFieldName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.columnFieldName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.columnFieldName.ToolTipText = "";
            // 
            // columnExpression
            // 
            this.columnExpression.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.columnExpression.HeaderText = "Expression";
            this.columnExpression.MinimumWidth = 100;
            this.columnExpression.Name = "columnExpression";
            this.columnExpression.ReadOnly = true;
            this.columnExpression.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.toolStripMenuItem3});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(165, 70);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(164, 22);
            this.toolStripMenuItem1.Text = "Add field";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.btnAddNewFieldRule_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(164, 22);
            this.toolStripMenuItem2.Text = "Edit field";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.btnSelectedRuleEdit_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(164, 22);
            this.toolStripMenuItem3.Text = "Remove field";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.btnDeleteRule_Click);
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btnAddNewFieldRule);
            this.panelButtons.Controls.Add(this.btnSelectedRuleEdit);
            this.panelButtons.Controls.Add(this.btnDeleteRule);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(0, 253);
            this.panelButtons.Margin = new System.Windows.Forms.Padding(2);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(645, 47);
            this.panelButtons.TabIndex = 23;
            // 
            // btnAddNewFieldRule
            // 
            this.btnAddNewFieldRule.Image = global::EmailAndParser.Properties.Resources.@add;
            this.btnAddNewFieldRule.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddNewFieldRule.Location = new System.Drawing.Point(2, 12);
            this.btnAddNewFieldRule.Name = "btnAddNewFieldRule";
            this.btnAddNewFieldRule.Size = new System.Drawing.Size(150, 23);
            this.btnAddNewFieldRule.TabIndex = 23;
            this.btnAddNewFieldRule.Text = "Add field";
            this.btnAddNewFieldRule.UseVisualStyleBackColor = true;
            this.btnAddNewFieldRule.Click += new System.EventHandler(this.btnAddNewFieldRule_Click);
            // 
            // btnSelectedRuleEdit
            // 
            this.btnSelectedRuleEdit.Image = global::EmailAndParser.Properties.Resources.edit;
            this.btnSelectedRuleEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSelectedRuleEdit.Location = new System.Drawing.Point(248, 13);
            this.btnSelectedRuleEdit.Name = "btnSelectedRuleEdit";
            this.btnSelectedRuleEdit.Size = new System.Drawing.Size(150, 23);
            this.btnSelectedRuleEdit.TabIndex = 25;
            this.btnSelectedRuleEdit.Text = "Edit field";
            this.btnSelectedRuleEdit.UseVisualStyleBackColor = true;
            this.btnSelectedRuleEdit.Click += new System.EventHandler(this.btnSelectedRuleEdit_Click);
            // 
            // btnDeleteRule
            // 
            this.btnDeleteRule.Image = global::EmailAndParser.Properties.Resources.borrar;
            this.btnDeleteRule.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDeleteRule.Location = new System.Drawing.Point(494, 13);
            this.btnDeleteRule.Name = "btnDeleteRule";
            this.btnDeleteRule.Size = new System.Drawing.Size(150, 23);
            this.btnDeleteRule.TabIndex = 24;
            this.btnDeleteRule.Text = "Remove field";
            this.btnDeleteRule.UseVisualStyleBackColor = true;
            this.btnDeleteRule.Click += new System.EventHandler(this.btnDeleteRule_Click);
            // 
            // labelAddFirstFieldExpression
            // 
            this.labelAddFirstFieldExpression.AutoSize = true;
            this.labelAddFirstFieldExpression.BackColor = System.Drawing.SystemColors.ControlLight;
            this.labelAddFirstFieldExpression.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelAddFirstFieldExpression.Location = new System.Drawing.Point(210, 116);
            this.labelAddFirstFieldExpression.Name = "labelAddFirstFieldExpression";
            this.labelAddFirstFieldExpression.Padding = new System.Windows.Forms.Padding(8);
            this.labelAddFirstFieldExpression.Size = new System.Drawing.Size(214, 42);
            this.labelAddFirstFieldExpression.TabIndex = 24;
            this.labelAddFirstFieldExpression.Text = "This parser has no fields yet.\n\nClick \"Add field\" below.";
            this.labelAddFirstFieldExpression.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // ConfigExpMatchParser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            // Inherit: scaled with the dialog that holds the panel (with Font, Mono scales the
            // controls inside but not the panel itself).
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.labelAddFirstFieldExpression);
            this.Controls.Add(this.dataGridView_field_and_rule_mapping);
            this.Controls.Add(this.panelButtons);
            this.Name = "ConfigExpMatchParser";
            this.Size = new System.Drawing.Size(645, 300);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_field_and_rule_mapping)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
