/*
 * Defines the base type that compiled filter scripts derive from: FilterEmail gives a yes or no
 * for each message, and Print sends text through output_handler, which must be assigned before
 * Print is called.
 */
using EmailMachine.EmailSources;
using EmailMachine;
using System.Net.Mail;

namespace EmailAndParser.ScriptingInterface
{
    /// <summary>
    /// this is the generic script based filter
    /// </summary>
    public abstract class ScriptBasedEmailFilter
    {
        public OutputHandler output_handler;

        public abstract bool FilterEmail(MailMessage msg);

        public void Print(string message)
        {
            output_handler.notify_message(message, OutputHandler.MessageType.general, null, null);
        }
    }
}
