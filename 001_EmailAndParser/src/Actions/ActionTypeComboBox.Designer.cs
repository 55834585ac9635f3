namespace EmailAndParser.Actions {
    
    partial class ActionTypeComboBox {
        
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if ((disposing && (this.components != null))) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActionTypeComboBox));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.iconComboBox1 = new EmailAndParser.Main.IconComboBox();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "excel.png");
            this.imageList1.Images.SetKeyName(1, "run_program.png");
            this.imageList1.Images.SetKeyName(2, "database.png");
            this.imageList1.Images.SetKeyName(3, "Email_add.png");
            this.imageList1.Images.SetKeyName(4, "text.png");
            this.imageList1.Images.SetKeyName(5, "email_go.png");
            this.imageList1.Images.SetKeyName(6, "email_delete.png");
            this.imageList1.Images.SetKeyName(7, "email_forward.png");
            this.imageList1.Images.SetKeyName(8, "email_attach.png");
            this.imageList1.Images.SetKeyName(9, "email.png");
            this.imageList1.Images.SetKeyName(10, "save_all.png");
            this.imageList1.Images.SetKeyName(11, "queue.png");
            this.imageList1.Images.SetKeyName(12, "shell.png");
            this.imageList1.Images.SetKeyName(13, "script.png");
            // 
            // iconComboBox1
            // 
            this.iconComboBox1.AutoSize = true;
            this.iconComboBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iconComboBox1.Location = new System.Drawing.Point(0, 0);
            this.iconComboBox1.Name = "iconComboBox1";
            this.iconComboBox1.SelectedText = "";
            this.iconComboBox1.SelectedValue = 0;
            this.iconComboBox1.Size = new System.Drawing.Size(377, 28);
            this.iconComboBox1.TabIndex = 0;
            this.iconComboBox1.SelectionChanged += new EmailAndParser.Main.IconComboBox.SelectionChangedHandler(this.iconComboBox1_SelectionChanged);
            // 
            // ActionTypeComboBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.iconComboBox1);
            this.Name = "ActionTypeComboBox";
            this.Size = new System.Drawing.Size(377, 28);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private EmailAndParser.Main.IconComboBox iconComboBox1;
        private System.Windows.Forms.ImageList imageList1;
    }
}
