using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Windows.Forms;
using EmailMachine;
using EmailMachine.Actions;
using EmailMachine.EmailSources;

namespace EmailAndParser.Actions
{
    /// <summary>
    /// Runs an action once on an email whose field values the user types in. The action's
    /// messages are shown in a plain text box.
    /// </summary>
    public class TestActionDialog : Form
    {
        private System.ComponentModel.IContainer components = null;
        private ActionBase action;
        private Label labelFields;
        private DataGridView gridFields;
        private DataGridViewTextBoxColumn columnFieldName;
        private DataGridViewTextBoxColumn columnFieldValue;
        private Button buttonRun;
        private Button buttonClose;
        private Label labelOutput;
        private TextBox textOutput;

        public TestActionDialog(ActionBase action, List<State.FieldNameList> fields)
        {
            InitializeComponent();

            this.action = action;
            this.Text = "Test action: " + action.name;

            // One row per field; more rows can be typed in below them.
            if (fields != null)
                foreach (State.FieldNameList field_name_list in fields)
                    foreach (string field_name in field_name_list.field_names)
                        gridFields.Rows.Add(field_name, "");
        }

        /// <summary>
        /// The email the action runs on: the sample email when there is one, else an empty
        /// message, with the typed fields (rows with no field name are left out).
        /// </summary>
        private Email BuildTestEmail()
        {
            gridFields.EndEdit();
            Email email = new Email();
            email.Uid = Guid.NewGuid().ToString();
            email.EmlFile = State.testing_parameters.email;
            if (email.EmlFile == null)
            {
                // No test email set: a new empty message, as ActionBase.Run makes for an email it generates.
                MemoryStream ms = new MemoryStream();
                new MailBee.Mime.MailMessage().SaveMessage(ms);
                email.EmlFile = ms.ToArray();
            }
            foreach (DataGridViewRow row in gridFields.Rows)
            {
                if (row.IsNewRow) continue;
                string field_name = Convert.ToString(row.Cells[0].Value);
                if (field_name.Length == 0) continue;
                email.FieldValuePairs.Add(new FieldValuePair() { FieldName = field_name, FieldValue = Convert.ToString(row.Cells[1].Value), Id = Guid.NewGuid().ToString() });
            }
            return email;
        }

        private void buttonRun_Click(object sender, EventArgs e)
        {
            textOutput.Clear();
            OutputHandler output_handler = new OutputHandler();
            output_handler.notify_message = ShowMessage;
            action.output_handler = output_handler;

            Cursor = Cursors.WaitCursor;
            bool success = action.Run(BuildTestEmail());
            Cursor = Cursors.Default;

            ShowMessage(success ? "The action ran successfully." : "The action failed.", OutputHandler.MessageType.start_and_finished, null, null);
        }

        private void ShowMessage(string msg, OutputHandler.MessageType message_type = OutputHandler.MessageType.general, NameValueCollection table = null, Email email_to_show = null)
        {
            if (msg != null)
                textOutput.AppendText(msg + Environment.NewLine);
            if (table != null)
                foreach (string key in table)
                    textOutput.AppendText(key + " = " + table[key] + Environment.NewLine);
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
            this.labelFields = new Label();
            this.gridFields = new DataGridView();
            this.columnFieldName = new DataGridViewTextBoxColumn();
            this.columnFieldValue = new DataGridViewTextBoxColumn();
            this.buttonRun = new Button();
            this.buttonClose = new Button();
            this.labelOutput = new Label();
            this.textOutput = new TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.gridFields)).BeginInit();
            this.SuspendLayout();
            // 
            // labelFields
            // 
            this.labelFields.AutoSize = true;
            this.labelFields.Location = new System.Drawing.Point(12, 9);
            this.labelFields.Name = "labelFields";
            this.labelFields.Text = "Test values of the fields:";
            // 
            // gridFields
            // 
            this.gridFields.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridFields.Columns.AddRange(new DataGridViewColumn[] { this.columnFieldName, this.columnFieldValue });
            this.gridFields.Location = new System.Drawing.Point(12, 27);
            this.gridFields.Name = "gridFields";
            this.gridFields.RowHeadersVisible = false;
            this.gridFields.Size = new System.Drawing.Size(560, 200);
            this.gridFields.TabIndex = 0;
            // 
            // columnFieldName
            // 
            this.columnFieldName.HeaderText = "Field";
            this.columnFieldName.Name = "columnFieldName";
            this.columnFieldName.Width = 180;
            // 
            // columnFieldValue
            // 
            this.columnFieldValue.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.columnFieldValue.HeaderText = "Value";
            this.columnFieldValue.Name = "columnFieldValue";
            // 
            // buttonRun
            // 
            this.buttonRun.Location = new System.Drawing.Point(12, 233);
            this.buttonRun.Name = "buttonRun";
            this.buttonRun.Size = new System.Drawing.Size(96, 23);
            this.buttonRun.TabIndex = 1;
            this.buttonRun.Text = "Run";
            this.buttonRun.UseVisualStyleBackColor = true;
            this.buttonRun.Click += new EventHandler(this.buttonRun_Click);
            // 
            // labelOutput
            // 
            this.labelOutput.AutoSize = true;
            this.labelOutput.Location = new System.Drawing.Point(12, 264);
            this.labelOutput.Name = "labelOutput";
            this.labelOutput.Text = "Messages:";
            // 
            // textOutput
            // 
            this.textOutput.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9F);
            this.textOutput.Location = new System.Drawing.Point(12, 282);
            this.textOutput.Multiline = true;
            this.textOutput.Name = "textOutput";
            this.textOutput.ReadOnly = true;
            this.textOutput.ScrollBars = ScrollBars.Both;
            this.textOutput.Size = new System.Drawing.Size(560, 200);
            this.textOutput.TabIndex = 2;
            this.textOutput.WordWrap = false;
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(476, 491);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(96, 23);
            this.buttonClose.TabIndex = 3;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // TestActionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(584, 524);
            this.Controls.Add(this.labelFields);
            this.Controls.Add(this.gridFields);
            this.Controls.Add(this.buttonRun);
            this.Controls.Add(this.labelOutput);
            this.Controls.Add(this.textOutput);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TestActionDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.gridFields)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
