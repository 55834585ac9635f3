using System.Windows.Forms;
using EmailMachine.Actions;

namespace EmailAndParser.Actions
{
    /// <summary>
    /// The email deleter has nothing to set: it deletes the email from the email source it came
    /// from.
    /// </summary>
    public class ConfigActionEmailDeleter : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private PictureBox pictureBoxIcon;
        private Label labelDescription;

        public ConfigActionEmailDeleter()
        {
            InitializeComponent();
        }

        public void LoadAction(ActionEmailDeleter action_to_be_loaded)
        {
        }

        public ActionEmailDeleter SaveAction()
        {
            return new ActionEmailDeleter();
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
            this.pictureBoxIcon = new PictureBox();
            this.labelDescription = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxIcon
            // 
            this.pictureBoxIcon.Image = global::EmailAndParser.Properties.Resources.email_icon;
            this.pictureBoxIcon.Location = new System.Drawing.Point(14, 8);
            this.pictureBoxIcon.Name = "pictureBoxIcon";
            this.pictureBoxIcon.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxIcon.TabStop = false;
            // 
            // labelDescription
            // 
            this.labelDescription.Location = new System.Drawing.Point(36, 8);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(640, 60);
            this.labelDescription.Text = "Deletes the email from the email source it came from. There is nothing to set.";
            // 
            // ConfigActionEmailDeleter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.pictureBoxIcon);
            this.Controls.Add(this.labelDescription);
            this.Name = "ConfigActionEmailDeleter";
            this.Size = new System.Drawing.Size(700, 370);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
