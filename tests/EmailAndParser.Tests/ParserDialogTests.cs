using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EmailAndParser.EmailParsers;
using EmailAndParser.EmailSources;
using EmailAndParser.EmailSources.EmailFilters;
using EmailMachine;
using EmailMachine.EmailParsers;
using EmailMachine.EmailSources;
using Xunit;

namespace EmailAndParser.Tests
{
    /// <summary>
    /// The dialogs of the sources, filters and parsers, driven through their controls.
    /// </summary>
    public class ParserDialogTests
    {
        static T Control<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        static void Click(object owner, string handler)
        {
            owner.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void EmailSourceDialogListsFoldersTestsAndKeepsIdAndFilters()
        {
            string root = Path.Combine(TestSupport.NewDataFolder(), "mailbox");
            Directory.CreateDirectory(Path.Combine(root, "Inbox"));
            File.WriteAllText(Path.Combine(root, "Inbox", "1.eml"), TestSupport.Eml("First", "one"));
            EmailSourceEmpty source = new EmailSourceEmpty { id = 7 };
            source.email_filters.Add(new EmailFilter { id = 8, name = "f", filters_email_from_the_email_source_id = 7 });

            using (EmailSourceDialog dialog = new EmailSourceDialog(source))
            {
                dialog.Show();
                Click(dialog, "buttonOK_Click");
                Assert.Null(dialog.resulting_email_source);
                Assert.True(dialog.Visible);

                Control<TextBox>(dialog, "textBoxName").Text = "Office";
                Control<TextBox>(dialog, "textBoxPSTPath").Text = root;
                Click(dialog, "buttonListFolders_Click");
                ComboBox folders = Control<ComboBox>(dialog, "comboBoxOutlookFolder");
                Assert.Equal(new object[] { "Inbox" }, folders.Items.Cast<object>());

                TextBox messages = Control<TextBox>(dialog, "textBoxMessages");
                folders.Text = "Archive";
                Click(dialog, "buttonTest_Click");
                Assert.Contains("Test failed: Error finding outlook folder with name: Archive", messages.Text);
                folders.Text = "Inbox";
                Click(dialog, "buttonTest_Click");
                Assert.EndsWith("Test succeeded." + Environment.NewLine, messages.Text);

                Click(dialog, "buttonOK_Click");
                EmailSourceOutlookFolder result = Assert.IsType<EmailSourceOutlookFolder>(dialog.resulting_email_source);
                Assert.Equal(new object[] { 7, "Office", root, "Inbox", 8 }, new object[] { result.id, result.email_address, result.PST_file_path, result.outlook_folder, result.email_filters[0].id });
            }
        }

        [Fact]
        public void EmailFilterDialogSavesNameAndScriptUnderTheSameSource()
        {
            EmailFilter filter = new EmailFilter { id = 4, enabled = false, filters_email_from_the_email_source_id = 3, name = "old", script = "x" };
            using (EmailFilterDialog dialog = new EmailFilterDialog(filter, new EmailSourceEmpty { id = 3, email_address = "Office" }))
            {
                Control<TextBox>(dialog, "textBoxName").Text = "Invoices";
                Control<TextBox>(dialog, "textBoxScript").Text = "class F {}";
                Click(dialog, "buttonOK_Click");
                EmailFilter result = dialog.resulting_email_filter;
                Assert.Equal(new object[] { 4, false, 3, "Invoices", "class F {}" }, new object[] { result.id, result.enabled, result.filters_email_from_the_email_source_id, result.name, result.script });
                Assert.Equal("old", filter.name);
            }
        }

        [Fact]
        public void RuleDialogRefusesAnEmptyOrTakenFieldName()
        {
            using (RuleDialogSimple dialog = new RuleDialogSimple(null, new List<string> { "order" }))
            {
                Click(dialog, "buttonOK_Click");
                Assert.Null(dialog.resulting_field_rule);
                Control<TextBox>(dialog, "textBoxFieldName").Text = "Order";
                Click(dialog, "buttonOK_Click");
                Assert.Null(dialog.resulting_field_rule);
                Assert.Contains("already has a field named 'Order'", Control<Label>(dialog, "labelError").Text);

                Control<TextBox>(dialog, "textBoxFieldName").Text = "total";
                Control<TextBox>(dialog, "textBoxStartDelimiter").Text = "Total: ";
                Click(dialog, "buttonOK_Click");
                EmailParserSimple.FieldRule rule = dialog.resulting_field_rule;
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.Equal("Start Delimiter: [Text] 'Total: ', End Delimiter: End-of-Line", rule.ToString());
            }
        }

        [Fact]
        public void NewScriptParserStartsWithTheSampleAndItsPreviewShowsTheFields()
        {
            TestSupport.NewDataFolder();
            State.testing_parameters.email = null;
            EmailSourceEmpty source = new EmailSourceEmpty { id = 1, email_address = "Office" };
            source.email_filters.Add(new EmailFilter { id = 2, name = "Invoices", filters_email_from_the_email_source_id = 1 });
            State.email_sources.Add(source);

            using (EmailParserDialog dialog = new EmailParserDialog(new EmailParserEmpty { id = 5, name = "p" }))
            {
                // The filter is listed twice: apply (2) and do not apply (-2).
                Main.IconComboBox applied_to = Control<Main.IconComboBox>(dialog, "iconComboBox1");
                Assert.Equal(3, applied_to.Items.Count);
                applied_to.SelectedValue = -2;
                Control<ComboBox>(dialog, "comboBoxParserType").SelectedIndex = 2;
                Click(dialog, "buttonOK_Click");
                EmailParserScript parser = Assert.IsType<EmailParserScript>(dialog.resulting_email_parser);
                Assert.Equal(new object[] { 5, "p", -2 }, new object[] { parser.id, parser.name, parser.applied_to_emails_from_emailsource_or_filter_id });

                using (TestEmailParserDialog preview = new TestEmailParserDialog(parser, TestSupport.Email("Invoice 7", "Order number: 1234")))
                {
                    ListView fields = Control<ListView>(preview, "listViewFields");
                    Assert.Equal(new[] { "subject_upper_case", "INVOICE 7", "order_number", "1234" },
                        new[] { fields.Items[0].Text, fields.Items[0].SubItems[1].Text, fields.Items[1].Text, fields.Items[1].SubItems[1].Text });
                    Assert.Contains("Parsed: Invoice 7", Control<TextBox>(preview, "textBoxMessages").Text);
                }
            }
        }

        [Fact]
        public void EmailEditorFillsTheFieldsAnEmailHasWhenOneIsMissing()
        {
            // The email has no "to" pair; the fields after it are still shown.
            using (Main.EmailEditor editor = new Main.EmailEditor())
            {
                editor.LoadWithEmailSourceEmail(TestSupport.Email("Invoice 7", "Order number: 1234"));
                Func<string, string> box = name => editor.Controls.Find(name, true)[0].Text;
                Assert.Equal(new[] { "", "alice@example.com", "Invoice 7", "Order number: 1234" },
                    new[] { box("textBox_headersToEmail"), box("textBox_headersFromName"), box("textBox_headersSubject"), box("textBox_headersBody") });
            }
        }
    }
}
