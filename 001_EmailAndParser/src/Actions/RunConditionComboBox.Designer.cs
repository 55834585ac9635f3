namespace EmailAndParser.Actions
{
    partial class RunConditionComboBox
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RunConditionComboBox));
            this.combo_box = new EmailAndParser.Main.IconComboBox();
            this.image_list = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // combo_box
            // 
            this.combo_box.AutoSize = true;
            this.combo_box.Dock = System.Windows.Forms.DockStyle.Fill;
            this.combo_box.Location = new System.Drawing.Point(0, 0);
            this.combo_box.Name = "combo_box";
            this.combo_box.SelectedText = "";
            this.combo_box.SelectedValue = 0;
            this.combo_box.Size = new System.Drawing.Size(236, 32);
            this.combo_box.TabIndex = 1;
            this.combo_box.SelectionChanged += new EmailAndParser.Main.IconComboBox.SelectionChangedHandler(this.combo_box_SelectionChanged);
            // 
            // image_list
            // 
            this.image_list.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("image_list.ImageStream")));
            this.image_list.TransparentColor = System.Drawing.Color.Transparent;
            this.image_list.Images.SetKeyName(0, "lightning.png");
            this.image_list.Images.SetKeyName(1, "thumb_up.png");
            this.image_list.Images.SetKeyName(2, "flag_green.png");
            this.image_list.Images.SetKeyName(3, "flag_red.png");
            // 
            // RunConditionComboBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.combo_box);
            this.Name = "RunConditionComboBox";
            this.Size = new System.Drawing.Size(236, 32);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private EmailAndParser.Main.IconComboBox combo_box;
        private System.Windows.Forms.ImageList image_list;
    }
}
