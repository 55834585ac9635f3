using System;
using System.Drawing;
using System.Windows.Forms;
using EmailMachine.EmailParsers;

namespace EmailAndParser.EmailParsers
{
    /// <summary>
    /// Panel with the C# script of a script-based parser. A new parser starts with the sample
    /// script.
    /// </summary>
    public class ConfigScriptParser : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private Label labelScript;
        private TextBox textBoxScript;

        public ConfigScriptParser()
        {
            InitializeComponent();
            this.textBoxScript.Text = ToWindowsNewLines(EmailAndParser.Properties.Resources.SampleScriptParser);
        }

        /// <summary>
        /// Shows the parser's script. A parser without a script keeps the sample.
        /// </summary>
        public void LoadEmailParser(EmailParserScript email_parser_to_load)
        {
            if (email_parser_to_load == null || string.IsNullOrEmpty(email_parser_to_load.script)) return;
            this.textBoxScript.Text = ToWindowsNewLines(email_parser_to_load.script);
        }

        public EmailParserScript Save()
        {
            EmailParserScript email_parser = new EmailParserScript();
            email_parser.script = this.textBoxScript.Text;
            return email_parser;
        }

        /// <summary>
        /// The multiline box breaks lines only at CR LF on Windows.
        /// </summary>
        private static string ToWindowsNewLines(string text)
        {
            return text.Replace("\r\n", "\n").Replace("\n", "\r\n");
        }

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
            this.labelScript = new Label();
            this.textBoxScript = new TextBox();
            this.SuspendLayout();
            //
            // labelScript
            //
            this.labelScript.Dock = DockStyle.Top;
            this.labelScript.Name = "labelScript";
            this.labelScript.Size = new Size(645, 20);
            this.labelScript.Text = "A public C# class deriving from ScriptBasedParser. Each name and value that ParseEmail returns becomes a field.";
            //
            // textBoxScript
            //
            this.textBoxScript.AcceptsReturn = true;
            this.textBoxScript.AcceptsTab = true;
            this.textBoxScript.Dock = DockStyle.Fill;
            this.textBoxScript.Font = new Font(FontFamily.GenericMonospace, 9F);
            this.textBoxScript.Multiline = true;
            this.textBoxScript.Name = "textBoxScript";
            this.textBoxScript.ScrollBars = ScrollBars.Both;
            this.textBoxScript.TabIndex = 0;
            this.textBoxScript.WordWrap = false;
            //
            // ConfigScriptParser
            //
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.textBoxScript);
            this.Controls.Add(this.labelScript);
            this.Name = "ConfigScriptParser";
            this.Size = new Size(645, 300);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
