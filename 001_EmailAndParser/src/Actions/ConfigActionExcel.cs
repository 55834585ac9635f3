using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EmailMachine.Actions;

namespace EmailAndParser.Actions
{
    /// <summary>
    /// Appends a row to a sheet of an .xlsx file: one line of the box per column, A, B, C...
    /// </summary>
    public class ConfigActionExcel : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private PictureBox pictureBoxIcon;
        private Label labelFile;
        private TextBox textExcelFilePath;
        private Button btnBrowseExcel;
        private Label labelSheet;
        private TextBox textSheetName;
        private Label labelColumns;
        private TextBox textColumnValues;
        private AvailableFieldsList availableFieldsList;

        public ConfigActionExcel()
        {
            InitializeComponent();

            textSheetName.Text = new ActionExcel().sheet_name;
        }

        public void LoadAction(ActionExcel action_to_be_loaded)
        {
            // A null action leaves the controls unchanged.
            if (action_to_be_loaded == null) return;

            textExcelFilePath.Text = action_to_be_loaded.excel_file_path;
            textSheetName.Text = action_to_be_loaded.sheet_name;
            textColumnValues.Text = String.Join(Environment.NewLine, action_to_be_loaded.column_values ?? new List<string>());

            availableFieldsList.LoadAvailableFieldsFor(action_to_be_loaded);
        }

        public ActionExcel SaveAction()
        {
            ActionExcel action = new ActionExcel();
            action.excel_file_path = textExcelFilePath.Text;
            action.sheet_name = textSheetName.Text;
            // Each line is a column; empty lines between them are empty cells, those at the end
            // are dropped.
            action.column_values = new List<string>(textColumnValues.Text.Replace("\r\n", "\n").Split('\n'));
            while (action.column_values.Count > 0 && action.column_values[action.column_values.Count - 1].Length == 0)
                action.column_values.RemoveAt(action.column_values.Count - 1);
            return action;
        }

        public void AddFieldValue_callback(string field_name)
        {
            AvailableFieldsList.InsertPlaceHolder(textColumnValues, field_name);
        }

        public void UpdateAvailableFieldList(object parent_object)
        {
            availableFieldsList.LoadAvailableFieldsFor(parent_object);
        }

        private void btnBrowseExcel_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "Excel workbook (*.xlsx)|*.xlsx";
            saveFileDialog1.RestoreDirectory = true;
            // The file need not exist yet, and rows are appended, so there is nothing to overwrite.
            saveFileDialog1.CheckFileExists = false;
            saveFileDialog1.OverwritePrompt = false;
            saveFileDialog1.Title = "Select XLSX file";

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                textExcelFilePath.Text = saveFileDialog1.FileName;
            }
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
            this.labelFile = new Label();
            this.textExcelFilePath = new TextBox();
            this.btnBrowseExcel = new Button();
            this.labelSheet = new Label();
            this.textSheetName = new TextBox();
            this.labelColumns = new Label();
            this.textColumnValues = new TextBox();
            this.availableFieldsList = new AvailableFieldsList();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxIcon
            // 
            this.pictureBoxIcon.Image = global::EmailAndParser.Properties.Resources.excel;
            this.pictureBoxIcon.Location = new System.Drawing.Point(14, 5);
            this.pictureBoxIcon.Name = "pictureBoxIcon";
            this.pictureBoxIcon.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxIcon.TabStop = false;
            // 
            // labelFile
            // 
            this.labelFile.AutoSize = true;
            this.labelFile.Location = new System.Drawing.Point(36, 8);
            this.labelFile.Name = "labelFile";
            this.labelFile.Text = "XLSX file";
            // 
            // textExcelFilePath
            // 
            this.textExcelFilePath.Location = new System.Drawing.Point(14, 24);
            this.textExcelFilePath.Name = "textExcelFilePath";
            this.textExcelFilePath.Size = new System.Drawing.Size(329, 20);
            this.textExcelFilePath.TabIndex = 0;
            // 
            // btnBrowseExcel
            // 
            this.btnBrowseExcel.Location = new System.Drawing.Point(349, 24);
            this.btnBrowseExcel.Name = "btnBrowseExcel";
            this.btnBrowseExcel.Size = new System.Drawing.Size(75, 20);
            this.btnBrowseExcel.TabIndex = 1;
            this.btnBrowseExcel.Text = "Browse...";
            this.btnBrowseExcel.UseVisualStyleBackColor = true;
            this.btnBrowseExcel.Click += new EventHandler(this.btnBrowseExcel_Click);
            // 
            // labelSheet
            // 
            this.labelSheet.AutoSize = true;
            this.labelSheet.Location = new System.Drawing.Point(499, 8);
            this.labelSheet.Name = "labelSheet";
            this.labelSheet.Text = "Sheet:";
            // 
            // textSheetName
            // 
            this.textSheetName.Location = new System.Drawing.Point(502, 24);
            this.textSheetName.Name = "textSheetName";
            this.textSheetName.Size = new System.Drawing.Size(195, 20);
            this.textSheetName.TabIndex = 2;
            // 
            // labelColumns
            // 
            this.labelColumns.AutoSize = true;
            this.labelColumns.Location = new System.Drawing.Point(11, 56);
            this.labelColumns.Name = "labelColumns";
            this.labelColumns.Text = "Row to add, one line per column (A, B, C...):";
            // 
            // textColumnValues
            // 
            this.textColumnValues.AcceptsReturn = true;
            this.textColumnValues.Font = new System.Drawing.Font("Courier New", 9.75F);
            this.textColumnValues.Location = new System.Drawing.Point(14, 72);
            this.textColumnValues.Multiline = true;
            this.textColumnValues.Name = "textColumnValues";
            this.textColumnValues.ScrollBars = ScrollBars.Both;
            this.textColumnValues.Size = new System.Drawing.Size(482, 272);
            this.textColumnValues.TabIndex = 3;
            this.textColumnValues.WordWrap = false;
            // 
            // availableFieldsList
            // 
            this.availableFieldsList.Location = new System.Drawing.Point(502, 72);
            this.availableFieldsList.Name = "availableFieldsList";
            this.availableFieldsList.Size = new System.Drawing.Size(195, 272);
            this.availableFieldsList.TabIndex = 4;
            this.availableFieldsList.AddFieldPlaceHolderCallback += new AvailableFieldsList.AddFieldPlaceHolder(this.AddFieldValue_callback);
            // 
            // ConfigActionExcel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.pictureBoxIcon);
            this.Controls.Add(this.labelFile);
            this.Controls.Add(this.textExcelFilePath);
            this.Controls.Add(this.btnBrowseExcel);
            this.Controls.Add(this.labelSheet);
            this.Controls.Add(this.textSheetName);
            this.Controls.Add(this.labelColumns);
            this.Controls.Add(this.textColumnValues);
            this.Controls.Add(this.availableFieldsList);
            this.Name = "ConfigActionExcel";
            this.Size = new System.Drawing.Size(700, 370);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
