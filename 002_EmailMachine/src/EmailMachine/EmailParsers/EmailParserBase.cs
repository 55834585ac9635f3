using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using EmailMachine.EmailSources;

namespace EmailMachine.EmailParsers
{
    [XmlInclude(typeof(EmailParserEmpty))]
    [XmlInclude(typeof(EmailParserSimple))]
    [XmlInclude(typeof(EmailParserExpMatch))]
    [XmlInclude(typeof(EmailParserScript))]
    public abstract class EmailParserBase
    {
        public int id;
        public string name;
        public bool enabled = true;
        /// <summary>
        /// The email source, or the filter (negative: the emails that did not pass it), whose
        /// emails this parser reads.
        /// </summary>
        public int applied_to_emails_from_emailsource_or_filter_id;

        [XmlIgnore]
        public Email output_email;
        [XmlIgnore]
        public OutputHandler output_handler = new OutputHandler();

        /// <summary>
        /// Parses the email, adding the extracted fields to it. False when the parser failed.
        /// </summary>
        public bool Run(Email email_to_parse)
        {
            if (!enabled) return false;
            output_handler.notify_running_item(id);
            output_handler.notify_message(" of parser: " + name, OutputHandler.MessageType.title);
            output_email = null;
            try
            {
                RunSpecific(email_to_parse);
            }
            catch (Exception e)
            {
                output_handler.notify_message(e.Message, OutputHandler.MessageType.error);
                return false;
            }
            output_email = email_to_parse;
            output_handler.notify_message("", OutputHandler.MessageType.table_extracted_fields, State.FieldValuePairsToNameValueCollection(email_to_parse.FieldValuePairs), email_to_parse);
            return true;
        }

        public abstract void RunSpecific(Email email_to_parse);
        public abstract List<string> ReturnedFields();
    }
}
