/*
 * Edits the list of field rules of a simple email parser in a grid, one row per rule, with the
 * field name in the first cell and the rule object itself in the second. LoadEmailParser fills the
 * grid from a parser. The add, edit and remove handlers change rows through a RuleDialogSimple
 * dialog. Save builds a new parser from whatever rows the grid then holds, so the grid is the only
 * store of rules between those calls and row order becomes rule order.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using EmailMachine.EmailParsers;
using System.Collections.Generic;


namespace EmailAndParser.EmailParsers
{
	public class ConfigSimpleParser : UserControl
	{
		private IContainer components;

		private DataGridView DataGridView1;

		private DataGridViewTextBoxColumn Column1;

		private DataGridViewTextBoxColumn Column2;

		private ContextMenuStrip contextMenuStrip1;

		private Label lbl_mensaje_inicial;

		private ToolStripMenuItem toolStripMenuItem_edit_field;

		private ToolStripMenuItem ToolStripMenuItem_remove_field;

		private Panel panel1;

		private Button btn_add_row;

		private Button btn_edit_field;

		private Button btn_remove_row;

		public ConfigSimpleParser()
		{
			this.InitializeComponent();
			// The designer's default cell style turns wrapping off, so the rule details column is
			// switched back to wrapping here.
			this.DataGridView1.Columns[1].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
		}

		/// <summary>
		/// Guarda la información sobre el parseador de correo y la devuelve.
		/// </summary>
		/// <returns></returns>
		public EmailParserSimple Save()
		{
			// Creamos un nuevo EmailParserSimple
			var parser = new EmailParserSimple();

			// Iteramos sobre la lista de reglas, para asignarselas al parser
			foreach (DataGridViewRow fila in DataGridView1.Rows)
			{
				// Rows are read in display order, and because users cannot add rows in the grid
				// there is no blank new-row entry among them.
				var cell_with_rule = fila.Cells[this.Column2.Name];
				var rule = cell_with_rule.Value as EmailParserSimple.FieldRule;
				parser.field_rules.Add(rule);
			}

			return parser;
		}

		/// <summary>
		/// Carga un parseador de correo.
		/// </summary>
		/// <param name="email_parser_to_load">Parser a cargar. Si es 'empty' no se carga ninguno.</param>
		public void LoadEmailParser(EmailParserSimple email_parser_to_load)
		{
			// Reseteamos la grid: eliminamos filas
			this.DataGridView1.Rows.Clear();
			// AllCells sizes every row to its wrapped content and replaces the designer's
			// DisplayedCellsExceptHeaders mode.
			this.DataGridView1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;



			// Mostramos u ocultamos el mensaje en función de si tenemos o no un email_parser
			if (email_parser_to_load.field_rules.Count > 0)
			{
				this.lbl_mensaje_inicial.Visible = false;
			}
			else
			{
				this.lbl_mensaje_inicial.Visible = true;
			}

			foreach (EmailParserSimple.FieldRule field_rule in email_parser_to_load.field_rules)
			{
				DataGridViewRow added_row = new DataGridViewRow();
				DataGridViewTextBoxCell added_cell_0 = new DataGridViewTextBoxCell();
				DataGridViewTextBoxCell added_cell_1 = new DataGridViewTextBoxCell();
				added_row.Cells.Add(added_cell_0);
				added_row.Cells.Add(added_cell_1);

				added_row.Cells[0].Value = field_rule.field_name;
				// The cell holds the rule object, not text: Save and the edit handler read it back
				// from here, and the grid shows its string form.
				added_row.Cells[1].Value = field_rule;
				// Each row gets the context menu, so right-clicking a row offers edit and remove.
				added_row.ContextMenuStrip = contextMenuStrip1;

				this.DataGridView1.Rows.Add(added_row);
			}

			this.DataGridView1.Columns[0].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
			this.DataGridView1.Columns[1].DefaultCellStyle.WrapMode = DataGridViewTriState.True;

		}

		private void btn_add_row_Click(object sender, EventArgs e)
		{
			// Creamos la lista de todos los nombres posibles de campo
			List<string> allfieldnames = new List<string>();
			foreach (DataGridViewRow fila in DataGridView1.Rows)
			{
				// Every existing field name is collected and passed to the dialog, which gets null
				// as the rule because a new one is being created.
				allfieldnames.Add(fila.Cells[0].Value.ToString());
			}

			RuleDialogSimple mi_dialogo_activa = new RuleDialogSimple(null, allfieldnames);

			// si tenemos ok, añadimos el item
			mi_dialogo_activa.ShowDialog();

			if (mi_dialogo_activa.DialogResult == DialogResult.OK)
			{
				DataGridViewRow added_row = new DataGridViewRow();
				DataGridViewTextBoxCell added_cell_0 = new DataGridViewTextBoxCell();
				DataGridViewTextBoxCell added_cell_1 = new DataGridViewTextBoxCell();
				added_row.Cells.Add(added_cell_0);
				added_row.Cells.Add(added_cell_1);

				added_row.Cells[0].Value = mi_dialogo_activa.resulting_field_rule.field_name;
				added_row.Cells[1].Value = mi_dialogo_activa.resulting_field_rule;
				added_row.ContextMenuStrip = contextMenuStrip1;

				DataGridView1.Rows.Add(added_row);
				lbl_mensaje_inicial.Visible = false;
			}
			// A form shown with ShowDialog is not disposed when it closes, so it is disposed here
			// whether or not OK was pressed.
			mi_dialogo_activa.Dispose();

		}


		private void btn_edit_field_Click(object sender, EventArgs e)
		{
			// comprobar si sólo tenemos una fila seleccionada y si no es null
			if (DataGridView1.SelectedRows.Count != 1)
			{
				// Error edit field
				return;
			}
			// With MultiSelect off and full-row selection, this is the single selected row.
			DataGridViewRow row_to_edit = DataGridView1.SelectedRows[0];
			if (row_to_edit == null)
			{
				// Error edit field 2
				return;
			}
			// recuperar EmailParserSimple.FieldRule
			var field_rule = row_to_edit.Cells[Column2.Name].Value as EmailParserSimple.FieldRule;
			// llamar a la ventana de edición, dándole los nombres de los demás campos (sin el que se está editando)
			List<string> allfieldnames = new List<string>();
			foreach (DataGridViewRow fila in DataGridView1.Rows)
			{
				// The edited rule's own name is left out, so keeping it unchanged does not clash
				// with itself; for example, with rows A, B and C, editing B passes A and C.
				if (!field_rule.field_name.Equals(fila.Cells[0].Value.ToString()))
				{
					allfieldnames.Add(fila.Cells[0].Value.ToString());
				}
			}

			// recogemos el valor nuevo
			RuleDialogSimple mi_dialogo_activa = new RuleDialogSimple(field_rule, allfieldnames);
			mi_dialogo_activa.ShowDialog();


			// si tenemos ok, actualizamos fila 
			if (mi_dialogo_activa.DialogResult == DialogResult.OK)
			{
				// borrar fila y añadir nueva en misma posición
				int index = DataGridView1.Rows.IndexOf(row_to_edit);
				// The index was read before this removal, so Insert puts the rebuilt row back
				// where the old one was; for example, editing index 2 of 4 rows leaves 3 rows and
				// then inserts at index 2.
				DataGridView1.Rows.Remove(row_to_edit);
				DataGridViewRow added_row = new DataGridViewRow();
				DataGridViewTextBoxCell added_cell_0 = new DataGridViewTextBoxCell();
				DataGridViewTextBoxCell added_cell_1 = new DataGridViewTextBoxCell();
				added_row.Cells.Add(added_cell_0);
				added_row.Cells.Add(added_cell_1);

				added_row.Cells[0].Value = mi_dialogo_activa.resulting_field_rule.field_name;
				added_row.Cells[1].Value = mi_dialogo_activa.resulting_field_rule;
				added_row.ContextMenuStrip = contextMenuStrip1;

				DataGridView1.Rows.Insert(index, added_row);
				// The new row is reselected so that a following edit or remove acts on it.
				added_row.Selected = true;
			}
			mi_dialogo_activa.Dispose();


			DataGridView1.Refresh();
		}

		private void btn_remove_row_Click(object sender, EventArgs e)
		{
			// Nothing is removed when no row is selected.
			if (DataGridView1.SelectedRows.Count == 0)
			{
				return;
			}
			DataGridViewRow row_to_eliminate = DataGridView1.SelectedRows[0];
			if (row_to_eliminate == null)
			{
				return;
			}

			DataGridView1.Rows.Remove(row_to_eliminate);

			// The label reappears once the last row is gone.
			if (DataGridView1.Rows.Count > 0)
			{
				lbl_mensaje_inicial.Visible = false;
			}
			else
			{
				lbl_mensaje_inicial.Visible = true;
			}
		}

		private void DataGridView1_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// Forwards to the edit handler, which acts on the selected row rather than on the
			// clicked cell.
			btn_edit_field_Click(sender, e);
		}

		private void toolStripMenuItem_edit_field_Click(object sender, EventArgs e)
		{
			btn_edit_field_Click(sender, e);
		}

		private void DataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{

			btn_edit_field_Click(sender, e);
		}

		private void ToolStripMenuItem_remove_field_Click(object sender, EventArgs e)
		{
			// Removes the selected row, the same as the remove button does.
			btn_remove_row_Click(sender, e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				// This container holds the context menu, which was created with it.
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds a read-only grid that changes only through code, with single full-row selection
		/// and no row headers, plus a bottom panel with three buttons and the empty-list label. The
		/// label is added to Controls before the grid so it is drawn above it, and the panel, added
		/// last, docks to the bottom before the grid fills the rest.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			DataGridViewCellStyle _ColumnHeadersDefaultCellStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle _DefaultCellStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle _RowHeadersDefaultCellStyle = new DataGridViewCellStyle();
			this.DataGridView1 = new System.Windows.Forms.DataGridView();
			this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btn_add_row = new System.Windows.Forms.Button();
			this.btn_remove_row = new System.Windows.Forms.Button();
			this.btn_edit_field = new System.Windows.Forms.Button();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripMenuItem_edit_field = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_remove_field = new System.Windows.Forms.ToolStripMenuItem();
			this.lbl_mensaje_inicial = new System.Windows.Forms.Label();
			((ISupportInitialize)this.DataGridView1).BeginInit();
			this.panel1.SuspendLayout();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			//
			//DataGridView1
			//
			this.DataGridView1.AllowUserToAddRows = false;
			this.DataGridView1.AllowUserToDeleteRows = false;
			this.DataGridView1.AllowUserToResizeRows = false;
			this.DataGridView1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
			this.DataGridView1.BackgroundColor = System.Drawing.SystemColors.ControlLight;
			this.DataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			_ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			_ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.SystemColors.Control;
			_ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Segoe UI", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
			_ColumnHeadersDefaultCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
			_ColumnHeadersDefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			_ColumnHeadersDefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			_ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.True;
			this.DataGridView1.ColumnHeadersDefaultCellStyle = _ColumnHeadersDefaultCellStyle;
			this.DataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.DataGridView1.Columns.AddRange(new DataGridViewColumn[] {
				this.Column1,
				this.Column2
			});
			_DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			_DefaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
			_DefaultCellStyle.Font = new System.Drawing.Font("Segoe UI", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
			_DefaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
			_DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			_DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			_DefaultCellStyle.WrapMode = DataGridViewTriState.False;
			this.DataGridView1.DefaultCellStyle = _DefaultCellStyle;
			this.DataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.DataGridView1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
			this.DataGridView1.Location = new System.Drawing.Point(0, 0);
			this.DataGridView1.MultiSelect = false;
			this.DataGridView1.Name = "DataGridView1";
			this.DataGridView1.ReadOnly = true;
			_RowHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			_RowHeadersDefaultCellStyle.BackColor = System.Drawing.SystemColors.Control;
			_RowHeadersDefaultCellStyle.Font = new System.Drawing.Font("Segoe UI", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
			_RowHeadersDefaultCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
			_RowHeadersDefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			_RowHeadersDefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			_RowHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.True;
			this.DataGridView1.RowHeadersDefaultCellStyle = _RowHeadersDefaultCellStyle;
			this.DataGridView1.RowHeadersVisible = false;
			this.DataGridView1.RowTemplate.Height = 24;
			this.DataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.DataGridView1.Size = new System.Drawing.Size(645, 253);
			this.DataGridView1.TabIndex = 15;
			this.DataGridView1.DoubleClick += btn_edit_field_Click;
			//
			//Column1
			//
			this.Column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			this.Column1.FillWeight = 189.6907f;
			this.Column1.HeaderText = "Nombre Campo";
			this.Column1.MinimumWidth = 100;
			this.Column1.Name = "Column1";
			this.Column1.ReadOnly = true;
			this.Column1.Resizable = DataGridViewTriState.True;
			this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.Column1.ToolTipText = "Nombre del campo. Da doble click o botón derecho en una fila y selecciona Edit parsing regexp para" + " editar los detalles del parseo";
			//
			//Column2
			//
			this.Column2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.Column2.HeaderText = "Detalles del regexp";
			this.Column2.MinimumWidth = 100;
			this.Column2.Name = "Column2";
			this.Column2.ReadOnly = true;
			this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			//
			//panel1
			//
			this.panel1.Controls.Add(this.btn_add_row);
			this.panel1.Controls.Add(this.btn_remove_row);
			this.panel1.Controls.Add(this.btn_edit_field);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 253);
			this.panel1.Margin = new System.Windows.Forms.Padding(2);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(645, 47);
			this.panel1.TabIndex = 19;
			//
			//btn_add_row
			//
			this.btn_add_row.Image = EmailAndParser.Properties.Resources.add;
			this.btn_add_row.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btn_add_row.Location = new System.Drawing.Point(2, 12);
			this.btn_add_row.Name = "btn_add_row";
			this.btn_add_row.Size = new System.Drawing.Size(150, 23);
			this.btn_add_row.TabIndex = 22;
			this.btn_add_row.Text = "Crear nuevo campo";
			this.btn_add_row.UseVisualStyleBackColor = true;
			this.btn_add_row.Click += new EventHandler(btn_add_row_Click);
			//
			//btn_edit_field
			//
			this.btn_edit_field.Image = EmailAndParser.Properties.Resources.edit;
			this.btn_edit_field.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btn_edit_field.Location = new System.Drawing.Point(248, 13);
			this.btn_edit_field.Name = "btn_edit_field";
			this.btn_edit_field.Size = new System.Drawing.Size(150, 23);
			this.btn_edit_field.TabIndex = 24;
			this.btn_edit_field.Text = "Editar mapeo";
			this.btn_edit_field.UseVisualStyleBackColor = true;
			this.btn_edit_field.Click += new EventHandler(btn_edit_field_Click);
			//
			//btn_remove_row
			//
			this.btn_remove_row.Image = EmailAndParser.Properties.Resources.borrar;
			this.btn_remove_row.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btn_remove_row.Location = new System.Drawing.Point(494, 13);
			this.btn_remove_row.Name = "btn_remove_row";
			this.btn_remove_row.Size = new System.Drawing.Size(150, 23);
			this.btn_remove_row.TabIndex = 23;
			this.btn_remove_row.Text = "Eliminar campo";
			this.btn_remove_row.UseVisualStyleBackColor = true;
			this.btn_remove_row.Click += new EventHandler(btn_remove_row_Click);
			//
			//contextMenuStrip1
			//
			this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
				this.toolStripMenuItem_edit_field,
				this.ToolStripMenuItem_remove_field
			});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(194, 52);
			//
			//toolStripMenuItem_edit_field
			//
			this.toolStripMenuItem_edit_field.Name = "toolStripMenuItem_edit_field";
			this.toolStripMenuItem_edit_field.Size = new System.Drawing.Size(193, 24);
			this.toolStripMenuItem_edit_field.Text = "Editar mapeo";
			this.toolStripMenuItem_edit_field.Click += new EventHandler(toolStripMenuItem_edit_field_Click);
			//
			//ToolStripMenuItem_remove_field
			//
			this.ToolStripMenuItem_remove_field.Name = "ToolStripMenuItem_remove_field";
			this.ToolStripMenuItem_remove_field.Size = new System.Drawing.Size(193, 24);
			this.ToolStripMenuItem_remove_field.Text = "Eliminar campo";
			this.ToolStripMenuItem_remove_field.Click += new EventHandler(ToolStripMenuItem_remove_field_Click);
			//
			//lbl_mensaje_inicial
			//
			this.lbl_mensaje_inicial.AutoSize = true;
			this.lbl_mensaje_inicial.BackColor = System.Drawing.SystemColors.ControlLight;
			this.lbl_mensaje_inicial.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.lbl_mensaje_inicial.Location = new System.Drawing.Point(210, 116);
			this.lbl_mensaje_inicial.Name = "lbl_mensaje_inicial";
			this.lbl_mensaje_inicial.Padding = new Padding(8);
			this.lbl_mensaje_inicial.Size = new System.Drawing.Size(214, 42);
			this.lbl_mensaje_inicial.TabIndex = 20;
			this.lbl_mensaje_inicial.Text = "No hay campos en el parseador simple.\n\nVaya al menú de la derecha y seleccione \"Crear nuevo" + " campo\"";
			this.lbl_mensaje_inicial.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			//
			//ConfigSimpleParser
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			// Inherit: scaled with the dialog that holds the panel (with Font, Mono scales the
			// controls inside but not the panel itself).
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.lbl_mensaje_inicial);
			this.Controls.Add(this.DataGridView1);
			this.Controls.Add(this.panel1);
			this.Name = "ConfigSimpleParser";
			this.Size = new System.Drawing.Size(645, 300);
			((ISupportInitialize)this.DataGridView1).EndInit();
			this.panel1.ResumeLayout(false);
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
