using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EmailMachine.EmailParsers;

namespace EmailAndParser.EmailParsers
{
    /// <summary>
    /// Edits one field rule of a simple parser: the field name, and where its value starts and
    /// ends in the email body.
    /// </summary>
    public class RuleDialogSimple : Form
    {
        /// <summary>
        /// A new rule, set only by OK. The rule passed in is left unchanged.
        /// </summary>
        public EmailParserSimple.FieldRule resulting_field_rule;

        // The delimiter types the user can choose, in the order of the combo items.
        private static readonly EmailParserSimple.FieldRule.DelimiterType[] delimiter_types = {
            EmailParserSimple.FieldRule.DelimiterType.text,
            EmailParserSimple.FieldRule.DelimiterType.any_of_these_chars,
            EmailParserSimple.FieldRule.DelimiterType.regular_expression,
            EmailParserSimple.FieldRule.DelimiterType.wildcard_expression,
            EmailParserSimple.FieldRule.DelimiterType.end_of_line,
            EmailParserSimple.FieldRule.DelimiterType.specific_position };
        private static readonly string[] delimiter_type_texts = {
            "Text", "Any of these characters", "Regular expression", "Wildcard expression (* and ?)",
            "End of line", "Specific position" };

        private readonly List<string> other_field_names;

        private Label labelFieldName;
        private TextBox textBoxFieldName;
        private GroupBox groupBoxStart;
        private ComboBox comboBoxStartType;
        private TextBox textBoxStartDelimiter;
        private Label labelStartLine;
        private NumericUpDown numericStartLine;
        private Label labelStartChar;
        private NumericUpDown numericStartChar;
        private GroupBox groupBoxEnd;
        private ComboBox comboBoxEndType;
        private TextBox textBoxEndDelimiter;
        private Label labelEndLine;
        private NumericUpDown numericEndLine;
        private Label labelEndChar;
        private NumericUpDown numericEndChar;
        private CheckBox checkBoxMultipleTimes;
        private Label labelError;
        private Button buttonOK;
        private Button buttonCancel;

        /// <param name="field_rule">The rule to edit, or null for a new one.</param>
        /// <param name="other_field_names">The names of the parser's other fields, which this
        /// field may not take.</param>
        public RuleDialogSimple(EmailParserSimple.FieldRule field_rule, List<string> other_field_names)
        {
            InitializeComponent();
            this.other_field_names = other_field_names ?? new List<string>();

            if (field_rule == null)
            {
                // A new field starts after a text and ends at the end of its line.
                comboBoxStartType.SelectedIndex = 0;
                comboBoxEndType.SelectedIndex = 4;
                return;
            }

            textBoxFieldName.Text = field_rule.field_name;
            comboBoxStartType.SelectedIndex = Array.IndexOf(delimiter_types, field_rule.start_delimiter_type);
            textBoxStartDelimiter.Text = field_rule.start_delimiter;
            numericStartLine.Value = Math.Max(1, field_rule.start_line_pos);
            numericStartChar.Value = Math.Max(1, field_rule.start_char_pos);
            comboBoxEndType.SelectedIndex = Array.IndexOf(delimiter_types, field_rule.end_delimiter_type);
            textBoxEndDelimiter.Text = field_rule.end_delimiter;
            numericEndLine.Value = Math.Max(1, field_rule.end_line_pos);
            numericEndChar.Value = Math.Max(1, field_rule.end_char_pos);
            checkBoxMultipleTimes.Checked = field_rule.can_appear_multiple_times;
        }

        /// <summary>
        /// The delimiter text is used by the text-like types, the line and character by a
        /// specific position, and end of line needs neither.
        /// </summary>
        private void comboBoxType_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableDelimiterControls(comboBoxStartType, textBoxStartDelimiter, numericStartLine, numericStartChar);
            EnableDelimiterControls(comboBoxEndType, textBoxEndDelimiter, numericEndLine, numericEndChar);
        }

        private static void EnableDelimiterControls(ComboBox combo, TextBox delimiter, NumericUpDown line, NumericUpDown chr)
        {
            EmailParserSimple.FieldRule.DelimiterType type = TypeOf(combo);
            bool position = type == EmailParserSimple.FieldRule.DelimiterType.specific_position;
            delimiter.Enabled = !position && type != EmailParserSimple.FieldRule.DelimiterType.end_of_line
                && type != EmailParserSimple.FieldRule.DelimiterType.none;
            line.Enabled = position;
            chr.Enabled = position;
        }

        private static EmailParserSimple.FieldRule.DelimiterType TypeOf(ComboBox combo)
        {
            if (combo.SelectedIndex < 0) return EmailParserSimple.FieldRule.DelimiterType.none;
            return delimiter_types[combo.SelectedIndex];
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string field_name = textBoxFieldName.Text.Trim();
            if (field_name.Length == 0)
            {
                labelError.Text = "Enter a name for the field.";
                return;
            }
            if (other_field_names.Exists(name => string.Equals(name, field_name, StringComparison.OrdinalIgnoreCase)))
            {
                labelError.Text = "This parser already has a field named '" + field_name + "'.";
                return;
            }

            resulting_field_rule = new EmailParserSimple.FieldRule();
            resulting_field_rule.field_name = field_name;
            resulting_field_rule.start_delimiter_type = TypeOf(comboBoxStartType);
            resulting_field_rule.start_delimiter = textBoxStartDelimiter.Text;
            resulting_field_rule.start_line_pos = (int)numericStartLine.Value;
            resulting_field_rule.start_char_pos = (int)numericStartChar.Value;
            resulting_field_rule.end_delimiter_type = TypeOf(comboBoxEndType);
            resulting_field_rule.end_delimiter = textBoxEndDelimiter.Text;
            resulting_field_rule.end_line_pos = (int)numericEndLine.Value;
            resulting_field_rule.end_char_pos = (int)numericEndChar.Value;
            resulting_field_rule.can_appear_multiple_times = checkBoxMultipleTimes.Checked;
            resulting_field_rule.this_field_may_appear_multiple_times_in_the_same_email = checkBoxMultipleTimes.Checked;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.labelFieldName = new Label();
            this.textBoxFieldName = new TextBox();
            this.groupBoxStart = new GroupBox();
            this.comboBoxStartType = new ComboBox();
            this.textBoxStartDelimiter = new TextBox();
            this.labelStartLine = new Label();
            this.numericStartLine = new NumericUpDown();
            this.labelStartChar = new Label();
            this.numericStartChar = new NumericUpDown();
            this.groupBoxEnd = new GroupBox();
            this.comboBoxEndType = new ComboBox();
            this.textBoxEndDelimiter = new TextBox();
            this.labelEndLine = new Label();
            this.numericEndLine = new NumericUpDown();
            this.labelEndChar = new Label();
            this.numericEndChar = new NumericUpDown();
            this.checkBoxMultipleTimes = new CheckBox();
            this.labelError = new Label();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.groupBoxStart.SuspendLayout();
            this.groupBoxEnd.SuspendLayout();
            this.SuspendLayout();
            //
            // labelFieldName
            //
            this.labelFieldName.AutoSize = true;
            this.labelFieldName.Location = new Point(12, 15);
            this.labelFieldName.Name = "labelFieldName";
            this.labelFieldName.Text = "Field name:";
            //
            // textBoxFieldName
            //
            this.textBoxFieldName.Location = new Point(100, 12);
            this.textBoxFieldName.Name = "textBoxFieldName";
            this.textBoxFieldName.Size = new Size(200, 20);
            this.textBoxFieldName.TabIndex = 0;
            //
            // groupBoxStart, groupBoxEnd: the same controls, one group for each end of the value
            //
            InitializeDelimiterGroup(this.groupBoxStart, "The value starts after", 45, this.comboBoxStartType, this.textBoxStartDelimiter,
                this.labelStartLine, this.numericStartLine, this.labelStartChar, this.numericStartChar, 1);
            this.groupBoxStart.Name = "groupBoxStart";
            this.comboBoxStartType.Name = "comboBoxStartType";
            this.textBoxStartDelimiter.Name = "textBoxStartDelimiter";
            this.numericStartLine.Name = "numericStartLine";
            this.numericStartChar.Name = "numericStartChar";
            InitializeDelimiterGroup(this.groupBoxEnd, "The value ends before", 135, this.comboBoxEndType, this.textBoxEndDelimiter,
                this.labelEndLine, this.numericEndLine, this.labelEndChar, this.numericEndChar, 2);
            this.groupBoxEnd.Name = "groupBoxEnd";
            this.comboBoxEndType.Name = "comboBoxEndType";
            this.textBoxEndDelimiter.Name = "textBoxEndDelimiter";
            this.numericEndLine.Name = "numericEndLine";
            this.numericEndChar.Name = "numericEndChar";
            //
            // checkBoxMultipleTimes
            //
            this.checkBoxMultipleTimes.AutoSize = true;
            this.checkBoxMultipleTimes.Location = new Point(12, 228);
            this.checkBoxMultipleTimes.Name = "checkBoxMultipleTimes";
            this.checkBoxMultipleTimes.TabIndex = 3;
            this.checkBoxMultipleTimes.Text = "This field may appear several times in the same email";
            //
            // labelError
            //
            this.labelError.ForeColor = Color.Firebrick;
            this.labelError.Location = new Point(12, 256);
            this.labelError.Name = "labelError";
            this.labelError.Size = new Size(436, 18);
            //
            // buttonOK
            //
            this.buttonOK.Location = new Point(292, 280);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            //
            // buttonCancel
            //
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(373, 280);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            //
            // RuleDialogSimple
            //
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(460, 315);
            this.Controls.Add(this.labelFieldName);
            this.Controls.Add(this.textBoxFieldName);
            this.Controls.Add(this.groupBoxStart);
            this.Controls.Add(this.groupBoxEnd);
            this.Controls.Add(this.checkBoxMultipleTimes);
            this.Controls.Add(this.labelError);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RuleDialogSimple";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Simple parser field";
            this.groupBoxStart.ResumeLayout(false);
            this.groupBoxStart.PerformLayout();
            this.groupBoxEnd.ResumeLayout(false);
            this.groupBoxEnd.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void InitializeDelimiterGroup(GroupBox group, string title, int top, ComboBox combo, TextBox delimiter,
            Label label_line, NumericUpDown line, Label label_char, NumericUpDown chr, int tab_index)
        {
            group.Location = new Point(12, top);
            group.Size = new Size(436, 82);
            group.TabIndex = tab_index;
            group.Text = title;
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            combo.Items.AddRange(delimiter_type_texts);
            combo.Location = new Point(10, 20);
            combo.Size = new Size(190, 21);
            combo.TabIndex = 0;
            combo.SelectedIndexChanged += new EventHandler(this.comboBoxType_SelectedIndexChanged);
            delimiter.Location = new Point(210, 20);
            delimiter.Size = new Size(216, 20);
            delimiter.TabIndex = 1;
            label_line.AutoSize = true;
            label_line.Location = new Point(10, 53);
            label_line.Text = "Line:";
            line.Location = new Point(50, 50);
            line.Minimum = 1;
            line.Maximum = 100000;
            line.Size = new Size(70, 20);
            line.TabIndex = 2;
            label_char.AutoSize = true;
            label_char.Location = new Point(135, 53);
            label_char.Text = "Character:";
            chr.Location = new Point(200, 50);
            chr.Minimum = 1;
            chr.Maximum = 100000;
            chr.Size = new Size(70, 20);
            chr.TabIndex = 3;
            group.Controls.Add(combo);
            group.Controls.Add(delimiter);
            group.Controls.Add(label_line);
            group.Controls.Add(line);
            group.Controls.Add(label_char);
            group.Controls.Add(chr);
        }
    }
}
