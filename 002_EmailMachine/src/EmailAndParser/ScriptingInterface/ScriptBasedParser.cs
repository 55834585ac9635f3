/*
 * Defines the base type that compiled parser scripts derive from: ParseEmail returns name and
 * value fields for a message, and Print relays text as a general message through output_handler,
 * which EmailParserScript assigns before ParseEmail runs.
 */
using EmailMachine;
using System.Net.Mail;
using System.Collections.Specialized;

namespace EmailAndParser.ScriptingInterface
{
    /// <summary>
    /// this is the generic script based parser
    /// </summary>
    public abstract class ScriptBasedParser
    {
        public OutputHandler output_handler;

        public abstract NameValueCollection ParseEmail(MailMessage msg);

        public void Print(string message)
        {
            output_handler.notify_message(message, OutputHandler.MessageType.general, null, null);
        }
    }
}
