namespace EmailAndParser.Actions
{
	partial class ConfigActionShellCommand
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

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

		private void InitializeComponent()
		{
			this.label_command = new System.Windows.Forms.Label();
			this.link_delay_tokens = new System.Windows.Forms.LinkLabel();
			this.shell_to_execute = new System.Windows.Forms.TextBox();
			this.available_fields = new AvailableFieldsList();
			this.label_fields_hint = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label_command
			// 
			this.label_command.AutoSize = true;
			this.label_command.Location = new System.Drawing.Point(4, 8);
			this.label_command.Name = "label_command";
			this.label_command.Size = new System.Drawing.Size(79, 13);
			this.label_command.TabIndex = 71;
			this.label_command.Text = "Command to run";
			// 
			// link_delay_tokens
			// 
			this.link_delay_tokens.AutoSize = true;
			this.link_delay_tokens.Location = new System.Drawing.Point(646, 357);
			this.link_delay_tokens.Name = "link_delay_tokens";
			this.link_delay_tokens.Size = new System.Drawing.Size(51, 13);
			this.link_delay_tokens.TabIndex = 70;
			this.link_delay_tokens.TabStop = true;
			this.link_delay_tokens.Text = "Details";
			this.link_delay_tokens.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.link_delay_tokens_LinkClicked);
			// 
			// shell_to_execute
			// 
			this.shell_to_execute.AcceptsReturn = true;
			this.shell_to_execute.AcceptsTab = true;
			this.shell_to_execute.BackColor = System.Drawing.Color.Black;
			this.shell_to_execute.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.shell_to_execute.ForeColor = System.Drawing.Color.White;
			this.shell_to_execute.Location = new System.Drawing.Point(7, 24);
			this.shell_to_execute.Multiline = true;
			this.shell_to_execute.Name = "shell_to_execute";
			this.shell_to_execute.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.shell_to_execute.Size = new System.Drawing.Size(468, 314);
			this.shell_to_execute.TabIndex = 67;
			// 
			// available_fields
			// 
			this.available_fields.Location = new System.Drawing.Point(485, 24);
			this.available_fields.Name = "available_fields";
			this.available_fields.Size = new System.Drawing.Size(205, 314);
			this.available_fields.TabIndex = 74;
			this.available_fields.AddFieldPlaceHolderCallback += new AvailableFieldsList.AddFieldPlaceHolder(this.AddFieldValue_callback);
			// 
			// label_fields_hint
			// 
			this.label_fields_hint.AutoSize = true;
			this.label_fields_hint.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.label_fields_hint.Location = new System.Drawing.Point(303, 349);
			this.label_fields_hint.Name = "label_fields_hint";
			this.label_fields_hint.Size = new System.Drawing.Size(172, 13);
			this.label_fields_hint.TabIndex = 75;
			this.label_fields_hint.Text = "Click a field to insert it";
			// 
			// ConfigActionShellCommand
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.label_fields_hint);
			this.Controls.Add(this.available_fields);
			this.Controls.Add(this.label_command);
			this.Controls.Add(this.link_delay_tokens);
			this.Controls.Add(this.shell_to_execute);
			this.Name = "ConfigActionShellCommand";
			this.Size = new System.Drawing.Size(700, 370);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label label_command;
		private System.Windows.Forms.LinkLabel link_delay_tokens;
		private System.Windows.Forms.TextBox shell_to_execute;
		private AvailableFieldsList available_fields;
		private System.Windows.Forms.Label label_fields_hint;
	}
}
