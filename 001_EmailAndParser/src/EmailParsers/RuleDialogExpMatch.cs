using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EmailMachine.EmailParsers;

namespace EmailAndParser.EmailParsers
{
    /// <summary>
    /// Edits one field of an expression matching parser: the field name, the text it is taken
    /// from and the expression that finds it.
    /// </summary>
    public class RuleDialogExpMatch : Form
    {
        /// <summary>
        /// A new field expression, set only by OK. The one passed in is left unchanged.
        /// </summary>
        public EmailParserExpMatch.FieldExpression resulting_field_rule;

        private readonly List<string> other_field_names;

        private Label labelFieldName;
        private TextBox textBoxFieldName;
        private Label labelGetValueFrom;
        private ComboBox comboBoxGetValueFrom;
        private Label labelExpressionType;
        private ComboBox comboBoxExpressionType;
        private Label labelExpression;
        private TextBox textBoxExpression;
        private Label labelHint;
        private CheckBox checkBoxMultipleTimes;
        private Label labelError;
        private Button buttonOK;
        private Button buttonCancel;

        /// <param name="field_expression">The field to edit, or null for a new one.</param>
        /// <param name="other_field_names">The names of the parser's other fields, which this
        /// field may not take.</param>
        public RuleDialogExpMatch(EmailParserExpMatch.FieldExpression field_expression, List<string> other_field_names)
        {
            InitializeComponent();
            this.other_field_names = other_field_names ?? new List<string>();

            // The combo items follow the order of the enums GetValueFrom (email_body, subject)
            // and ExpressionType (regular_expression, wildcard_expression).
            if (field_expression == null)
            {
                comboBoxGetValueFrom.SelectedIndex = 0;
                comboBoxExpressionType.SelectedIndex = 0;
                return;
            }

            textBoxFieldName.Text = field_expression.field_name;
            comboBoxGetValueFrom.SelectedIndex = (int)field_expression.get_value_from;
            if (field_expression.expression_type != EmailParserExpMatch.FieldExpression.ExpressionType.not_set)
                comboBoxExpressionType.SelectedIndex = (int)field_expression.expression_type;
            textBoxExpression.Text = field_expression.expression;
            checkBoxMultipleTimes.Checked = field_expression.can_appear_multiple_times;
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

            resulting_field_rule = new EmailParserExpMatch.FieldExpression();
            resulting_field_rule.field_name = field_name;
            resulting_field_rule.get_value_from = (EmailParserExpMatch.FieldExpression.GetValueFrom)Math.Max(0, comboBoxGetValueFrom.SelectedIndex);
            resulting_field_rule.expression_type = comboBoxExpressionType.SelectedIndex < 0
                ? EmailParserExpMatch.FieldExpression.ExpressionType.not_set
                : (EmailParserExpMatch.FieldExpression.ExpressionType)comboBoxExpressionType.SelectedIndex;
            resulting_field_rule.expression = textBoxExpression.Text;
            resulting_field_rule.can_appear_multiple_times = checkBoxMultipleTimes.Checked;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.labelFieldName = new Label();
            this.textBoxFieldName = new TextBox();
            this.labelGetValueFrom = new Label();
            this.comboBoxGetValueFrom = new ComboBox();
            this.labelExpressionType = new Label();
            this.comboBoxExpressionType = new ComboBox();
            this.labelExpression = new Label();
            this.textBoxExpression = new TextBox();
            this.labelHint = new Label();
            this.checkBoxMultipleTimes = new CheckBox();
            this.labelError = new Label();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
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
            this.textBoxFieldName.Location = new Point(120, 12);
            this.textBoxFieldName.Name = "textBoxFieldName";
            this.textBoxFieldName.Size = new Size(200, 20);
            this.textBoxFieldName.TabIndex = 0;
            //
            // labelGetValueFrom
            //
            this.labelGetValueFrom.AutoSize = true;
            this.labelGetValueFrom.Location = new Point(12, 45);
            this.labelGetValueFrom.Name = "labelGetValueFrom";
            this.labelGetValueFrom.Text = "Search in:";
            //
            // comboBoxGetValueFrom
            //
            this.comboBoxGetValueFrom.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxGetValueFrom.Items.AddRange(new object[] { "Email body", "Subject" });
            this.comboBoxGetValueFrom.Location = new Point(120, 42);
            this.comboBoxGetValueFrom.Name = "comboBoxGetValueFrom";
            this.comboBoxGetValueFrom.Size = new Size(200, 21);
            this.comboBoxGetValueFrom.TabIndex = 1;
            //
            // labelExpressionType
            //
            this.labelExpressionType.AutoSize = true;
            this.labelExpressionType.Location = new Point(12, 75);
            this.labelExpressionType.Name = "labelExpressionType";
            this.labelExpressionType.Text = "Expression type:";
            //
            // comboBoxExpressionType
            //
            this.comboBoxExpressionType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxExpressionType.Items.AddRange(new object[] { "Regular expression", "Wildcard expression (* and ?)" });
            this.comboBoxExpressionType.Location = new Point(120, 72);
            this.comboBoxExpressionType.Name = "comboBoxExpressionType";
            this.comboBoxExpressionType.Size = new Size(200, 21);
            this.comboBoxExpressionType.TabIndex = 2;
            //
            // labelExpression
            //
            this.labelExpression.AutoSize = true;
            this.labelExpression.Location = new Point(12, 105);
            this.labelExpression.Name = "labelExpression";
            this.labelExpression.Text = "Expression:";
            //
            // textBoxExpression
            //
            this.textBoxExpression.Font = new Font(FontFamily.GenericMonospace, 9F);
            this.textBoxExpression.Location = new Point(120, 102);
            this.textBoxExpression.Multiline = true;
            this.textBoxExpression.Name = "textBoxExpression";
            this.textBoxExpression.ScrollBars = ScrollBars.Vertical;
            this.textBoxExpression.Size = new Size(328, 60);
            this.textBoxExpression.TabIndex = 3;
            //
            // labelHint
            //
            this.labelHint.ForeColor = SystemColors.ControlDarkDark;
            this.labelHint.Location = new Point(117, 166);
            this.labelHint.Name = "labelHint";
            this.labelHint.Size = new Size(331, 30);
            this.labelHint.Text = "A group named like the field, (?<name>...), gives the value; without it the whole match does.";
            //
            // checkBoxMultipleTimes
            //
            this.checkBoxMultipleTimes.AutoSize = true;
            this.checkBoxMultipleTimes.Location = new Point(12, 200);
            this.checkBoxMultipleTimes.Name = "checkBoxMultipleTimes";
            this.checkBoxMultipleTimes.TabIndex = 4;
            this.checkBoxMultipleTimes.Text = "This field may appear several times in the same email";
            //
            // labelError
            //
            this.labelError.ForeColor = Color.Firebrick;
            this.labelError.Location = new Point(12, 228);
            this.labelError.Name = "labelError";
            this.labelError.Size = new Size(436, 18);
            //
            // buttonOK
            //
            this.buttonOK.Location = new Point(292, 252);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 5;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            //
            // buttonCancel
            //
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(373, 252);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            //
            // RuleDialogExpMatch
            //
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(460, 287);
            this.Controls.Add(this.labelFieldName);
            this.Controls.Add(this.textBoxFieldName);
            this.Controls.Add(this.labelGetValueFrom);
            this.Controls.Add(this.comboBoxGetValueFrom);
            this.Controls.Add(this.labelExpressionType);
            this.Controls.Add(this.comboBoxExpressionType);
            this.Controls.Add(this.labelExpression);
            this.Controls.Add(this.textBoxExpression);
            this.Controls.Add(this.labelHint);
            this.Controls.Add(this.checkBoxMultipleTimes);
            this.Controls.Add(this.labelError);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RuleDialogExpMatch";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Expression matching field";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
