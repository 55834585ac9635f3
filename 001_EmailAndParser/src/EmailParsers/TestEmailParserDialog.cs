using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EmailMachine;
using EmailMachine.EmailParsers;
using EmailMachine.EmailSources;

namespace EmailAndParser.EmailParsers
{
    /// <summary>
    /// Runs a parser on the test email and shows the fields it extracted and its messages, in
    /// plain controls (the output panel's browser has no engine under Mono).
    /// </summary>
    public class TestEmailParserDialog : Form
    {
        private Label labelFields;
        private ListView listViewFields;
        private ColumnHeader columnFieldName;
        private ColumnHeader columnFieldValue;
        private Label labelMessages;
        private TextBox textBoxMessages;
        private Button buttonClose;

        public TestEmailParserDialog(EmailParserBase email_parser, Email email)
        {
            InitializeComponent();

            int fields_before = email.FieldValuePairs.Count;
            email_parser.output_handler = new OutputHandler();
            email_parser.output_handler.notify_message = this.ShowMessage;
            email_parser.Run(email);

            // Only the fields the parser added: the email already carried those of its source.
            foreach (FieldValuePair field in email.FieldValuePairs.Skip(fields_before))
            {
                this.listViewFields.Items.Add(new ListViewItem(new string[] { field.FieldName, field.FieldValue }));
            }
            if (this.listViewFields.Items.Count == 0)
            {
                this.labelFields.Text = "The parser extracted no fields from the test email.";
            }
        }

        private void ShowMessage(string msg, OutputHandler.MessageType message_type = OutputHandler.MessageType.general, NameValueCollection table = null, Email email_to_show = null)
        {
            // The table of fields is the list above.
            if (message_type == OutputHandler.MessageType.table_extracted_fields) return;
            if (message_type == OutputHandler.MessageType.title) msg = "Run" + msg;
            this.textBoxMessages.AppendText(msg + Environment.NewLine);
        }

        private void InitializeComponent()
        {
            this.labelFields = new Label();
            this.listViewFields = new ListView();
            this.columnFieldName = new ColumnHeader();
            this.columnFieldValue = new ColumnHeader();
            this.labelMessages = new Label();
            this.textBoxMessages = new TextBox();
            this.buttonClose = new Button();
            this.SuspendLayout();
            //
            // labelFields
            //
            this.labelFields.AutoSize = true;
            this.labelFields.Location = new Point(12, 12);
            this.labelFields.Name = "labelFields";
            this.labelFields.Text = "Fields extracted from the test email:";
            //
            // listViewFields
            //
            this.listViewFields.Columns.AddRange(new ColumnHeader[] { this.columnFieldName, this.columnFieldValue });
            this.listViewFields.FullRowSelect = true;
            this.listViewFields.GridLines = true;
            this.listViewFields.Location = new Point(12, 32);
            this.listViewFields.Name = "listViewFields";
            this.listViewFields.Size = new Size(596, 220);
            this.listViewFields.TabIndex = 0;
            this.listViewFields.View = View.Details;
            this.columnFieldName.Text = "Field";
            this.columnFieldName.Width = 160;
            this.columnFieldValue.Text = "Value";
            this.columnFieldValue.Width = 420;
            //
            // labelMessages
            //
            this.labelMessages.AutoSize = true;
            this.labelMessages.Location = new Point(12, 262);
            this.labelMessages.Name = "labelMessages";
            this.labelMessages.Text = "Messages:";
            //
            // textBoxMessages
            //
            this.textBoxMessages.Location = new Point(12, 282);
            this.textBoxMessages.Multiline = true;
            this.textBoxMessages.Name = "textBoxMessages";
            this.textBoxMessages.ReadOnly = true;
            this.textBoxMessages.ScrollBars = ScrollBars.Vertical;
            this.textBoxMessages.Size = new Size(596, 120);
            this.textBoxMessages.TabIndex = 1;
            //
            // buttonClose
            //
            this.buttonClose.DialogResult = DialogResult.Cancel;
            this.buttonClose.Location = new Point(533, 412);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(75, 23);
            this.buttonClose.TabIndex = 2;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            //
            // TestEmailParserDialog
            //
            this.AcceptButton = this.buttonClose;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new Size(620, 447);
            this.Controls.Add(this.labelFields);
            this.Controls.Add(this.listViewFields);
            this.Controls.Add(this.labelMessages);
            this.Controls.Add(this.textBoxMessages);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TestEmailParserDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Preview result";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
