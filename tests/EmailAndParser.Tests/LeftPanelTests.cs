using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using EmailAndParser.Main;
using EmailMachine;
using EmailMachine.Actions;
using EmailMachine.EmailSources;
using Xunit;

namespace EmailAndParser.Tests
{
    public class LeftPanelTests
    {
        static T Private<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        static void Click(LeftPanel panel, string handler, int selected_id)
        {
            ListView list = Private<ListView>(panel, "lst_EmailAndParsers");
            list.SelectedItems.Clear();
            list.Items.Find(selected_id.ToString(), false)[0].Selected = true;
            panel.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(panel, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void LicenceLabelShowsTheTrialDaysLeft()
        {
            TestSupport.NewDataFolder();
            using (LeftPanel panel = new LeftPanel())
            {
                panel.Refresh();
                Assert.Contains("Expira en 30 dias", Private<Control>(panel, "lbl_ApplicationLicenseStatus").Text);
            }
        }

        [Fact]
        public void SelectedItemsMoveAndAreDisabledWithTheirFilters()
        {
            TestSupport.NewDataFolder();
            EmailSourceEmpty source = new EmailSourceEmpty { id = 1, email_address = "first" };
            source.email_filters.Add(new EmailFilter { id = 2, name = "filter", filters_email_from_the_email_source_id = 1 });
            State.email_sources.Add(source);
            State.email_sources.Add(new EmailSourceEmpty { id = 3, email_address = "second" });
            ActionEmpty first = new ActionEmpty { id = 4, name = "a" }, second = new ActionEmpty { id = 5, name = "b" };
            State.actions.AddRange(new ActionBase[] { first, second });

            using (Form form = new Form())
            using (LeftPanel panel = new LeftPanel())
            {
                form.Controls.Add(panel);
                form.Show();
                panel.Refresh();
                Click(panel, "moveUpActionButton_Click", 5);
                Assert.Equal(new ActionBase[] { second, first }, State.actions);
                Click(panel, "moveDownActionButton_Click", 1);
                Assert.Equal(new[] { "second", "first" }, State.email_sources.ConvertAll(s => s.email_address));

                Click(panel, "desactivarElementoToolStripMenuItem_Click", 1);
                Assert.False(source.enabled);
                Assert.False(source.email_filters[0].enabled);
                Click(panel, "activarElementoToolStripMenuItem_Click", 1);
                Assert.True(source.email_filters[0].enabled);
                // Each refresh replaces the rows: 2 sources, 1 filter, 2 actions and the 3 placeholder rows.
                Assert.Equal(8, Private<ListView>(panel, "lst_EmailAndParsers").Items.Count);
            }
        }

        [Fact]
        public void MainWindowStaysOpenDuringARunAndHidesTheMarkerWhenItEnds()
        {
            TestSupport.NewDataFolder();
            State.actions.Add(new ActionRunShellCommand { id = 1, name = "slow", shell_command = "sleep 1", run_condition = ActionBase.RunCondition.BeforeAnyEmailIsProcessed });
            State.SaveConfiguration();

            using (MainForm form = new MainForm())
            {
                form.Show();
                ToolStripButton run_button = Private<ToolStripButton>(form, "run_button");
                Control marker = Private<Control>(Private<LeftPanel>(form, "left_panel"), "animation");
                run_button.PerformClick();
                form.Close();
                Assert.True(form.Visible);
                DateTime limit = DateTime.Now.AddSeconds(20);
                while (!run_button.Enabled && DateTime.Now < limit)
                    Application.DoEvents();
                Assert.True(run_button.Enabled);
                Assert.False(marker.Visible);

                File.Delete(State.ConfigurationFilePath());
                form.Close();
                Assert.False(form.Visible);
                Assert.True(File.Exists(State.ConfigurationFilePath()));
            }
        }
    }
}
