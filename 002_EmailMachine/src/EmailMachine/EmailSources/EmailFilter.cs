using System;
using System.Reflection;
using System.Xml.Serialization;
using EmailAndParser.ScriptingInterface;
using EmailMachine.EmailParsers;
using MailBee.Mime;

namespace EmailMachine.EmailSources
{
    /// <summary>
    /// A script filter of an email source: the user's C# class deriving from
    /// ScriptBasedEmailFilter says whether each email passes.
    /// </summary>
    public class EmailFilter
    {
        public int id;
        public string name;
        public bool enabled = true;
        public int filters_email_from_the_email_source_id;
        public string script;

        [XmlIgnore]
        public Email output_email_that_passed_the_filter;
        [XmlIgnore]
        public Email output_email_that_have_not_passed_the_filter;
        [XmlIgnore]
        public OutputHandler output_handler = new OutputHandler();

        /// <summary>
        /// Runs the script on the email and sets the output that the email goes to.
        /// </summary>
        public bool Run(Email email_to_filter)
        {
            output_email_that_passed_the_filter = null;
            output_email_that_have_not_passed_the_filter = null;
            output_handler.notify_running_item(id);
            output_handler.notify_message(" of filter: " + name, OutputHandler.MessageType.title);

            Assembly script_assembly = EmailParserScript.CompileScript(script);
            MailMessage msg = new MailMessage();
            msg.LoadMessage(email_to_filter.EmlFile);
            bool passed = false;
            foreach (Type t in script_assembly.GetExportedTypes())
            {
                if (t.BaseType != typeof(ScriptBasedEmailFilter)) continue;
                ConstructorInfo constructor = t.GetConstructor(Type.EmptyTypes);
                if (constructor == null) continue;
                ScriptBasedEmailFilter filter = (ScriptBasedEmailFilter)constructor.Invoke(null);
                filter.output_handler = output_handler;
                passed = filter.FilterEmail(msg.ConvertToSystemNetMail());
                break;
            }

            output_handler.notify_message(passed ? "The email passed the filter." : "The email did not pass the filter.");
            if (passed)
                output_email_that_passed_the_filter = email_to_filter;
            else
                output_email_that_have_not_passed_the_filter = email_to_filter;
            return passed;
        }
    }
}
