/*
 * Bundles the callbacks that report progress. Every callback defaults to a no-op except the
 * message one, which starts null. Messages, and any key/value table sent with them, are appended
 * to the `Events` text of `email_being_processed` when that is set. They are then forwarded to the
 * assigned message callback, if there is one.
 */
using System;

using System.Collections.Specialized;
using EmailMachine.EmailSources;

namespace EmailMachine
{
    public class OutputHandler
    {
        
        public enum MessageType
        {
            debug,
            email_body,
            table_extracted_fields,
            general,
            email_x_of_y,
            title,
            start_and_finished,
            error,
        }

        public delegate void NotifyRunningItemType(int item_id);
        public delegate void NotifyStartedType();
        public delegate void NotifyStoppedType();
        public delegate void SetIntentation(int indetation);
        public delegate int GetIntentation();
        public delegate void NotifyMessageType(string msg, MessageType message_type = MessageType.general, NameValueCollection table = null, Email email_to_show = null);

        NotifyMessageType _notify_message;
        public NotifyRunningItemType notify_running_item;
        public NotifyStartedType notify_started;
        public NotifyStoppedType notify_stopped;
        public SetIntentation set_indentation;
        public GetIntentation get_indentation;

        public Email email_being_processed;

        public OutputHandler()
        {
            // Goes through the property setter, so messages are only logged to the email until a
            // callback is assigned.
            this.notify_message = null;
            this.notify_running_item = delegate(int item_id) { };
            this.notify_started = delegate() { };
            this.notify_stopped = delegate() { };
            this.set_indentation = delegate(int indetation) { };
            this.get_indentation = delegate() { return 0; };
            this.email_being_processed = null;
        }

        public NotifyMessageType notify_message
        {
            // The getter never returns the assigned callback itself; it always returns a wrapper
            // around `notify_message_extension`, which logs first and then calls the assigned one.
            get { return new NotifyMessageType(this.notify_message_extension); }
            set { _notify_message = value; }
        }


        public void notify_message_extension(string msg, MessageType message_type = MessageType.general, NameValueCollection table = null, Email email_to_show = null)
        {
            if (this.email_being_processed != null)
            {
                if (msg != null)
                   this.email_being_processed.Events += msg + Environment.NewLine;

                if (table != null)
                {
                    foreach (string key in table)
                    {
                        if (table[key]!=null)
                        {
                            string value = table[key];
                            // Long values are cut to 95 characters plus "...", e.g. a
                            // 150-character value is logged as 98 characters, and line breaks
                            // become spaces so each key stays on one `Events` line.
                            if (value.Length > 100)
                                value = value.Substring(0, 95) + "...";
                            value = value.Replace('\n', ' ');
                            value = value.Replace('\r', ' ');

                            this.email_being_processed.Events += key + " = " + value + Environment.NewLine;
                        }
                    }
                }
            }
            // The original message, table and email are forwarded unshortened; only the `Events`
            // copy is trimmed.
            if (_notify_message != null)
                    _notify_message.Invoke(msg, message_type, table, email_to_show);
        }

    }
}
