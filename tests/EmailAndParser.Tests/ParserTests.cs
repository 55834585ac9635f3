using System.Collections.Generic;
using EmailMachine;
using EmailMachine.EmailParsers;
using EmailMachine.EmailSources;
using Xunit;
using Rule = EmailMachine.EmailParsers.EmailParserSimple.FieldRule;
using Delimiter = EmailMachine.EmailParsers.EmailParserSimple.FieldRule.DelimiterType;
using Expression = EmailMachine.EmailParsers.EmailParserExpMatch.FieldExpression;

namespace EmailAndParser.Tests
{
    public class ParserTests
    {
        const string body = "ID: 12345\nName: Bob Smith\nOrder: A-77\nCustomer #C042, gold\nTotal: 99.50 EUR\nRef-x=R9;\nItem: pen\nItem: ink\n";

        static Rule NewRule(string name, Delimiter start_type, string start, Delimiter end_type, string end)
        {
            return new Rule { field_name = name, start_delimiter_type = start_type, start_delimiter = start, end_delimiter_type = end_type, end_delimiter = end };
        }

        [Fact]
        public void SimpleParserExtractsEachDelimiterKind()
        {
            TestSupport.NewDataFolder();
            EmailParserSimple parser = new EmailParserSimple();
            parser.field_rules.Add(NewRule("order", Delimiter.text, "Order: ", Delimiter.end_of_line, ""));
            parser.field_rules.Add(NewRule("customer", Delimiter.any_of_these_chars, "#", Delimiter.any_of_these_chars, " ,"));
            parser.field_rules.Add(NewRule("total", Delimiter.regular_expression, @"Total:\s*", Delimiter.regular_expression, @"\s*EUR"));
            parser.field_rules.Add(NewRule("ref", Delimiter.wildcard_expression, "Ref*=", Delimiter.text, ";"));
            Rule name = NewRule("first_name", Delimiter.specific_position, "", Delimiter.specific_position, "");
            name.start_line_pos = 2; name.start_char_pos = 6; name.end_line_pos = 2; name.end_char_pos = 10;
            parser.field_rules.Add(name);
            Rule items = NewRule("item", Delimiter.text, "Item: ", Delimiter.end_of_line, "");
            items.can_appear_multiple_times = true;
            parser.field_rules.Add(items);
            parser.field_rules.Add(new Rule { field_name = "unset" });

            Email email = TestSupport.Email("Order", body.Replace("\n", "\r\n"));
            Assert.True(parser.Run(email));

            Assert.Equal(new[] { "A-77" }, TestSupport.Values(email, "order"));
            Assert.Equal(new[] { "C042" }, TestSupport.Values(email, "customer"));
            Assert.Equal(new[] { "99.50" }, TestSupport.Values(email, "total"));
            Assert.Equal(new[] { "R9" }, TestSupport.Values(email, "ref"));
            Assert.Equal(new[] { "Bob" }, TestSupport.Values(email, "first_name"));
            Assert.Equal(new[] { "pen", "ink" }, TestSupport.Values(email, "item"));
            Assert.Equal(new[] { "" }, TestSupport.Values(email, "unset"));
        }

        [Fact]
        public void SimpleParserCountsLinesAndCharsAlikeForBothLineEndings()
        {
            foreach (string line_end in new[] { "\n", "\r\n" })
            {
                EmailParserSimple parser = new EmailParserSimple();
                Rule order = NewRule("order", Delimiter.specific_position, "", Delimiter.specific_position, "");
                order.start_line_pos = 2; order.start_char_pos = 8; order.end_line_pos = 2; order.end_char_pos = 13;
                parser.field_rules.Add(order);
                Rule line = NewRule("line", Delimiter.specific_position, "", Delimiter.end_of_line, "");
                line.start_line_pos = 2; line.start_char_pos = 1;
                parser.field_rules.Add(line);
                // An end past the end of the line ends the value at the end of the line.
                Rule rest = NewRule("rest", Delimiter.specific_position, "", Delimiter.specific_position, "");
                rest.start_line_pos = 2; rest.start_char_pos = 8; rest.end_line_pos = 2; rest.end_char_pos = 99;
                parser.field_rules.Add(rest);
                // A start at a fixed position finds the same value once, even when it may appear several times.
                Rule first_line = NewRule("first_line", Delimiter.specific_position, "", Delimiter.end_of_line, "");
                first_line.can_appear_multiple_times = true;
                parser.field_rules.Add(first_line);
                Email email = TestSupport.Email("Order", "Customer: Dave" + line_end + "Order: #2001; Total: 42.10 EUR" + line_end);
                parser.RunSpecific(email);
                Assert.Equal(new[] { "2001" }, TestSupport.Values(email, "order"));
                Assert.Equal(new[] { "Order: #2001; Total: 42.10 EUR" }, TestSupport.Values(email, "line"));
                Assert.Equal(new[] { "2001; Total: 42.10 EUR" }, TestSupport.Values(email, "rest"));
                Assert.Equal(new[] { "Customer: Dave" }, TestSupport.Values(email, "first_line"));
            }
        }

        [Fact]
        public void SimpleParserEndOfLineAfterAStartAtTheEndOfTheBodyFindsNothing()
        {
            EmailParserSimple parser = new EmailParserSimple();
            parser.field_rules.Add(NewRule("order", Delimiter.text, "Order: ", Delimiter.end_of_line, ""));
            parser.field_rules.Add(NewRule("tail", Delimiter.text, "EOF:", Delimiter.end_of_line, ""));
            Email email = TestSupport.Email("Order", "Order: A-77\r\nEOF:");
            Assert.True(parser.Run(email));
            Assert.Equal(new[] { "A-77" }, TestSupport.Values(email, "order"));
            Assert.Equal(new[] { "" }, TestSupport.Values(email, "tail"));
        }

        [Fact]
        public void SimpleParserTakesOnlyTheFirstOccurrenceUnlessMultipleAreAllowed()
        {
            EmailParserSimple parser = new EmailParserSimple();
            parser.field_rules.Add(NewRule("item", Delimiter.text, "Item: ", Delimiter.end_of_line, ""));
            Email email = TestSupport.Email("Order", body.Replace("\n", "\r\n"));
            parser.RunSpecific(email);
            Assert.Equal(new[] { "pen" }, TestSupport.Values(email, "item"));
        }

        [Fact]
        public void ExpressionParserReadsBodyAndSubject()
        {
            EmailParserExpMatch parser = new EmailParserExpMatch();
            parser.field_expressions.Add(new Expression { field_name = "total", expression = @"Total:\s*(?<total>[0-9.]+)", expression_type = Expression.ExpressionType.regular_expression });
            parser.field_expressions.Add(new Expression { field_name = "item", expression = @"(?<=Item: )\w+", expression_type = Expression.ExpressionType.regular_expression, can_appear_multiple_times = true });
            parser.field_expressions.Add(new Expression { field_name = "invoice", expression = "INV-????", expression_type = Expression.ExpressionType.wildcard_expression, get_value_from = Expression.GetValueFrom.subject });
            parser.field_expressions.Add(new Expression { field_name = "missing", expression = "nothing like this", expression_type = Expression.ExpressionType.regular_expression });

            Email email = TestSupport.Email("Your invoice INV-2026 is ready", body);
            Assert.True(parser.Run(email));

            Assert.Equal(new[] { "99.50" }, TestSupport.Values(email, "total"));
            Assert.Equal(new[] { "pen", "ink" }, TestSupport.Values(email, "item"));
            Assert.Equal(new[] { "INV-2026" }, TestSupport.Values(email, "invoice"));
            Assert.Equal(new[] { "" }, TestSupport.Values(email, "missing"));
        }

        [Fact]
        public void ScriptParserAddsTheFieldsOfTheScript()
        {
            EmailParserScript parser = new EmailParserScript
            {
                referenced_assemblies = new List<string> { "System.Xml.dll" },
                script = @"using System.Collections.Specialized;
public class Parser : EmailAndParser.ScriptingInterface.ScriptBasedParser
{
    public override NameValueCollection ParseEmail(System.Net.Mail.MailMessage msg)
    {
        NameValueCollection fields = new NameValueCollection();
        fields.Add(""sender"", msg.From.Address);
        fields.Add(""shout"", msg.Subject.ToUpper());
        fields.Add(""xml"", System.Xml.XmlConvert.ToString(42));
        return fields;
    }
}"
            };
            Email email = TestSupport.Email("hello", body);
            Assert.True(parser.Run(email));
            Assert.Equal(new[] { "alice@example.com" }, TestSupport.Values(email, "sender"));
            Assert.Equal(new[] { "HELLO" }, TestSupport.Values(email, "shout"));
            Assert.Equal(new[] { "42" }, TestSupport.Values(email, "xml"));
        }

        [Fact]
        public void ScriptParserThatDoesNotCompileReportsTheErrors()
        {
            List<string> messages = new List<string>();
            EmailParserScript parser = new EmailParserScript { script = "public class Broken : EmailAndParser.ScriptingInterface.ScriptBasedParser { int x = ; }" };
            parser.output_handler.notify_message = (msg, type, table, email_to_show) => messages.Add(msg);
            Assert.False(parser.Run(TestSupport.Email("hello", body)));
            Assert.Contains(messages, m => m.StartsWith("Compiler errors:"));
        }
    }
}
