using System.IO;
using System.Linq;
using System.Windows.Forms;
using EmailAndParser.Actions;
using EmailMachine;
using EmailMachine.Actions;
using EmailMachine.EmailSources;
using Xunit;

namespace EmailAndParser.Tests
{
    /// <summary>
    /// The action dialog and its parts. They create forms, so they need a display (xvfb-run).
    /// </summary>
    public class ActionDialogTests
    {
        static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).First();
        }

        static ActionBase PressOk(ActionDialog dialog)
        {
            dialog.Show();
            Find<Button>(dialog, "buttonOk").PerformClick();
            Application.DoEvents();
            return dialog.resulting_action;
        }

        [Fact]
        public void OkGivesBackTheActionThatWasLoaded()
        {
            TestSupport.NewDataFolder();
            State.actions.Add(new ActionTXT { id = 5, name = "first" });
            ActionMySQL action = new ActionMySQL { id = 9, name = "insert", server = "db", port = 3307, database = "mail", user_name = "u", password = "p", sql_sentence = "INSERT INTO t VALUES ({{subject}})", run_condition = ActionBase.RunCondition.AfterThisActionFails, apply_to_output_from_id = 5 };

            using (ActionDialog dialog = new ActionDialog(action))
            {
                ActionMySQL saved = Assert.IsType<ActionMySQL>(PressOk(dialog));
                Assert.Equal(new object[] { 9, "insert", "db", 3307, "mail", "u", "p", "INSERT INTO t VALUES ({{subject}})", ActionBase.RunCondition.AfterThisActionFails, 5 },
                             new object[] { saved.id, saved.name, saved.server, saved.port, saved.database, saved.user_name, saved.password, saved.sql_sentence, saved.run_condition, saved.apply_to_output_from_id });
            }
        }

        [Fact]
        public void AnEmptyNameKeepsTheDialogOpen()
        {
            TestSupport.NewDataFolder();
            using (ActionDialog dialog = new ActionDialog(new ActionTXT { id = 3, name = "" }))
            {
                Assert.Null(PressOk(dialog));
                Assert.True(dialog.Visible);
            }
        }

        [Fact]
        public void ScriptCalledActionsKeepTheLinkedIdNegated()
        {
            TestSupport.NewDataFolder();
            State.actions.Add(new ActionScript { id = 4, name = "script" });
            ActionTXT action = new ActionTXT { id = 6, name = "called", run_condition = ActionBase.RunCondition.WhenCalledByThisScriptAction, apply_to_output_from_id = -4 };

            using (ActionDialog dialog = new ActionDialog(action))
            {
                ActionBase saved = PressOk(dialog);
                Assert.Equal(ActionBase.RunCondition.WhenCalledByThisScriptAction, saved.run_condition);
                Assert.Equal(-4, saved.apply_to_output_from_id);
            }
        }

        [Fact]
        public void EachRunConditionHasAnEntry()
        {
            using (RunConditionComboBox box = new RunConditionComboBox())
            {
                Assert.Equal(ActionBase.RunCondition.NotSet, box.selected_run_condition);
                foreach (ActionBase.RunCondition condition in new[] { ActionBase.RunCondition.WhenFieldsAndEmailsAreAvailableFromEmailParser, ActionBase.RunCondition.WhenEmailsAreAvailableFromThisEmailSource, ActionBase.RunCondition.AfterThisActionSuccessfullyRuns, ActionBase.RunCondition.AfterThisActionFails, ActionBase.RunCondition.WhenCalledByThisScriptAction, ActionBase.RunCondition.BeforeAnyEmailIsProcessed, ActionBase.RunCondition.AfterAllEmailsAreProcessed })
                {
                    box.selected_run_condition = condition;
                    Assert.Equal(condition, box.selected_run_condition);
                }
            }
        }

        [Fact]
        public void EachBifurcatorConditionIsKept()
        {
            using (ConfigActionBifurcator panel = new ConfigActionBifurcator())
            {
                foreach (ActionBifurcator.BifurcatorCondition condition in System.Enum.GetValues(typeof(ActionBifurcator.BifurcatorCondition)))
                {
                    panel.LoadAction(new ActionBifurcator { left_side = "{{a}}", right_side = "1", condition = condition });
                    Assert.Equal(condition, panel.SaveAction().condition);
                }
            }
        }

        [Fact]
        public void APickedFieldIsInsertedAsAPlaceHolder()
        {
            TestSupport.NewDataFolder();
            State.email_sources.Add(new EmailSourceEmpty { id = 1, email_address = "box@example.com" });
            ActionTXT action = new ActionTXT { id = 2, name = "txt", run_condition = ActionBase.RunCondition.WhenEmailsAreAvailableFromThisEmailSource, apply_to_output_from_id = 1 };

            using (ActionDialog dialog = new ActionDialog(action))
            {
                dialog.Show();
                TreeView fields = Find<TreeView>(Find<ConfigActionTXT>(dialog, "editActionTXT1"), "treeFields");
                fields.SelectedNode = fields.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "subject");
                Find<Button>(fields.Parent, "buttonInsert").PerformClick();
                Assert.Equal("{{subject}}", Find<TextBox>(dialog, "textTextBody").Text);
            }
        }

        [Fact]
        public void TheTestDialogRunsTheActionOnTheTypedValues()
        {
            string folder = TestSupport.NewDataFolder();
            string file = Path.Combine(folder, "out.txt");
            ActionTXT action = new ActionTXT { id = 2, name = "txt", TXT_file_path = file, text_template = "S={{subject}}", text_file_encoding_index = 2, insert_line_break = false };
            State.FieldNameList fields = new State.FieldNameList { item_name = "box" };
            fields.field_names.Add("subject");

            using (TestActionDialog dialog = new TestActionDialog(action, new System.Collections.Generic.List<State.FieldNameList> { fields }))
            {
                dialog.Show();
                Find<DataGridView>(dialog, "gridFields").Rows[0].Cells[1].Value = "Hello";
                Find<Button>(dialog, "buttonRun").PerformClick();
                Assert.Equal("S=Hello", File.ReadAllText(file));
                Assert.Contains("successfully", Find<TextBox>(dialog, "textOutput").Text);
            }

            // With no test email set, a Save email action saves an empty message.
            State.testing_parameters.email = null;
            ActionEmailSaver saver = new ActionEmailSaver { id = 3, name = "save", save_emails_to = Path.Combine(folder, "{{subject}}") };
            using (TestActionDialog dialog = new TestActionDialog(saver, new System.Collections.Generic.List<State.FieldNameList> { fields }))
            {
                dialog.Show();
                Find<DataGridView>(dialog, "gridFields").Rows[0].Cells[1].Value = "saved";
                Find<Button>(dialog, "buttonRun").PerformClick();
                Assert.Single(Directory.GetFiles(Path.Combine(folder, "saved"), "*.eml"));
            }
        }
    }
}
