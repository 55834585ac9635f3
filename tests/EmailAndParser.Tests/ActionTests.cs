using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EmailMachine;
using EmailMachine.Actions;
using EmailMachine.EmailSources;
using MailBee.Mime;
using Xunit;

namespace EmailAndParser.Tests
{
    public class ActionTests
    {
        readonly string folder = TestSupport.NewDataFolder();
        readonly List<string> messages = new List<string>();

        T New<T>(T action, int id = 0) where T : ActionBase
        {
            action.id = id;
            action.name = typeof(T).Name;
            action.output_handler = new OutputHandler { notify_message = (msg, type, table, email) => messages.Add(type + ": " + msg) };
            State.actions.Add(action);
            return action;
        }

        // A TXT action run after the action with the given id, when it succeeds or when it fails
        // (or when a script calls it): its file shows whether and with which fields it ran.
        ActionTXT Marker(int after_id, ActionBase.RunCondition condition, string template = "{{subject}}")
        {
            return New(new ActionTXT { TXT_file_path = Path.Combine(folder, Guid.NewGuid() + ".txt"), text_template = template, apply_to_output_from_id = after_id, run_condition = condition }, State.actions.Count + 100);
        }

        static string Ran(ActionTXT marker) => File.Exists(marker.TXT_file_path) ? File.ReadAllText(marker.TXT_file_path) : null;

        static Email MakeEmail()
        {
            MailMessage msg = new MailMessage();
            msg.From.AsString = "alice@example.com";
            msg.To.AsString = "bob@example.com";
            msg.Subject = "Order 42 it's \"new\"";
            msg.BodyPlainText = "Order number: 42";
            msg.Attachments.Add(new byte[] { 1, 2, 3 }, "invoice.pdf");
            msg.Attachments.Add(new byte[] { 4 }, "notes.txt");
            MemoryStream ms = new MemoryStream();
            msg.SaveMessage(ms);
            Email email = new Email { Uid = "1", EmlFile = ms.ToArray() };
            foreach (string[] pair in new[] { new[] { "subject", msg.Subject }, new[] { "from", "alice@example.com" }, new[] { "amount", "150" },
                                              new[] { "item", "pen" }, new[] { "item", "ink" }, new[] { "price", "3" } })
                email.FieldValuePairs.Add(new FieldValuePair { FieldName = pair[0], FieldValue = pair[1] });
            return email;
        }

        [Fact]
        public void SendEmailReachesTheSmtpServerWithTheFieldsFilledIn()
        {
            using (LoopbackSmtpServer smtp = new LoopbackSmtpServer())
            {
                ActionSendEmail send = New(new ActionSendEmail { SMTP_server = "127.0.0.1", SMTP_server_port = smtp.Port, email_From = "robot@example.com",
                    email_To = "{{from}}", email_Subject = "Re: {{subject}}", email_Body = "Amount {{amount}}" });
                Assert.True(send.Run(MakeEmail()));
                MailMessage received = new MailMessage();
                received.LoadMessage(System.Text.Encoding.UTF8.GetBytes(smtp.messages.Single()));
                Assert.Equal("alice@example.com", received.To.AsString);
                Assert.Equal("Re: Order 42 it's \"new\"", received.Subject);
                Assert.Equal("Amount 150", received.BodyPlainText.Trim());
            }
        }

        [Fact]
        public void ForwardSendsTheOriginalEmailAttached()
        {
            using (LoopbackSmtpServer smtp = new LoopbackSmtpServer())
            {
                ActionEmailForward forward = New(new ActionEmailForward { SMTP_server = "localhost", SMTP_server_port = smtp.Port, email_From = "robot@example.com",
                    email_To = "carol@example.com", email_Subject = "Fwd: {{subject}}" });
                Assert.True(forward.Run(MakeEmail()));
                MailMessage received = new MailMessage();
                received.LoadMessage(System.Text.Encoding.UTF8.GetBytes(smtp.messages.Single()));
                Assert.Equal("Fwd: Order 42 it's \"new\"", received.Subject);
                MailMessage original = new MailMessage();
                Assert.True(original.LoadMessage(received.Attachments.Single().GetData()));
                Assert.Equal("Order 42 it's \"new\"", original.Subject);
                Assert.Equal(2, original.Attachments.Count);
            }
        }

        [Fact]
        public void SendFailureRunsTheFailureChain()
        {
            int closed_port;
            using (LoopbackSmtpServer smtp = new LoopbackSmtpServer()) closed_port = smtp.Port;
            ActionSendEmail send = New(new ActionSendEmail { SMTP_server = "127.0.0.1", SMTP_server_port = closed_port, email_From = "a@example.com", email_To = "b@example.com" }, 1);
            ActionTXT failed = Marker(1, ActionBase.RunCondition.AfterThisActionFails);
            Assert.False(send.Run(MakeEmail()));
            Assert.NotNull(Ran(failed));
            Assert.Contains(messages, m => m.StartsWith("error"));
        }

        [Fact]
        public void DeleterRemovesTheEmailAndTheNextRunDoesNotTakeItInAgain()
        {
            Directory.CreateDirectory(Path.Combine(folder, "mailbox", "Inbox"));
            File.WriteAllText(Path.Combine(folder, "mailbox", "Inbox", "1.eml"), TestSupport.Eml("Order 42", "Order number: 42"));
            EmailSourceOutlookFolder source = new EmailSourceOutlookFolder { id = 1, email_address = "inbox", PST_file_path = Path.Combine(folder, "mailbox"), outlook_folder = "Inbox" };
            State.email_sources.Add(source);
            New(new ActionEmailDeleter { apply_to_output_from_id = 1, run_condition = ActionBase.RunCondition.WhenEmailsAreAvailableFromThisEmailSource }, 2);
            ActionTXT after_delete = Marker(2, ActionBase.RunCondition.AfterThisActionSuccessfullyRuns);

            State.RunEmailMachine(new OutputHandler());
            State.RunEmailMachine(new OutputHandler());

            Assert.Equal("Order 42" + Environment.NewLine, Ran(after_delete));
            Email record = new EmailStorageContainer(source.EmailStorageFilePath()).Emails.Single();
            Assert.True(record.Processed);
            Assert.Null(record.EmlFile);
            Assert.Empty(record.FieldValuePairs);
        }

        [Fact]
        public void EmailSaverWritesTheEmlIntoTheFolderNamedByTheFields()
        {
            ActionEmailSaver saver = New(new ActionEmailSaver { save_emails_to = Path.Combine(folder, "from_{{from}}") });
            Email email = MakeEmail();
            Assert.True(saver.Run(email));
            string saved = Directory.GetFiles(Path.Combine(folder, "from_alice@example.com"), "*.eml").Single();
            Assert.Equal(email.EmlFile, File.ReadAllBytes(saved));
        }

        [Fact]
        public void AttachmentSaverSavesAllOrOnlyTheNamesThatMatchTheWildcard()
        {
            New(new ActionAttachmentSaver { save_email_attachments_to = Path.Combine(folder, "all") }).Run(MakeEmail());
            New(new ActionAttachmentSaver { save_email_attachments_to = Path.Combine(folder, "pdf"), save_only_attachments_with_the_following_wildcard = true, attachment_filter = "*.PDF; x?.doc" }).Run(MakeEmail());
            Assert.Equal(new[] { "invoice.pdf", "notes.txt" }, Directory.GetFiles(Path.Combine(folder, "all")).Select(Path.GetFileName).OrderBy(n => n));
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(folder, "pdf", "invoice.pdf")));
            Assert.Single(Directory.GetFiles(Path.Combine(folder, "pdf")));
        }

        [Fact]
        public void TxtAppendsTheTextInTheChosenEncodingWithOrWithoutLineBreak()
        {
            ActionTXT unicode = New(new ActionTXT { TXT_file_path = Path.Combine(folder, "u.txt"), text_template = @"S: {{subject}}\nA: {{amount}}", text_file_encoding_index = 1, insert_line_break = true });
            unicode.Run(MakeEmail());
            unicode.Run(MakeEmail());
            string line = "S: Order 42 it's \"new\"" + Environment.NewLine + "A: 150" + Environment.NewLine;
            Assert.Equal(new byte[] { 0xFF, 0xFE }, File.ReadAllBytes(unicode.TXT_file_path).Take(2));
            Assert.Equal(line + line, File.ReadAllText(unicode.TXT_file_path, System.Text.Encoding.Unicode));

            ActionTXT utf8 = New(new ActionTXT { TXT_file_path = Path.Combine(folder, "8.txt"), text_template = "{{amount}}", text_file_encoding_index = 2, insert_line_break = false });
            utf8.Run(MakeEmail());
            utf8.Run(MakeEmail());
            Assert.Equal(new byte[] { 0xEF, 0xBB, 0xBF, (byte)'1', (byte)'5', (byte)'0', (byte)'1', (byte)'5', (byte)'0' }, File.ReadAllBytes(utf8.TXT_file_path));
        }

        [Fact]
        public void ExcelAppendsARowWithTheFieldValues()
        {
            ActionExcel excel = New(new ActionExcel { excel_file_path = Path.Combine(folder, "book.xlsx"), column_values = new List<string> { "{{subject}}", "n={{amount}}" } });
            Assert.True(excel.Run(MakeEmail()));
            Assert.True(excel.Run(MakeEmail()));
            using (OfficeOpenXml.ExcelPackage package = new OfficeOpenXml.ExcelPackage(new FileInfo(excel.excel_file_path)))
            {
                OfficeOpenXml.ExcelWorksheet sheet = package.Workbook.Worksheets["Sheet1"];
                Assert.Equal(2, sheet.Dimension.End.Row);
                Assert.Equal("Order 42 it's \"new\"", sheet.Cells[2, 1].Value);
                Assert.Equal("n=150", sheet.Cells[2, 2].Value);
            }
        }

        const string mysql_connection = "Server=localhost;Database=emailandparser;User ID=emailandparser;Password=emailandparser";
        const string odbc_connection = "DSN=EmailAndParserPG;UID=emailandparser;PWD=emailandparser";

        static List<string> Query(System.Data.Common.DbConnection connection, string sql)
        {
            List<string> rows = new List<string>();
            using (connection)
            {
                connection.Open();
                System.Data.Common.DbCommand command = connection.CreateCommand();
                command.CommandText = sql;
                using (System.Data.Common.DbDataReader reader = command.ExecuteReader())
                    while (reader.HasRows && reader.Read())
                        rows.Add(reader[0] + "|" + reader[1]);
            }
            return rows;
        }

        [Fact]
        public void MySqlInsertsTheFieldValuesAsParameters()
        {
            Query(new MySqlConnector.MySqlConnection(mysql_connection), "DROP TABLE IF EXISTS action_test; CREATE TABLE action_test (subject VARCHAR(100), amount INT)");
            ActionMySQL mysql = New(new ActionMySQL { database = "emailandparser", user_name = "emailandparser", password = "emailandparser",
                sql_sentence = "INSERT INTO action_test (subject, amount) VALUES ({{subject}}, '{{amount}}')" });
            Assert.True(mysql.Run(MakeEmail()));
            mysql.sql_sentence = "INSERT INTO action_test (subject, amount) VALUES ('Re: {{subject}} ''{{amount}}''', 7)";
            Assert.True(mysql.Run(MakeEmail()));
            Assert.Equal(new[] { "Order 42 it's \"new\"|150", "Re: Order 42 it's \"new\" '150'|7" },
                Query(new MySqlConnector.MySqlConnection(mysql_connection), "SELECT subject, amount FROM action_test ORDER BY amount DESC"));
        }

        [Fact]
        public void OdbcInsertsTheFieldValuesAsParameters()
        {
            Query(new System.Data.Odbc.OdbcConnection(odbc_connection), "DROP TABLE IF EXISTS action_test; CREATE TABLE action_test (subject text, amount int)");
            ActionODBC odbc = New(new ActionODBC { connection_string = odbc_connection, sql_sentence = "INSERT INTO action_test (subject, amount) VALUES ({{subject}}, {{amount}})" });
            Assert.True(odbc.Run(MakeEmail()));
            Assert.Equal(new[] { "Order 42 it's \"new\"|150" }, Query(new System.Data.Odbc.OdbcConnection(odbc_connection), "SELECT subject, amount FROM action_test"));
        }

        [Fact]
        public void BadSqlFailsTheActionAndRunsItsFailureChain()
        {
            ActionODBC odbc = New(new ActionODBC { connection_string = odbc_connection, sql_sentence = "INSERT INTO no_such_table VALUES ({{subject}})" }, 1);
            ActionTXT succeeded = Marker(1, ActionBase.RunCondition.AfterThisActionSuccessfullyRuns);
            ActionTXT failed = Marker(1, ActionBase.RunCondition.AfterThisActionFails);
            Assert.False(odbc.Run(MakeEmail()));
            Assert.Null(Ran(succeeded));
            Assert.Equal("Order 42 it's \"new\"" + Environment.NewLine, Ran(failed));
            Assert.Contains(messages, m => m.StartsWith("error") && m.Contains("no_such_table"));
        }

        [Fact]
        public void RunProgramPassesTheQuotedFieldsAndReportsTheOutput()
        {
            ActionRunExternalProgram program = New(new ActionRunExternalProgram { program_path = "/bin/echo", parameters = "S={{subject}} A={{amount}}" });
            Assert.True(program.Run(MakeEmail()));
            Assert.Contains(messages, m => m.Trim() == "general: S=Order 42 it's \"new\" A=150");

            // A program that writes much to standard error before its output still finishes.
            program.program_path = "/bin/sh";
            program.parameters = "-c \"head -c 300000 /dev/zero 1>&2; echo done\"";
            System.Threading.Tasks.Task<bool> run = System.Threading.Tasks.Task.Run(() => program.Run(MakeEmail()));
            Assert.True(run.Wait(30000) && run.Result);
            Assert.Contains(messages, m => m.Trim() == "general: done");
        }

        [Fact]
        public void ShellCommandRunsWithTheQuotedFieldsAndFailsOnAnErrorExit()
        {
            ActionRunShellCommand shell = New(new ActionRunShellCommand { shell_command = "printf '%s|' {{subject}} {{amount}}" });
            Assert.True(shell.Run(MakeEmail()));
            Assert.Contains("general: Order 42 it's \"new\"|150|", messages);
            shell.shell_command = "exit 3";
            Assert.False(shell.Run(MakeEmail()));
        }

        [Fact]
        public void ScriptRunsAndCallsItsLinkedActions()
        {
            ActionScript script = New(new ActionScript { script = @"using System.Collections.Specialized;
using EmailAndParser.ScriptingInterface;
public class Sample : ScriptBasedAction
{
    public override bool RunAction(NameValueCollection fields)
    {
        Print(""script saw "" + fields[""amount""]);
        return RunLinkedActions();
    }
}" }, 1);
            ActionTXT linked = Marker(-1, ActionBase.RunCondition.WhenCalledByThisScriptAction, "{{amount}}");
            Assert.True(script.Run(MakeEmail()));
            Assert.Contains("general: script saw 150", messages);
            Assert.Equal("150" + Environment.NewLine, Ran(linked));
        }

        [Fact]
        public void ScriptCompileErrorIsReportedAndFails()
        {
            ActionScript script = New(new ActionScript { script = "public class Broken : {" });
            Assert.False(script.Run(MakeEmail()));
            Assert.Contains(messages, m => m.StartsWith("error: Compiler errors:"));
        }

        [Fact]
        public void BifurcatorRunsTheChainOfItsNumericOrTextCondition()
        {
            ActionBifurcator bifurcator = New(new ActionBifurcator { left_side = "{{amount}}", condition = ActionBifurcator.BifurcatorCondition.IsGreaterThan, right_side = "99.5" }, 1);
            ActionTXT yes = Marker(1, ActionBase.RunCondition.AfterThisActionSuccessfullyRuns, "yes");
            ActionTXT no = Marker(1, ActionBase.RunCondition.AfterThisActionFails, "no");
            Assert.True(bifurcator.Run(MakeEmail()));
            Assert.Equal("yes" + Environment.NewLine, Ran(yes));
            Assert.Null(Ran(no));

            bifurcator.left_side = "{{subject}}";
            bifurcator.condition = ActionBifurcator.BifurcatorCondition.ContainsCaseInsensitive;
            bifurcator.right_side = "REFUND";
            Assert.False(bifurcator.Run(MakeEmail()));
            Assert.Equal("no" + Environment.NewLine, Ran(no));
        }

        [Fact]
        public void IteratorRunsItsChildActionsOncePerValue()
        {
            ActionIterator iterator = New(new ActionIterator { iterate_on_these_fields = new List<string> { "item", "price" } }, 1);
            ActionTXT child = Marker(1, ActionBase.RunCondition.AfterThisActionSuccessfullyRuns, "{{item}}={{price}} {{amount}}");
            Assert.True(iterator.Run(MakeEmail()));
            string n = Environment.NewLine;
            Assert.Equal("pen=3 150" + n + "ink= 150" + n, Ran(child));

            // The action dialog's Test runs a copy of the saved action: the child takes the copy's email.
            ActionIterator copy = new ActionIterator { id = 1, iterate_on_these_fields = new List<string> { "item" } };
            Email typed = new Email();
            typed.FieldValuePairs.Add(new FieldValuePair { FieldName = "item", FieldValue = "cup" });
            typed.FieldValuePairs.Add(new FieldValuePair { FieldName = "item", FieldValue = "mug" });
            File.Delete(child.TXT_file_path);
            Assert.True(copy.Run(typed));
            Assert.Equal("cup= " + n + "mug= " + n, Ran(child));
        }
    }
}
