/*
 * Collects the header fields of a mail message into one flat object, filled from either a MailBee
 * IMAP Envelope or a downloaded MailMessage, so later code reads the same fields whatever it
 * fetched. The two constructors copy matching properties one to one. They differ where MailMessage
 * has no matching value: InReplyTo becomes an empty string, Sender becomes null, and Uid becomes
 * an empty string when the server gives no UID.
 */
using System;
using MailBee;
using MailBee.Mime;
using MailBee.ImapMail;

namespace EmailMachine.EmailSources
{
    public class EmailHeaderBasic
    {
        public EmailAddressCollection To;
        public EmailAddressCollection Bcc;
        public EmailAddressCollection Cc;
        public EmailAddressCollection ReplyTo;
        public EmailAddress From;
        public EmailAddress Sender;
        public string Subject;
        public string InReplyTo;
        public DateTime Date;
        public DateTime DateReceived;
        public string MessageID;
        public int MessageNumber;
        public string Uid;

        public EmailHeaderBasic(Envelope e)
        {
            Bcc = e.Bcc;
            Cc = e.Cc;
            Date = e.Date;
            DateReceived = e.DateReceived;
            From = e.From;
            InReplyTo = e.InReplyTo;
            MessageID = e.MessageID;
            MessageNumber = e.MessageNumber;
            ReplyTo = e.ReplyTo;
            Sender = e.Sender;
            Subject = e.Subject;
            To = e.To;
            // The UID is kept as text so that both constructors store it in the same form.
            Uid = e.Uid.ToString();
        }
        public EmailHeaderBasic(MailMessage e)
        {
            Bcc = e.Bcc;
            Cc = e.Cc;
            Date = e.Date;
            DateReceived = e.DateReceived;
            From = e.From;
            InReplyTo = "";
            MessageID = e.MessageID;
            // A downloaded message's index on the server fills the slot that the envelope's
            // message number fills.
            MessageNumber = e.IndexOnServer;
            ReplyTo = e.ReplyTo;
            Sender = null;
            Subject = e.Subject;
            To = e.To;
            
            // With no server UID, Uid becomes an empty string rather than null.
            if (e.UidOnServer != null)
            {
                Uid = e.UidOnServer.ToString();
            }
            else
            {
                Uid = "";
            }
        }
    }
}
