namespace EmailAndParser.Main
{
    partial class EmailEditor
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBox_headersBody = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBox_headersSubject = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBox_headersBccEmail = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_headersCcEmail = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox_headersToEmail = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox_headersFromName = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBox_headersBody
            // 
            this.textBox_headersBody.AcceptsReturn = true;
            this.textBox_headersBody.AcceptsTab = true;
            this.textBox_headersBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_headersBody.Location = new System.Drawing.Point(68, 131);
            this.textBox_headersBody.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.textBox_headersBody.Multiline = true;
            this.textBox_headersBody.Name = "textBox_headersBody";
            this.textBox_headersBody.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox_headersBody.Size = new System.Drawing.Size(406, 384);
            this.textBox_headersBody.TabIndex = 22;
            // 
            // label6
            // 
            this.label6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label6.Location = new System.Drawing.Point(3, 100);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(56, 25);
            this.label6.TabIndex = 21;
            this.label6.Text = "Subject";
            this.label6.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // textBox_headersSubject
            // 
            this.textBox_headersSubject.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBox_headersSubject.Location = new System.Drawing.Point(68, 106);
            this.textBox_headersSubject.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.textBox_headersSubject.Name = "textBox_headersSubject";
            this.textBox_headersSubject.Size = new System.Drawing.Size(406, 20);
            this.textBox_headersSubject.TabIndex = 20;
            // 
            // label7
            // 
            this.label7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label7.ForeColor = System.Drawing.SystemColors.GrayText;
            this.label7.Location = new System.Drawing.Point(3, 75);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(56, 25);
            this.label7.TabIndex = 19;
            this.label7.Text = "Bcc";
            this.label7.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // textBox_headersBccEmail
            // 
            this.textBox_headersBccEmail.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBox_headersBccEmail.Location = new System.Drawing.Point(68, 81);
            this.textBox_headersBccEmail.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.textBox_headersBccEmail.Name = "textBox_headersBccEmail";
            this.textBox_headersBccEmail.Size = new System.Drawing.Size(406, 20);
            this.textBox_headersBccEmail.TabIndex = 18;
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.ForeColor = System.Drawing.SystemColors.GrayText;
            this.label2.Location = new System.Drawing.Point(3, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 25);
            this.label2.TabIndex = 17;
            this.label2.Text = "Cc";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // textBox_headersCcEmail
            // 
            this.textBox_headersCcEmail.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBox_headersCcEmail.Location = new System.Drawing.Point(68, 56);
            this.textBox_headersCcEmail.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.textBox_headersCcEmail.Name = "textBox_headersCcEmail";
            this.textBox_headersCcEmail.Size = new System.Drawing.Size(406, 20);
            this.textBox_headersCcEmail.TabIndex = 16;
            // 
            // label3
            // 
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Location = new System.Drawing.Point(3, 25);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 25);
            this.label3.TabIndex = 15;
            this.label3.Text = "To";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // textBox_headersToEmail
            // 
            this.textBox_headersToEmail.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBox_headersToEmail.Location = new System.Drawing.Point(68, 31);
            this.textBox_headersToEmail.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.textBox_headersToEmail.Name = "textBox_headersToEmail";
            this.textBox_headersToEmail.Size = new System.Drawing.Size(406, 20);
            this.textBox_headersToEmail.TabIndex = 14;
            // 
            // label4
            // 
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Location = new System.Drawing.Point(3, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 25);
            this.label4.TabIndex = 13;
            this.label4.Text = "From";
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // textBox_headersFromName
            // 
            this.textBox_headersFromName.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBox_headersFromName.Location = new System.Drawing.Point(68, 6);
            this.textBox_headersFromName.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.textBox_headersFromName.Name = "textBox_headersFromName";
            this.textBox_headersFromName.Size = new System.Drawing.Size(406, 20);
            this.textBox_headersFromName.TabIndex = 12;
            this.textBox_headersFromName.TextChanged += new System.EventHandler(this.textBox_headersFromName_TextChanged);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13.09711F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 86.9029F));
            this.tableLayoutPanel3.Controls.Add(this.textBox_headersFromName, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.textBox_headersSubject, 1, 4);
            this.tableLayoutPanel3.Controls.Add(this.textBox_headersToEmail, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.textBox_headersCcEmail, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.textBox_headersBody, 1, 5);
            this.tableLayoutPanel3.Controls.Add(this.textBox_headersBccEmail, 1, 3);
            this.tableLayoutPanel3.Controls.Add(this.label4, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.label3, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.label2, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.label7, 0, 3);
            this.tableLayoutPanel3.Controls.Add(this.label6, 0, 4);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 6;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(480, 521);
            this.tableLayoutPanel3.TabIndex = 24;
            // 
            // EmailEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel3);
            this.Name = "EmailEditor";
            this.Size = new System.Drawing.Size(480, 521);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TextBox textBox_headersBody;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBox_headersSubject;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBox_headersBccEmail;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox_headersCcEmail;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBox_headersToEmail;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBox_headersFromName;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
    }
}
