using System;
using System.IO;
using System.Linq;
using EmailMachine.EmailSources;
using Xunit;

namespace EmailAndParser.Tests
{
    public class EmailSourceTests
    {
        static EmailSourceOutlookFolder NewSource(out string inbox)
        {
            string root = Path.Combine(TestSupport.NewDataFolder(), "mailbox");
            inbox = Path.Combine(root, "Inbox");
            Directory.CreateDirectory(inbox);
            File.WriteAllText(Path.Combine(inbox, "1.eml"), TestSupport.Eml("First", "one"));
            File.WriteAllText(Path.Combine(inbox, "2.eml"), TestSupport.Eml("Second", "two", to: "carol@example.com"));
            return new EmailSourceOutlookFolder { id = 1, email_address = "Inbox", PST_file_path = root, outlook_folder = "Inbox" };
        }

        [Fact]
        public void OutlookFolderSourceStoresEachNewMessageOnce()
        {
            EmailSourceOutlookFolder source = NewSource(out string inbox);

            var emails = source.RunSpecific();
            Assert.Equal(2, emails.Count);
            Email second = emails.Single(e => TestSupport.Values(e, "subject").Single() == "Second");
            Assert.Equal("carol@example.com", TestSupport.Values(second, "to").Single());
            Assert.Equal("alice@example.com", TestSupport.Values(second, "from").Single());
            Assert.Equal("two", TestSupport.Values(second, "body_plain_text").Single().Trim());

            second.Processed = true;
            source.email_storage.SaveChanges();
            File.WriteAllText(Path.Combine(inbox, "3.eml"), TestSupport.Eml("Third", "three"));

            // A new source object reads the stored emails back from the data folder.
            EmailSourceOutlookFolder again = new EmailSourceOutlookFolder { id = 1, PST_file_path = source.PST_file_path, outlook_folder = "Inbox" };
            var unprocessed = again.RunSpecific();
            Assert.Equal(new[] { "First", "Third" }, unprocessed.Select(e => TestSupport.Values(e, "subject").Single()).OrderBy(s => s));
            Assert.Equal(3, again.email_storage.Emails.Count());
        }

        [Fact]
        public void OutlookFolderSourceTestReportsAMissingFolder()
        {
            EmailSourceOutlookFolder source = NewSource(out _);
            source.Test();
            source.outlook_folder = "Archive";
            Exception e = Assert.ThrowsAny<Exception>(() => source.Test());
            Assert.Contains("Archive", e.Message);
            source.PST_file_path = "/nonexistent/mailbox";
            Assert.ThrowsAny<Exception>(() => source.Test());
        }
    }
}
