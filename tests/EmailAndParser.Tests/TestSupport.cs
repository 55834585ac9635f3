using System;
using System.Collections.Generic;
using System.IO;
using EmailMachine;
using EmailMachine.Actions;
using EmailMachine.EmailParsers;
using EmailMachine.EmailSources;
using Xunit;

// State is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EmailAndParser.Tests
{
    static class TestSupport
    {
        /// <summary>
        /// Points State at a new empty data folder, with no items.
        /// </summary>
        public static string NewDataFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "eap-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            State.data_folder = folder;
            State.email_sources = new List<EmailSourceBase>();
            State.email_parsers = new List<EmailParserBase>();
            State.actions = new List<ActionBase>();
            return folder;
        }

        public static string Eml(string subject, string body, string from = "alice@example.com", string to = "bob@example.com")
        {
            return "From: " + from + "\r\nTo: " + to + "\r\nSubject: " + subject + "\r\nDate: Mon, 14 Dec 2026 10:00:00 +0000\r\nMessage-ID: <" + Guid.NewGuid() + "@example.com>\r\n\r\n" + body.Replace("\n", "\r\n") + "\r\n";
        }

        /// <summary>
        /// An email as a source stores it: the EML and the source's fields.
        /// </summary>
        public static Email Email(string subject, string body)
        {
            Email email = new Email { Uid = Guid.NewGuid().ToString(), EmlFile = System.Text.Encoding.UTF8.GetBytes(Eml(subject, body)) };
            email.FieldValuePairs.Add(new FieldValuePair { FieldName = "subject", FieldValue = subject });
            email.FieldValuePairs.Add(new FieldValuePair { FieldName = "from", FieldValue = "alice@example.com" });
            email.FieldValuePairs.Add(new FieldValuePair { FieldName = "body_plain_text", FieldValue = body });
            return email;
        }

        public static List<string> Values(Email email, string field_name)
        {
            return email.FieldValuePairs.FindAll(p => p.FieldName == field_name).ConvertAll(p => p.FieldValue);
        }
    }
}
