using System;
using System.Threading;
using System.Windows.Forms;
using EmailMachine;

namespace EmailAndParser.Main
{
    /// <summary>
    /// The main window: the items on the left, the output on the right, and the Run button.
    /// </summary>
    public class MainForm : Form
    {
        private readonly LeftPanel left_panel = new LeftPanel();
        private readonly OutputPanel output_panel = new OutputPanel();
        private readonly ToolStripButton run_button = new ToolStripButton("Run");

        public MainForm()
        {
            Text = "EmailAndParser";
            Width = 1000;
            Height = 700;
            output_panel.Dock = DockStyle.Fill;
            left_panel.Dock = DockStyle.Left;
            left_panel.Width = 380;
            ToolStrip tool_strip = new ToolStrip();
            tool_strip.Items.Add(run_button);
            run_button.Click += run_button_Click;
            Controls.Add(output_panel);
            Controls.Add(left_panel);
            Controls.Add(tool_strip);
        }

        protected override void OnLoad(EventArgs e)
        {
            State.LoadConfiguration();
            left_panel.Refresh();
            base.OnLoad(e);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The window stays open while a Run is going (the Run button is disabled until it ends).
            if (!run_button.Enabled)
            {
                e.Cancel = true;
                return;
            }
            State.SaveConfiguration();
            base.OnFormClosing(e);
        }

        private void run_button_Click(object sender, EventArgs e)
        {
            run_button.Enabled = false;
            OutputHandler output_handler = new OutputHandler();
            output_handler.notify_message = output_panel.ShowMessage;
            output_handler.notify_running_item = left_panel.AnimateItem;
            new Thread(() =>
            {
                try
                {
                    State.RunEmailMachine(output_handler);
                }
                catch (Exception ex)
                {
                    output_panel.ShowMessage(ex.Message, OutputHandler.MessageType.error);
                }
                BeginInvoke(new MethodInvoker(() =>
                {
                    left_panel.Refresh();
                    left_panel.AnimateItem(0);
                    run_button.Enabled = true;
                }));
            }).Start();
        }
    }
}
