/*
 * A WinForms user control that edits a bifurcator action made of two text operands and a condition
 * chosen from a fixed drop-down list. LoadAction fills the controls from an ActionBifurcator, and
 * SaveAction builds a new one from them, mapping condition values to and from list positions 0 to
 * 8. When the side field list raises its callback, a {{name}} placeholder is inserted at the caret
 * of the operand box that was last left. Choosing "Empty" clears and disables the right operand.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using EmailMachine.Actions;

namespace EmailAndParser.Actions
{
	public class ConfigActionBifurcator : UserControl
	{
		/// <summary>
		/// Target of placeholder inserts: the right box at first, then whichever operand box last
		/// raised Leave.
		/// </summary>
		private TextBox activefield;
		private IContainer components = null;
		private AvailableFieldsList availableFieldsList1;
		private LinkLabel linkLabel1;
		private GroupBox groupBox1;
		private PictureBox pictureBox1;
		private TextBox txt_right_side;
		private TextBox txt_left_side;
		private ComboBox cmb_condition;
		private Label label1;

		public ConfigActionBifurcator()
		{
			// Must run before the next line, because it creates txt_right_side; otherwise
			// activefield stays null and every insert is ignored.
			InitializeComponent();

			//select the right side by default
			activefield = txt_right_side;
		}

		public void LoadAction(ActionBifurcator action_to_be_loaded)
		{
			if (action_to_be_loaded == null)
				return;

			txt_left_side.Text = action_to_be_loaded.left_side;
			txt_right_side.Text = action_to_be_loaded.right_side;
			switch (action_to_be_loaded.condition)
			{
				case ActionBifurcator.BifurcatorCondition.IsEqual:
					cmb_condition.SelectedIndex = 0;
					break;
				case ActionBifurcator.BifurcatorCondition.IsDifferent:
					cmb_condition.SelectedIndex = 1;
					break;
				case ActionBifurcator.BifurcatorCondition.IsGreaterThan:
					cmb_condition.SelectedIndex = 2;
					break;
				case ActionBifurcator.BifurcatorCondition.IsLessThan:
					cmb_condition.SelectedIndex = 3;
					break;
				case ActionBifurcator.BifurcatorCondition.IsGreaterOrEqualThan:
					cmb_condition.SelectedIndex = 4;
					break;
				case ActionBifurcator.BifurcatorCondition.IsLessOrEquealThan:
					cmb_condition.SelectedIndex = 5;
					break;

				//text
				case ActionBifurcator.BifurcatorCondition.ContainsCaseSensitive:
					cmb_condition.SelectedIndex = 6;
					break;
				case ActionBifurcator.BifurcatorCondition.ContainsCaseInsensitive:
					cmb_condition.SelectedIndex = 7;
					break;
				case ActionBifurcator.BifurcatorCondition.ContainsAnything:
					cmb_condition.SelectedIndex = 8;
					break;
				default:
					cmb_condition.SelectedIndex = 8;
					break;
			}
		}

		/// <summary>
		/// Always returns a new object, using the reverse of LoadAction's mapping, so loading then
		/// saving keeps any of the nine listed conditions.
		/// </summary>
		public ActionBifurcator SaveAction()
		{
			ActionBifurcator result = new ActionBifurcator();
			result.left_side = txt_left_side.Text;
			result.right_side = txt_right_side.Text;
			// No selection (-1) falls to the default and saves IsEqual.
			switch (cmb_condition.SelectedIndex)
			{
				case 0:
					result.condition = ActionBifurcator.BifurcatorCondition.IsEqual;
					break;
				case 1:
					result.condition = ActionBifurcator.BifurcatorCondition.IsDifferent;
					break;
				case 2:
					result.condition = ActionBifurcator.BifurcatorCondition.IsGreaterThan;
					break;
				case 3:
					result.condition = ActionBifurcator.BifurcatorCondition.IsLessThan;
					break;
				case 4:
					result.condition = ActionBifurcator.BifurcatorCondition.IsGreaterOrEqualThan;
					break;
				case 5:
					result.condition = ActionBifurcator.BifurcatorCondition.IsLessOrEquealThan;
					break;

				// text
				case 6:
					result.condition = ActionBifurcator.BifurcatorCondition.ContainsCaseSensitive;
					break;
				case 7:
					result.condition = ActionBifurcator.BifurcatorCondition.ContainsCaseInsensitive;
					break;
				case 8:
					result.condition = ActionBifurcator.BifurcatorCondition.ContainsAnything;
					break;
				default:
					result.condition = ActionBifurcator.BifurcatorCondition.IsEqual;
					break;
			}
			return result;
		}

		/// <summary>
		/// Refills the side field list for the given parent, whose placeholders feed
		/// AddFieldValue_callback.
		/// </summary>
		public void UpdateAvailableFieldList(object parent_object)
		{
			availableFieldsList1.LoadAvailableFieldsFor(parent_object);
		}

		/// <param name="field_name">name of the field, inserted as {{name}}</param>
		public void AddFieldValue_callback(string field_name)
		{
			// Runs through availableFieldsList1's AddFieldPlaceHolderCallback, wired in
			// InitializeComponent.
			if (activefield == null)
				return;

			//build a string out of the name
			string field_to_be_added = "{{" + field_name + "}}";

			//insert this 
			string current_text = activefield.Text;

			//make sure we dont insert out of bounds
			if (activefield.SelectionStart < 0)
				return;

			// A caret equal to Length is allowed and appends the placeholder at the end.
			if (activefield.SelectionStart > current_text.Length)
				return;

			// Setting Text puts the caret back at the start, so several inserts in a row stack at
			// the front, e.g. "ab" with the caret at 1 and field X gives "a{{X}}b".
			string new_text = current_text.Insert(activefield.SelectionStart, field_to_be_added);
			activefield.Text = new_text;
		}

		/// <summary>
		/// The check is for the exact TextBox type, so a subclass of TextBox would not become the
		/// target.
		/// </summary>
		private void txt_left_side_Leave(object sender, EventArgs e)
		{
			//use the textbox where the cursor is located
			if (sender.GetType() == typeof(TextBox))
				{ activefield = sender as TextBox; }
		}

		private void txt_right_side_Leave(object sender, EventArgs e)
		{
			//use the textbox where the cursor is located
			if (sender.GetType() == typeof(TextBox))
				{ activefield = sender as TextBox; }
		}

		/// <summary>
		/// Opens the help page through the shell's default handler.
		/// </summary>
		private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start("https://msdn.microsoft.com/en-us/library/system.text.regularexpressions.regularexpressions.aspx");
		}

		/// <summary>
		/// Matches the item text, not its index. "Empty" is index 8 and saves as ContainsAnything.
		/// Any other choice re-enables the right box without restoring its cleared text.
		/// </summary>
		private void cmb_condition_SelectedIndexChanged(object sender, EventArgs e)
		{
			//use this condition?
			if (cmb_condition.SelectedItem != null)
			{
				if (cmb_condition.SelectedItem.ToString() == "Empty")
				{
					txt_right_side.Enabled = false;
					txt_right_side.Text = "";
					return;
				}
			}
			txt_right_side.Enabled = true;
		}

		protected override void Dispose(bool disposing)
		{
			// Only the components container is disposed here; child controls are released by
			// base.Dispose.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The order of cmb_condition's items fixes the indexes used by LoadAction, SaveAction and
		/// the "Empty" check, so reordering them changes which condition is saved.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ConfigActionBifurcator));
			this.linkLabel1 = new LinkLabel();
			this.groupBox1 = new GroupBox();
			this.txt_right_side = new TextBox();
			this.txt_left_side = new TextBox();
			this.cmb_condition = new ComboBox();
			this.pictureBox1 = new PictureBox();
			this.label1 = new Label();
			this.availableFieldsList1 = new AvailableFieldsList();
			this.groupBox1.SuspendLayout();
			((ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// linkLabel1
			// 
			this.linkLabel1.AutoSize = true;
			this.linkLabel1.Location = new Point(620, 328);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new Size(51, 13);
			this.linkLabel1.TabIndex = 65;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "Help";
			this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// groupBox1
			// 
			this.groupBox1.BackgroundImageLayout = ImageLayout.Center;
			this.groupBox1.Controls.Add(this.txt_right_side);
			this.groupBox1.Controls.Add(this.txt_left_side);
			this.groupBox1.Controls.Add(this.cmb_condition);
			this.groupBox1.Controls.Add(this.pictureBox1);
			this.groupBox1.Location = new Point(8, 220);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(458, 77);
			this.groupBox1.TabIndex = 67;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Condition";
			// 
			// txt_right_side
			// 
			this.txt_right_side.Location = new Point(321, 44);
			this.txt_right_side.Name = "txt_right_side";
			this.txt_right_side.Size = new Size(127, 20);
			this.txt_right_side.TabIndex = 38;
			this.txt_right_side.Leave += new EventHandler(this.txt_right_side_Leave);
			// 
			// txt_left_side
			// 
			this.txt_left_side.Location = new Point(17, 44);
			this.txt_left_side.Name = "txt_left_side";
			this.txt_left_side.Size = new Size(127, 20);
			this.txt_left_side.TabIndex = 37;
			this.txt_left_side.Leave += new EventHandler(this.txt_left_side_Leave);
			// 
			// cmb_condition
			// 
			this.cmb_condition.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmb_condition.FormattingEnabled = true;
			this.cmb_condition.Items.AddRange(new object[] {
				"EqualsTo",
				"DiffersFrom",
				"GreaterThan",
				"LesserThan",
				"LongerThan",
				"ShorterThan",
				"LeftContainText",
				"RightContainText",
				"Empty"});
			this.cmb_condition.Location = new Point(150, 44);
			this.cmb_condition.Name = "cmb_condition";
			this.cmb_condition.Size = new Size(165, 21);
			this.cmb_condition.TabIndex = 36;
			this.cmb_condition.SelectedIndexChanged += new EventHandler(this.cmb_condition_SelectedIndexChanged);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = global::EmailAndParser.Properties.Resources.bifurcation_16x16;
			this.pictureBox1.Location = new Point(6, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new Size(16, 16);
			this.pictureBox1.TabIndex = 35;
			this.pictureBox1.TabStop = false;
			// 
			// label1
			// 
			this.label1.Location = new Point(16, 55);
			this.label1.Name = "label1";
			this.label1.Size = new Size(450, 86);
			this.label1.TabIndex = 68;
			this.label1.Text = resources.GetString("label1.Text");
			// 
			// availableFieldsList1
			// 
			this.availableFieldsList1.Location = new Point(472, 55);
			this.availableFieldsList1.Name = "availableFieldsList1";
			this.availableFieldsList1.Size = new Size(199, 242);
			this.availableFieldsList1.TabIndex = 66;
			this.availableFieldsList1.AddFieldPlaceHolderCallback += new AvailableFieldsList.AddFieldPlaceHolder(this.AddFieldValue_callback);
			// 
			// ConfigActionBifurcator
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Inherit;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.availableFieldsList1);
			this.Controls.Add(this.linkLabel1);
			this.Name = "ConfigActionBifurcator";
			this.Size = new Size(700, 370);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
