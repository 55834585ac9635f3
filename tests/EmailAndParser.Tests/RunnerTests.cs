using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EmailMachine;
using EmailMachine.Actions;
using EmailMachine.EmailParsers;
using EmailMachine.EmailSources;
using Xunit;
using Expression = EmailMachine.EmailParsers.EmailParserExpMatch.FieldExpression;

namespace EmailAndParser.Tests
{
    public class RunnerTests
    {
        readonly string folder = TestSupport.NewDataFolder();
        readonly string output;
        readonly List<string> messages = new List<string>();
        readonly List<Email> shown_emails = new List<Email>();
        readonly EmailSourceOutlookFolder source;
        readonly EmailFilter filter;
        readonly EmailParserExpMatch parser;

        public RunnerTests()
        {
            output = Path.Combine(folder, "out.txt");
            string inbox = Path.Combine(folder, "mailbox", "Inbox");
            Directory.CreateDirectory(inbox);
            File.WriteAllText(Path.Combine(inbox, "1.eml"), TestSupport.Eml("invoice 1", "Total: 75"));
            File.WriteAllText(Path.Combine(inbox, "2.eml"), TestSupport.Eml("newsletter", "Total: 20"));

            source = new EmailSourceOutlookFolder { id = 1, email_address = "Inbox", PST_file_path = Path.Combine(folder, "mailbox"), outlook_folder = "Inbox" };
            filter = new EmailFilter
            {
                id = 2, name = "invoices", filters_email_from_the_email_source_id = 1,
                script = "public class F : EmailAndParser.ScriptingInterface.ScriptBasedEmailFilter { public override bool FilterEmail(System.Net.Mail.MailMessage m) { return m.Subject.Contains(\"invoice\"); } }"
            };
            source.email_filters.Add(filter);
            parser = new EmailParserExpMatch { id = 3, name = "total", applied_to_emails_from_emailsource_or_filter_id = 2 };
            parser.field_expressions.Add(new Expression { field_name = "total", expression = @"Total: (?<total>\d+)", expression_type = Expression.ExpressionType.regular_expression });
            State.email_sources.Add(source);
            State.email_parsers.Add(parser);
        }

        ActionTXT Txt(int id, string text, ActionBase.RunCondition condition, int linked_id)
        {
            ActionTXT action = new ActionTXT { id = id, name = "txt " + id, TXT_file_path = output, text_template = text, run_condition = condition, apply_to_output_from_id = linked_id };
            State.actions.Add(action);
            return action;
        }

        string[] Run()
        {
            OutputHandler output_handler = new OutputHandler();
            output_handler.notify_message = (msg, type, table, email) =>
            {
                messages.Add(msg);
                if (type == OutputHandler.MessageType.email_body) shown_emails.Add(email);
            };
            State.RunEmailMachine(output_handler);
            return File.Exists(output) ? File.ReadAllLines(output) : new string[0];
        }

        [Fact]
        public void FilteredParsedEmailReachesTheActionOnce()
        {
            Txt(4, "{{subject}}: {{total}}", ActionBase.RunCondition.WhenFieldsAndEmailsAreAvailableFromEmailParser, 3);
            Txt(5, "not an invoice: {{subject}}", ActionBase.RunCondition.WhenEmailsAreAvailableFromThisEmailSource, -2);
            Assert.Equal(new[] { "invoice 1: 75", "not an invoice: newsletter" }, Run());
            Assert.Equal(new[] { "invoice 1", "newsletter" }, shown_emails.Select(e => TestSupport.Values(e, "subject").Single()).OrderBy(s => s));
            Assert.Equal(2, Run().Length);
            Assert.All(source.email_storage.Emails, e => Assert.True(e.Processed));
            Assert.Single(source.email_storage.Emails, e => e.Events.Contains("total = 75"));
        }

        [Fact]
        public void ChainedActionsFollowSuccessOrFailure()
        {
            Txt(4, "{{total}}", ActionBase.RunCondition.WhenFieldsAndEmailsAreAvailableFromEmailParser, 3);
            ActionTXT failing = Txt(5, "x", ActionBase.RunCondition.WhenFieldsAndEmailsAreAvailableFromEmailParser, 3);
            failing.TXT_file_path = Path.Combine(folder, "no such folder", "x.txt");
            Txt(6, "after success", ActionBase.RunCondition.AfterThisActionSuccessfullyRuns, 4);
            Txt(7, "after failure of 4", ActionBase.RunCondition.AfterThisActionFails, 4);
            Txt(8, "after failure of 5", ActionBase.RunCondition.AfterThisActionFails, 5);
            Assert.Equal(new[] { "75", "after success", "after failure of 5" }, Run());
        }

        [Fact]
        public void BeforeAndAfterActionsRunOncePerRun()
        {
            Txt(4, "start", ActionBase.RunCondition.BeforeAnyEmailIsProcessed, 0);
            Txt(5, "end", ActionBase.RunCondition.AfterAllEmailsAreProcessed, 0);
            Txt(6, "{{subject}}", ActionBase.RunCondition.WhenEmailsAreAvailableFromThisEmailSource, 1);
            Assert.Equal(new[] { "start", "invoice 1", "newsletter", "end" }, Run().Where(l => l != "").Take(4));
            Assert.Equal(new[] { "start", "invoice 1", "newsletter", "end", "start", "end" }, Run());
        }

        [Fact]
        public void DisabledItemsAreSkipped()
        {
            Txt(4, "{{total}}", ActionBase.RunCondition.WhenFieldsAndEmailsAreAvailableFromEmailParser, 3);
            Txt(5, "{{subject}}", ActionBase.RunCondition.WhenEmailsAreAvailableFromThisEmailSource, 1).enabled = false;
            parser.enabled = false;
            Assert.Empty(Run());
            parser.enabled = true;
            filter.enabled = false;
            File.Delete(source.EmailStorageFilePath());
            source.DeleteEmailStorage();
            Assert.Empty(Run());
            filter.enabled = true;
            source.enabled = false;
            source.DeleteEmailStorage();
            Assert.Empty(Run());
            source.enabled = true;
            Assert.Equal(new[] { "75" }, Run());
        }

        [Fact]
        public void ConfigurationIsSavedAndLoadedBack()
        {
            Txt(4, "{{total}}\\n", ActionBase.RunCondition.WhenFieldsAndEmailsAreAvailableFromEmailParser, 3).enabled = false;
            State.SaveConfiguration();
            State.email_sources.Clear();
            State.email_parsers.Clear();
            State.actions.Clear();
            State.LoadConfiguration();

            EmailSourceOutlookFolder loaded_source = Assert.IsType<EmailSourceOutlookFolder>(State.email_sources.Single());
            Assert.Equal(new object[] { 1, "Inbox", source.PST_file_path, "Inbox" }, new object[] { loaded_source.id, loaded_source.email_address, loaded_source.PST_file_path, loaded_source.outlook_folder });
            EmailFilter loaded_filter = loaded_source.email_filters.Single();
            Assert.Equal(new object[] { 2, 1, filter.script }, new object[] { loaded_filter.id, loaded_filter.filters_email_from_the_email_source_id, loaded_filter.script });
            EmailParserExpMatch loaded_parser = Assert.IsType<EmailParserExpMatch>(State.email_parsers.Single());
            Assert.Equal(2, loaded_parser.applied_to_emails_from_emailsource_or_filter_id);
            Assert.Equal(@"Total: (?<total>\d+)", loaded_parser.field_expressions.Single().expression);
            ActionTXT loaded_action = Assert.IsType<ActionTXT>(State.actions.Single());
            Assert.Equal(new object[] { 4, 3, ActionBase.RunCondition.WhenFieldsAndEmailsAreAvailableFromEmailParser, false, "{{total}}\\n" },
                new object[] { loaded_action.id, loaded_action.apply_to_output_from_id, loaded_action.run_condition, loaded_action.enabled, loaded_action.text_template });
        }

        [Fact]
        public void NothingRunsWhenTheTrialIsOver()
        {
            File.WriteAllLines(Path.Combine(folder, "trial.dat"), new[] { DateTime.Now.AddDays(-40).Ticks.ToString(), DateTime.Now.AddDays(-40).Ticks.ToString(), "1", "0" });
            Txt(4, "start", ActionBase.RunCondition.BeforeAnyEmailIsProcessed, 0);
            Assert.Empty(Run());
            Assert.Empty(source.email_storage.Emails);
            Assert.Contains(messages, m => m.Contains("trial"));
        }
    }
}
