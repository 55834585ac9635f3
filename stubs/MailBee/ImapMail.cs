// Stand-in for the commercial MailBee library (not served): the called members only, over MimeKit/MailKit.
using System;
using MailBee.Mime;

namespace MailBee.ImapMail
{
    /// <summary>Plain holder of the header data of one message on a server.</summary>
    public class Envelope
    {
        public EmailAddressCollection Bcc { get; set; } = new EmailAddressCollection();
        public EmailAddressCollection Cc { get; set; } = new EmailAddressCollection();
        public EmailAddressCollection ReplyTo { get; set; } = new EmailAddressCollection();
        public EmailAddressCollection To { get; set; } = new EmailAddressCollection();
        public EmailAddress From { get; set; } = new EmailAddress();
        public EmailAddress Sender { get; set; } = new EmailAddress();
        public DateTime Date { get; set; }
        public DateTime DateReceived { get; set; }
        public string InReplyTo { get; set; } = "";
        public string MessageID { get; set; } = "";
        public string Subject { get; set; } = "";
        public int MessageNumber { get; set; }
        public long Uid { get; set; }
    }
}
