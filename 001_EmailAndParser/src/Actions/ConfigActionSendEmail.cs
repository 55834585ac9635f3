using System;
using System.Drawing;
using System.Windows.Forms;
using EmailMachine.Actions;

namespace EmailAndParser.Actions
{
    /// <summary>
    /// Sends a new email over SMTP; a picked field goes into the email box last entered (the body
    /// until another box is entered).
    /// </summary>
    public class ConfigActionSendEmail : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private GroupBox groupBoxSMTP;
        private Label labelServer;
        private TextBox textBox_SMTP_server;
        private Label labelPort;
        private NumericUpDown numericUpDown_SMTP_port;
        private CheckBox checkBox_use_default_port;
        private CheckBox checkBox_use_SSL;
        private Label labelUser;
        private TextBox textBox_SMTP_user_name;
        private Label labelPassword;
        private TextBox textBox_SMTP_password;
        private GroupBox groupBoxEmail;
        private TextBox textBox_email_To;
        private TextBox textBox_email_From;
        private TextBox textBox_email_CC;
        private TextBox textBox_email_BCC;
        private TextBox textBox_email_Subject;
        private TextBox textBox_email_Body;
        private AvailableFieldsList availableFieldsList;
        private TextBox activefield;

        public ConfigActionSendEmail()
        {
            InitializeComponent();

            activefield = textBox_email_Body;
        }

        public void LoadAction(ActionSendEmail action_to_be_loaded)
        {
            // A null action leaves the controls unchanged.
            if (action_to_be_loaded == null) return;

            textBox_SMTP_server.Text = action_to_be_loaded.SMTP_server;
            textBox_SMTP_user_name.Text = action_to_be_loaded.SMTP_user_name;
            textBox_SMTP_password.Text = action_to_be_loaded.SMTP_password;
            checkBox_use_default_port.Checked = action_to_be_loaded.SMTP_use_default_port;
            checkBox_use_SSL.Checked = action_to_be_loaded.SMTP_use_secure_login;
            numericUpDown_SMTP_port.Value = Math.Min(Math.Max(action_to_be_loaded.SMTP_server_port, 1), 65535);

            textBox_email_From.Text = action_to_be_loaded.email_From;
            textBox_email_To.Text = action_to_be_loaded.email_To;
            textBox_email_CC.Text = action_to_be_loaded.email_CC;
            textBox_email_BCC.Text = action_to_be_loaded.email_BCC;
            textBox_email_Subject.Text = action_to_be_loaded.email_Subject;
            textBox_email_Body.Text = action_to_be_loaded.email_Body;

            // As in the forward panel: with the automatic port the port follows SSL.
            checkBox_use_default_port_CheckedChanged(null, null);
            availableFieldsList.LoadAvailableFieldsFor(action_to_be_loaded);
        }

        public ActionSendEmail SaveAction()
        {
            ActionSendEmail action = new ActionSendEmail();

            action.SMTP_server = textBox_SMTP_server.Text;
            action.SMTP_user_name = textBox_SMTP_user_name.Text;
            action.SMTP_password = textBox_SMTP_password.Text;
            action.SMTP_use_default_port = checkBox_use_default_port.Checked;
            action.SMTP_use_secure_login = checkBox_use_SSL.Checked;
            action.SMTP_server_port = decimal.ToInt32(numericUpDown_SMTP_port.Value);

            action.email_From = textBox_email_From.Text;
            action.email_To = textBox_email_To.Text;
            action.email_CC = textBox_email_CC.Text;
            action.email_BCC = textBox_email_BCC.Text;
            action.email_Subject = textBox_email_Subject.Text;
            action.email_Body = textBox_email_Body.Text;

            return action;
        }

        public void AddFieldValue_callback(string field_name)
        {
            AvailableFieldsList.InsertPlaceHolder(activefield, field_name);
        }

        public void UpdateAvailableFieldList(object parent_object)
        {
            availableFieldsList.LoadAvailableFieldsFor(parent_object);
        }

        private void email_box_Enter(object sender, EventArgs e)
        {
            activefield = (TextBox)sender;
        }

        private void checkBox_use_default_port_CheckedChanged(object sender, EventArgs e)
        {
            // The automatic port is 465 with SSL and 25 without; only a manual port can be edited.
            if (checkBox_use_default_port.Checked)
                numericUpDown_SMTP_port.Value = checkBox_use_SSL.Checked ? 465 : 25;
            numericUpDown_SMTP_port.Enabled = !checkBox_use_default_port.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private static Label NewLabel(string text, int x, int y)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new Point(x, y);
            label.Text = text;
            return label;
        }

        private TextBox NewEmailBox(string name, int x, int y, int width)
        {
            TextBox box = new TextBox();
            box.Name = name;
            box.Location = new Point(x, y);
            box.Size = new Size(width, 20);
            box.Enter += new EventHandler(this.email_box_Enter);
            return box;
        }

        private void InitializeComponent()
        {
            this.groupBoxSMTP = new GroupBox();
            this.labelServer = NewLabel("Server", 18, 22);
            this.textBox_SMTP_server = new TextBox();
            this.labelPort = NewLabel("Port", 286, 22);
            this.numericUpDown_SMTP_port = new NumericUpDown();
            this.checkBox_use_default_port = new CheckBox();
            this.checkBox_use_SSL = new CheckBox();
            this.labelUser = NewLabel("User", 470, 22);
            this.textBox_SMTP_user_name = new TextBox();
            this.labelPassword = NewLabel("Password", 446, 52);
            this.textBox_SMTP_password = new TextBox();
            this.groupBoxEmail = new GroupBox();
            this.textBox_email_To = NewEmailBox("textBox_email_To", 64, 19, 200);
            this.textBox_email_From = NewEmailBox("textBox_email_From", 318, 19, 200);
            this.textBox_email_CC = NewEmailBox("textBox_email_CC", 64, 45, 200);
            this.textBox_email_BCC = NewEmailBox("textBox_email_BCC", 318, 45, 200);
            this.textBox_email_Subject = NewEmailBox("textBox_email_Subject", 64, 71, 454);
            this.textBox_email_Body = NewEmailBox("textBox_email_Body", 64, 97, 454);
            this.availableFieldsList = new AvailableFieldsList();
            this.groupBoxSMTP.SuspendLayout();
            this.groupBoxEmail.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxSMTP
            // 
            this.groupBoxSMTP.Controls.Add(this.labelServer);
            this.groupBoxSMTP.Controls.Add(this.textBox_SMTP_server);
            this.groupBoxSMTP.Controls.Add(this.labelPort);
            this.groupBoxSMTP.Controls.Add(this.numericUpDown_SMTP_port);
            this.groupBoxSMTP.Controls.Add(this.checkBox_use_default_port);
            this.groupBoxSMTP.Controls.Add(this.checkBox_use_SSL);
            this.groupBoxSMTP.Controls.Add(this.labelUser);
            this.groupBoxSMTP.Controls.Add(this.textBox_SMTP_user_name);
            this.groupBoxSMTP.Controls.Add(this.labelPassword);
            this.groupBoxSMTP.Controls.Add(this.textBox_SMTP_password);
            this.groupBoxSMTP.Location = new Point(3, 3);
            this.groupBoxSMTP.Name = "groupBoxSMTP";
            this.groupBoxSMTP.Size = new Size(694, 80);
            this.groupBoxSMTP.TabStop = false;
            this.groupBoxSMTP.Text = "SMTP server";
            // 
            // textBox_SMTP_server
            // 
            this.textBox_SMTP_server.Location = new Point(62, 19);
            this.textBox_SMTP_server.Name = "textBox_SMTP_server";
            this.textBox_SMTP_server.Size = new Size(202, 20);
            // 
            // numericUpDown_SMTP_port
            // 
            this.numericUpDown_SMTP_port.Enabled = false;
            this.numericUpDown_SMTP_port.Location = new Point(318, 19);
            this.numericUpDown_SMTP_port.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numericUpDown_SMTP_port.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown_SMTP_port.Name = "numericUpDown_SMTP_port";
            this.numericUpDown_SMTP_port.Size = new Size(57, 20);
            this.numericUpDown_SMTP_port.Value = new decimal(new int[] { 25, 0, 0, 0 });
            // 
            // checkBox_use_default_port
            // 
            this.checkBox_use_default_port.AutoSize = true;
            this.checkBox_use_default_port.Checked = true;
            this.checkBox_use_default_port.CheckState = CheckState.Checked;
            this.checkBox_use_default_port.Location = new Point(381, 21);
            this.checkBox_use_default_port.Name = "checkBox_use_default_port";
            this.checkBox_use_default_port.Text = "Auto";
            this.checkBox_use_default_port.UseVisualStyleBackColor = true;
            this.checkBox_use_default_port.CheckedChanged += new EventHandler(this.checkBox_use_default_port_CheckedChanged);
            // 
            // checkBox_use_SSL
            // 
            this.checkBox_use_SSL.AutoSize = true;
            this.checkBox_use_SSL.Location = new Point(289, 51);
            this.checkBox_use_SSL.Name = "checkBox_use_SSL";
            this.checkBox_use_SSL.Text = "Use SSL (465)";
            this.checkBox_use_SSL.UseVisualStyleBackColor = true;
            this.checkBox_use_SSL.CheckedChanged += new EventHandler(this.checkBox_use_default_port_CheckedChanged);
            // 
            // textBox_SMTP_user_name
            // 
            this.textBox_SMTP_user_name.Location = new Point(505, 19);
            this.textBox_SMTP_user_name.Name = "textBox_SMTP_user_name";
            this.textBox_SMTP_user_name.Size = new Size(174, 20);
            // 
            // textBox_SMTP_password
            // 
            this.textBox_SMTP_password.Location = new Point(505, 49);
            this.textBox_SMTP_password.Name = "textBox_SMTP_password";
            this.textBox_SMTP_password.PasswordChar = '*';
            this.textBox_SMTP_password.Size = new Size(174, 20);
            // 
            // groupBoxEmail
            // 
            this.groupBoxEmail.Controls.Add(NewLabel("To", 35, 22));
            this.groupBoxEmail.Controls.Add(this.textBox_email_To);
            this.groupBoxEmail.Controls.Add(NewLabel("From", 281, 22));
            this.groupBoxEmail.Controls.Add(this.textBox_email_From);
            this.groupBoxEmail.Controls.Add(NewLabel("CC", 34, 48));
            this.groupBoxEmail.Controls.Add(this.textBox_email_CC);
            this.groupBoxEmail.Controls.Add(NewLabel("BCC", 281, 48));
            this.groupBoxEmail.Controls.Add(this.textBox_email_BCC);
            this.groupBoxEmail.Controls.Add(NewLabel("Subject", 12, 74));
            this.groupBoxEmail.Controls.Add(this.textBox_email_Subject);
            this.groupBoxEmail.Controls.Add(NewLabel("Body", 24, 100));
            this.groupBoxEmail.Controls.Add(this.textBox_email_Body);
            this.groupBoxEmail.Controls.Add(this.availableFieldsList);
            this.groupBoxEmail.Location = new Point(3, 88);
            this.groupBoxEmail.Name = "groupBoxEmail";
            this.groupBoxEmail.Size = new Size(694, 279);
            this.groupBoxEmail.TabStop = false;
            this.groupBoxEmail.Text = "Email";
            // 
            // textBox_email_Body
            // 
            this.textBox_email_Body.AcceptsReturn = true;
            this.textBox_email_Body.Multiline = true;
            this.textBox_email_Body.ScrollBars = ScrollBars.Vertical;
            this.textBox_email_Body.Size = new Size(454, 170);
            // 
            // availableFieldsList
            // 
            this.availableFieldsList.Location = new Point(532, 19);
            this.availableFieldsList.Name = "availableFieldsList";
            this.availableFieldsList.Size = new Size(150, 248);
            this.availableFieldsList.AddFieldPlaceHolderCallback += new AvailableFieldsList.AddFieldPlaceHolder(this.AddFieldValue_callback);
            // 
            // ConfigActionSendEmail
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.groupBoxSMTP);
            this.Controls.Add(this.groupBoxEmail);
            this.Name = "ConfigActionSendEmail";
            this.Size = new Size(700, 370);
            this.groupBoxSMTP.ResumeLayout(false);
            this.groupBoxSMTP.PerformLayout();
            this.groupBoxEmail.ResumeLayout(false);
            this.groupBoxEmail.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
