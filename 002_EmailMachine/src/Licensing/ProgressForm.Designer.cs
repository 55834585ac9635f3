namespace Licensing {
    internal class ProgressForm : System.Windows.Forms.UserControl {
		private System.Windows.Forms.Label messageLabel;
		private System.Windows.Forms.ProgressBar progressBar;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		internal ProgressForm()
		{
			InitializeComponent();
			
		}

		internal ProgressForm(string message, int value, int maximum)
			: this()
		{
            //never trust the user to provide values that are larger than maximum
            if (value > maximum)
            {
                value = maximum;
            }

            //never trust the user to provide values that are smaller than minimum
            if (value < 0)
            {
                value = 0;
            }

			
			messageLabel.Text = message;
			
			//sets maximum and minimum for total number of steps
			progressBar.Minimum = 0;
			progressBar.Maximum = maximum;
			progressBar.Value = value;
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null)) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.messageLabel = new System.Windows.Forms.Label();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();

			this.messageLabel.Anchor = (( (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.messageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.messageLabel.Location = new System.Drawing.Point(9, 10);
			this.messageLabel.Name = StringTable.GetString(20993);
			this.messageLabel.Size = new System.Drawing.Size(179, 34);
			this.messageLabel.TabIndex = 0;
			this.messageLabel.Text = StringTable.GetString(21014);
			this.messageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.progressBar.Anchor = (( (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.progressBar.Location = new System.Drawing.Point(9, 45);
			this.progressBar.Name = StringTable.GetString(21025);
			this.progressBar.Size = new System.Drawing.Size(179, 20);
			this.progressBar.TabIndex = 1;

			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.messageLabel);
			this.Name = StringTable.GetString(21032);
			this.Size = new System.Drawing.Size(201, 78);
			this.ResumeLayout(false);
		}
	}
}
