/*
 * A WinForms control that edits the SMTP settings and message headers of an ActionEmailForward.
 * LoadAction copies an action's values into the controls, brings the port box back in line with
 * the two checkboxes, and fills the field list. SaveAction builds a new action from whatever the
 * controls hold. Leaving the To, CC, BCC, From or Subject box marks it as the target. When an
 * entry is picked in the field list, a placeholder is inserted into that box at its caret.
 */
namespace EmailAndParser.Actions
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using EmailMachine.Actions;

    public class ConfigActionEmailForward : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        ///////////////////////////////////////////////////////////////////////////////////////////
        // SMTP

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBox_use_SSL;
        private System.Windows.Forms.CheckBox checkBox_use_default_port;
        private System.Windows.Forms.Label label_SMTP_port;
        private System.Windows.Forms.NumericUpDown numericUpDown_SMTP_port;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label_SMTP_password;
        private System.Windows.Forms.Label label_SMTP_server;
        private System.Windows.Forms.TextBox textBox_SMTP_password;
        private System.Windows.Forms.TextBox textBox_SMTP_user_name;
        private System.Windows.Forms.TextBox textBox_SMTP_server;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label_email_From;
        private System.Windows.Forms.TextBox textBox_email_From;
        private AvailableFieldsList availablefieldlist;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBox_email_CC;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox_email_BCC;
        private System.Windows.Forms.Label label_email_CC;
        private System.Windows.Forms.TextBox textBox_email_To;
        private System.Windows.Forms.Label label_email_To;
        private System.Windows.Forms.TextBox textBox_email_Subject;
        /// <summary>
        /// The address or subject box that last lost focus. It stays null until one of those boxes
        /// has been left, and while it is null, picking a field does nothing.
        /// </summary>
        private System.Windows.Forms.TextBox activefield;

        public ConfigActionEmailForward()
        {

            InitializeComponent();

        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBox_use_SSL = new System.Windows.Forms.CheckBox();
            this.checkBox_use_default_port = new System.Windows.Forms.CheckBox();
            this.label_SMTP_port = new System.Windows.Forms.Label();
            this.numericUpDown_SMTP_port = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.label_SMTP_password = new System.Windows.Forms.Label();
            this.label_SMTP_server = new System.Windows.Forms.Label();
            this.textBox_SMTP_password = new System.Windows.Forms.TextBox();
            this.textBox_SMTP_user_name = new System.Windows.Forms.TextBox();
            this.textBox_SMTP_server = new System.Windows.Forms.TextBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.availablefieldlist = new EmailAndParser.Actions.AvailableFieldsList();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label_email_From = new System.Windows.Forms.Label();
            this.textBox_email_To = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox_email_Subject = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_email_BCC = new System.Windows.Forms.TextBox();
            this.label_email_CC = new System.Windows.Forms.Label();
            this.textBox_email_CC = new System.Windows.Forms.TextBox();
            this.label_email_To = new System.Windows.Forms.Label();
            this.textBox_email_From = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_SMTP_port)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBox_use_SSL);
            this.groupBox1.Controls.Add(this.checkBox_use_default_port);
            this.groupBox1.Controls.Add(this.label_SMTP_port);
            this.groupBox1.Controls.Add(this.numericUpDown_SMTP_port);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label_SMTP_password);
            this.groupBox1.Controls.Add(this.label_SMTP_server);
            this.groupBox1.Controls.Add(this.textBox_SMTP_password);
            this.groupBox1.Controls.Add(this.textBox_SMTP_user_name);
            this.groupBox1.Controls.Add(this.textBox_SMTP_server);
            this.groupBox1.Controls.Add(this.pictureBox3);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(688, 86);
            this.groupBox1.TabIndex = 82;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Базовые параметры SMTP";
            // 
            // checkBox_use_SSL
            // 
            this.checkBox_use_SSL.AutoSize = true;
            this.checkBox_use_SSL.Location = new System.Drawing.Point(289, 51);
            this.checkBox_use_SSL.Name = "checkBox_use_SSL";
            this.checkBox_use_SSL.Size = new System.Drawing.Size(105, 17);
            this.checkBox_use_SSL.TabIndex = 56;
            this.checkBox_use_SSL.Text = "Использовать SSL (465)";
            this.checkBox_use_SSL.UseVisualStyleBackColor = true;
            this.checkBox_use_SSL.CheckedChanged += new System.EventHandler(this.checkBox_use_SSL_CheckedChanged);
            // 
            // checkBox_use_default_port
            // 
            this.checkBox_use_default_port.AutoSize = true;
            this.checkBox_use_default_port.Checked = true;
            this.checkBox_use_default_port.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_use_default_port.Location = new System.Drawing.Point(381, 20);
            this.checkBox_use_default_port.Name = "checkBox_use_default_port";
            this.checkBox_use_default_port.Size = new System.Drawing.Size(58, 17);
            this.checkBox_use_default_port.TabIndex = 55;
            this.checkBox_use_default_port.Text = "Авто?";
            this.checkBox_use_default_port.UseVisualStyleBackColor = true;
            this.checkBox_use_default_port.CheckedChanged += new System.EventHandler(this.checkBox_use_default_port_CheckedChanged);
            // 
            // label_SMTP_port
            // 
            this.label_SMTP_port.AutoSize = true;
            this.label_SMTP_port.Location = new System.Drawing.Point(286, 21);
            this.label_SMTP_port.Name = "label_SMTP_port";
            this.label_SMTP_port.Size = new System.Drawing.Size(26, 13);
            this.label_SMTP_port.TabIndex = 54;
            this.label_SMTP_port.Text = "Port";
            // 
            // numericUpDown_SMTP_port
            // 
            this.numericUpDown_SMTP_port.Enabled = false;
            this.numericUpDown_SMTP_port.Location = new System.Drawing.Point(318, 18);
            this.numericUpDown_SMTP_port.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDown_SMTP_port.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_SMTP_port.Name = "numericUpDown_SMTP_port";
            this.numericUpDown_SMTP_port.Size = new System.Drawing.Size(57, 20);
            this.numericUpDown_SMTP_port.TabIndex = 53;
            this.numericUpDown_SMTP_port.Value = new decimal(new int[] {
            25,
            0,
            0,
            0});
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(470, 21);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 13);
            this.label7.TabIndex = 52;
            this.label7.Text = "User";
            // 
            // label_SMTP_password
            // 
            this.label_SMTP_password.AutoSize = true;
            this.label_SMTP_password.Location = new System.Drawing.Point(446, 52);
            this.label_SMTP_password.Name = "label_SMTP_password";
            this.label_SMTP_password.Size = new System.Drawing.Size(53, 13);
            this.label_SMTP_password.TabIndex = 51;
            this.label_SMTP_password.Text = "Password";
            // 
            // label_SMTP_server
            // 
            this.label_SMTP_server.AutoSize = true;
            this.label_SMTP_server.Location = new System.Drawing.Point(18, 22);
            this.label_SMTP_server.Name = "label_SMTP_server";
            this.label_SMTP_server.Size = new System.Drawing.Size(38, 13);
            this.label_SMTP_server.TabIndex = 50;
            this.label_SMTP_server.Text = "Server";
            // 
            // textBox_SMTP_password
            // 
            this.textBox_SMTP_password.Location = new System.Drawing.Point(505, 49);
            this.textBox_SMTP_password.Name = "textBox_SMTP_password";
            this.textBox_SMTP_password.PasswordChar = '*';
            this.textBox_SMTP_password.Size = new System.Drawing.Size(174, 20);
            this.textBox_SMTP_password.TabIndex = 49;
            // 
            // textBox_SMTP_user_name
            // 
            this.textBox_SMTP_user_name.Location = new System.Drawing.Point(505, 18);
            this.textBox_SMTP_user_name.Name = "textBox_SMTP_user_name";
            this.textBox_SMTP_user_name.Size = new System.Drawing.Size(174, 20);
            this.textBox_SMTP_user_name.TabIndex = 48;
            // 
            // textBox_SMTP_server
            // 
            this.textBox_SMTP_server.Location = new System.Drawing.Point(62, 18);
            this.textBox_SMTP_server.Name = "textBox_SMTP_server";
            this.textBox_SMTP_server.Size = new System.Drawing.Size(202, 20);
            this.textBox_SMTP_server.TabIndex = 47;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::EmailAndParser.Properties.Resources.server;
            this.pictureBox3.Location = new System.Drawing.Point(6, 0);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(16, 16);
            this.pictureBox3.TabIndex = 35;
            this.pictureBox3.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.groupBox2.Controls.Add(this.availablefieldlist);
            this.groupBox2.Controls.Add(this.pictureBox1);
            this.groupBox2.Controls.Add(this.label_email_From);
            this.groupBox2.Controls.Add(this.textBox_email_To);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.textBox_email_Subject);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.textBox_email_BCC);
            this.groupBox2.Controls.Add(this.label_email_CC);
            this.groupBox2.Controls.Add(this.textBox_email_CC);
            this.groupBox2.Controls.Add(this.label_email_To);
            this.groupBox2.Controls.Add(this.textBox_email_From);
            this.groupBox2.Location = new System.Drawing.Point(9, 105);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(688, 262);
            this.groupBox2.TabIndex = 83;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Email";
            // 
            // availablefieldlist
            // 
            this.availablefieldlist.Location = new System.Drawing.Point(532, 19);
            this.availablefieldlist.Name = "availablefieldlist";
            this.availablefieldlist.Size = new System.Drawing.Size(150, 227);
            this.availablefieldlist.TabIndex = 86;
            this.availablefieldlist.AddFieldPlaceHolderCallback += new EmailAndParser.Actions.AvailableFieldsList.AddFieldPlaceHolder(this.AddFieldValue_callback);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::EmailAndParser.Properties.Resources.email_icon;
            this.pictureBox1.Location = new System.Drawing.Point(8, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.TabIndex = 57;
            this.pictureBox1.TabStop = false;
            // 
            // label_email_From
            // 
            this.label_email_From.AutoSize = true;
            this.label_email_From.Location = new System.Drawing.Point(281, 22);
            this.label_email_From.Name = "label_email_From";
            this.label_email_From.Size = new System.Drawing.Size(33, 13);
            this.label_email_From.TabIndex = 85;
            this.label_email_From.Text = "From";
            // 
            // textBox_email_To
            // 
            this.textBox_email_To.Location = new System.Drawing.Point(64, 19);
            this.textBox_email_To.Name = "textBox_email_To";
            this.textBox_email_To.Size = new System.Drawing.Size(200, 20);
            this.textBox_email_To.TabIndex = 84;
            this.textBox_email_To.Leave += new System.EventHandler(this.onfocusevent);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 77);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(46, 13);
            this.label3.TabIndex = 78;
            this.label3.Text = "Subject";
            // 
            // textBox_email_Subject
            // 
            this.textBox_email_Subject.Location = new System.Drawing.Point(64, 74);
            this.textBox_email_Subject.Name = "textBox_email_Subject";
            this.textBox_email_Subject.Size = new System.Drawing.Size(454, 20);
            this.textBox_email_Subject.TabIndex = 77;
            this.textBox_email_Subject.Text = "{inboxmessage:To}";
            this.textBox_email_Subject.Leave += new System.EventHandler(this.onfocusevent);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.SystemColors.GrayText;
            this.label2.Location = new System.Drawing.Point(281, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(31, 13);
            this.label2.TabIndex = 76;
            this.label2.Text = "BCC";
            // 
            // textBox_email_BCC
            // 
            this.textBox_email_BCC.Location = new System.Drawing.Point(318, 45);
            this.textBox_email_BCC.Name = "textBox_email_BCC";
            this.textBox_email_BCC.Size = new System.Drawing.Size(200, 20);
            this.textBox_email_BCC.TabIndex = 75;
            this.textBox_email_BCC.Leave += new System.EventHandler(this.onfocusevent);
            // 
            // label_email_CC
            // 
            this.label_email_CC.AutoSize = true;
            this.label_email_CC.ForeColor = System.Drawing.SystemColors.GrayText;
            this.label_email_CC.Location = new System.Drawing.Point(34, 48);
            this.label_email_CC.Name = "label_email_CC";
            this.label_email_CC.Size = new System.Drawing.Size(24, 13);
            this.label_email_CC.TabIndex = 74;
            this.label_email_CC.Text = "CC";
            // 
            // textBox_email_CC
            // 
            this.textBox_email_CC.Location = new System.Drawing.Point(64, 45);
            this.textBox_email_CC.Name = "textBox_email_CC";
            this.textBox_email_CC.Size = new System.Drawing.Size(200, 20);
            this.textBox_email_CC.TabIndex = 73;
            this.textBox_email_CC.Leave += new System.EventHandler(this.onfocusevent);
            // 
            // label_email_To
            // 
            this.label_email_To.AutoSize = true;
            this.label_email_To.Location = new System.Drawing.Point(35, 22);
            this.label_email_To.Name = "label_email_To";
            this.label_email_To.Size = new System.Drawing.Size(23, 13);
            this.label_email_To.TabIndex = 72;
            this.label_email_To.Text = "To";
            // 
            // textBox_email_From
            // 
            this.textBox_email_From.Location = new System.Drawing.Point(318, 19);
            this.textBox_email_From.Name = "textBox_email_From";
            this.textBox_email_From.Size = new System.Drawing.Size(200, 20);
            this.textBox_email_From.TabIndex = 71;
            this.textBox_email_From.Leave += new System.EventHandler(this.onfocusevent);
            // 
            // ConfigActionEmailForward
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "ConfigActionEmailForward";
            this.Size = new System.Drawing.Size(700, 370);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_SMTP_port)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Handles AddFieldPlaceHolderCallback from availablefieldlist. It inserts at the
        /// SelectionStart the target box kept when focus moved to the list. For example, with text
        /// "Re: " and the caret at 4, picking "to" gives "Re: {{to}}".
        /// </summary>
        public void AddFieldValue_callback(string field_name)
        {
            if (activefield == null)
                return;
            // For example, "to" becomes "{{to}}".
            string field_place_holder = "{{" + field_name + "}}";

            string current_text = activefield.Text;

            if (activefield.SelectionStart >= 0)
            {
                // Insert throws ArgumentOutOfRangeException when the index is past the end of the
                // text, so the caret position is checked first.
                if (activefield.SelectionStart <= current_text.Length)
                {
                    string new_text = current_text.Insert(activefield.SelectionStart, field_place_holder);
                    activefield.Text = new_text;
                }
            }
        }
        private void onfocusevent(object sender, System.EventArgs e)
        {

            // This is an exact type comparison, so a control derived from TextBox would not become
            // the target.
            if (sender.GetType() == typeof(TextBox))
            {
                activefield = sender as TextBox;
            }
        }
        /// <summary>
        /// A null action returns early and leaves the controls as they are. Assigning a port
        /// outside 1..65535 to the NumericUpDown throws.
        /// </summary>
        public void LoadAction(ActionEmailForward action_param)
        {
            if (action_param == null)
                return;

            textBox_SMTP_server.Text = action_param.SMTP_server;
            textBox_SMTP_user_name.Text = action_param.SMTP_user_name;
            textBox_SMTP_password.Text = action_param.SMTP_password;
            checkBox_use_default_port.Checked = action_param.SMTP_use_default_port;
            checkBox_use_SSL.Checked = action_param.SMTP_use_secure_login;
            numericUpDown_SMTP_port.Value = action_param.SMTP_server_port;

            textBox_email_From.Text = action_param.email_From;
            textBox_email_To.Text = action_param.email_To;
            textBox_email_BCC.Text = action_param.email_BCC;
            textBox_email_CC.Text = action_param.email_CC;
            textBox_email_Subject.Text = action_param.email_Subject;

            // Setting Checked raises CheckedChanged only when the value actually changes, so both
            // handlers are called directly to make sure the port box is right. If auto port is on,
            // this replaces the loaded port with 25 or 465.
            checkBox_use_SSL_CheckedChanged(null, null);
            checkBox_use_default_port_CheckedChanged(null, null);
            availablefieldlist.LoadAvailableFieldsFor(action_param);

        }

        /// <summary>
        /// Each call returns a fresh ActionEmailForward and leaves the loaded one untouched. Any
        /// members not shown on this control keep the new instance's defaults.
        /// </summary>
        public ActionEmailForward SaveAction()
        {
            ActionEmailForward action_param = new ActionEmailForward();

            action_param.SMTP_server = textBox_SMTP_server.Text;
            action_param.SMTP_user_name = textBox_SMTP_user_name.Text;
            action_param.SMTP_password = textBox_SMTP_password.Text;
            action_param.SMTP_use_default_port = checkBox_use_default_port.Checked;
            action_param.SMTP_use_secure_login = checkBox_use_SSL.Checked;
            // The NumericUpDown holds whole numbers from 1 to 65535, so the conversion to int
            // cannot overflow.
            action_param.SMTP_server_port = decimal.ToInt32(numericUpDown_SMTP_port.Value);

            action_param.email_From = textBox_email_From.Text;
            action_param.email_To = textBox_email_To.Text;
            action_param.email_BCC = textBox_email_BCC.Text;
            action_param.email_CC = textBox_email_CC.Text;
            action_param.email_Subject = textBox_email_Subject.Text;

            return action_param;

        }
        /// <summary>
        /// With auto checked, the port is forced to 465 for SSL or 25 otherwise, and the box is
        /// locked. Unchecking auto only unlocks the box and keeps the current value.
        /// </summary>
        private void checkBox_use_default_port_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBox_use_default_port.Checked)
            {
                if (checkBox_use_SSL.Checked)
                    numericUpDown_SMTP_port.Value = 465;
                else
                    numericUpDown_SMTP_port.Value = 25;

                numericUpDown_SMTP_port.Enabled = false;
            }
            else
                numericUpDown_SMTP_port.Enabled = true;
        }
        /// <summary>
        /// The port changes only while auto is checked, so a port the user typed in manual mode
        /// survives toggling SSL.
        /// </summary>
        private void checkBox_use_SSL_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBox_use_SSL.Checked)
            {
                if (checkBox_use_default_port.Checked)
                    numericUpDown_SMTP_port.Value = 465;
            }
            if (!checkBox_use_SSL.Checked)
            {
                if (checkBox_use_default_port.Checked)
                    numericUpDown_SMTP_port.Value = 25;
            }
        }
        /// <summary>
        /// Reloads the placeholder list for another object without touching any other control.
        /// </summary>
        public void UpdateAvailableFieldList(Object parent_object)
        {
            availablefieldlist.LoadAvailableFieldsFor(parent_object);
        }
    }

}
