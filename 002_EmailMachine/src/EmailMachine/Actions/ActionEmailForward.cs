using System.Collections.Generic;
using MailBee;
using MailBee.Mime;
using MailBee.SmtpMail;
using EmailMachine.EmailSources;

namespace EmailMachine.Actions
{
    public class ActionEmailForward : ActionBase
    {
        public string SMTP_server = "";
        public string SMTP_user_name = "";
        public string SMTP_password = "";
        public bool SMTP_use_secure_login = false;
        public bool SMTP_use_default_port = true;
        public int SMTP_server_port = 25;
        public string email_From = "";
        public string email_To = "";
        public string email_Subject = "";
        public string email_CC = "";
        public string email_BCC = "";

        public override bool RunSpecific(Email run_with_the_fields_from_this_email)
        {
            var record_values = State.FieldValuePairsToNameValueCollection(run_with_the_fields_from_this_email.FieldValuePairs);
            MailMessage original = new MailMessage();
            original.LoadMessage(run_with_the_fields_from_this_email.EmlFile);

            Smtp mailer = new Smtp();
            mailer.SmtpServers.Add(SMTP_server, SMTP_user_name, SMTP_password, AuthenticationMethods.Auto).Port = SMTP_server_port;
            mailer.From.AsString = ReplacePlaceHoldersWithFieldValues(email_From, record_values);
            mailer.To.AsString = ReplacePlaceHoldersWithFieldValues(email_To, record_values);
            mailer.Cc.AsString = ReplacePlaceHoldersWithFieldValues(email_CC, record_values);
            mailer.Bcc.AsString = ReplacePlaceHoldersWithFieldValues(email_BCC, record_values);
            mailer.Subject = ReplacePlaceHoldersWithFieldValues(email_Subject, record_values);
            // The forward carries the original text, and the original email itself attached.
            mailer.BodyPlainText = original.BodyPlainText;
            mailer.Message.Attachments.Add(run_with_the_fields_from_this_email.EmlFile, "forwarded_email.eml");

            output_handler.notify_message("Forwarding the email to " + mailer.To.AsString + " through " + SMTP_server, OutputHandler.MessageType.general);
            mailer.Connect();
            mailer.Login();
            mailer.Send();
            mailer.Disconnect();
            output_handler.notify_message("Email forwarded", OutputHandler.MessageType.general);
            return true;
        }

        public override List<string> ActionGetAddedFields()
        {
            return new List<string>();
        }
    }
}
