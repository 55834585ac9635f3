// Stand-in for the commercial MailBee library (not served): the called members only, over MimeKit/MailKit.
// A MailMessage wraps a MimeKit MimeMessage; its address, header and attachment views act on that message.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using MimeKit;
using MimeKit.Text;
using MimeKit.Utils;

namespace MailBee.Mime
{
    public class MailMessage
    {
        MimeMessage msg = NewMimeMessage();

        public MailMessage() { IsEntire = true; }

        internal MimeMessage Mime => msg;

        static MimeMessage NewMimeMessage()
        {
            var m = new MimeMessage();
            m.Body = PlainPart("");
            return m;
        }

        static TextPart PlainPart(string text)
        {
            var part = new TextPart(TextFormat.Plain);
            part.SetText(Encoding.UTF8, text ?? "");
            return part;
        }

        /// <summary>Parses RFC822 data; false for null or unparsable data, which leaves an empty message.</summary>
        public bool LoadMessage(byte[] data)
        {
            msg = NewMimeMessage();
            IsEntire = false;
            if (data == null)
                return false;
            try
            {
                msg = MimeMessage.Load(new MemoryStream(data, false));
                IsEntire = true;
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        /// <summary>Writes the message as RFC822 data.</summary>
        public bool SaveMessage(Stream stream)
        {
            msg.WriteTo(stream);
            return true;
        }

        public System.Net.Mail.MailMessage ConvertToSystemNetMail()
        {
            var result = new System.Net.Mail.MailMessage();
            var from = msg.From.Mailboxes.Select(ToNetAddress).FirstOrDefault(a => a != null);
            if (from != null)
                result.From = from;
            CopyAddresses(msg.To, result.To);
            CopyAddresses(msg.Cc, result.CC);
            CopyAddresses(msg.Bcc, result.Bcc);
            CopyAddresses(msg.ReplyTo, result.ReplyToList);
            result.Subject = Subject.Replace("\r", " ").Replace("\n", " ");
            result.Body = BodyPlainText;
            foreach (Attachment a in Attachments)
                result.Attachments.Add(new System.Net.Mail.Attachment(new MemoryStream(a.GetData()), a.Filename.Length > 0 ? a.Filename : "attachment"));
            return result;
        }

        static void CopyAddresses(InternetAddressList from, System.Net.Mail.MailAddressCollection to)
        {
            foreach (var a in from.Mailboxes.Select(ToNetAddress).Where(a => a != null))
                to.Add(a);
        }

        static System.Net.Mail.MailAddress ToNetAddress(MailboxAddress mailbox)
        {
            try
            {
                return new System.Net.Mail.MailAddress(mailbox.Address, mailbox.Name ?? "");
            }
            catch (FormatException)
            {
                return null;
            }
        }

        public string Subject
        {
            get { return msg.Subject ?? ""; }
            set { msg.Subject = value ?? ""; }
        }

        public EmailAddress From
        {
            get { return new EmailAddress(msg.From); }
            set { EmailAddressCollection.CopyInto(value?.List, msg.From); }
        }

        public EmailAddressCollection To
        {
            get { return new EmailAddressCollection(msg.To); }
            set { EmailAddressCollection.CopyInto(value?.List, msg.To); }
        }

        public EmailAddressCollection Cc
        {
            get { return new EmailAddressCollection(msg.Cc); }
            set { EmailAddressCollection.CopyInto(value?.List, msg.Cc); }
        }

        public EmailAddressCollection Bcc
        {
            get { return new EmailAddressCollection(msg.Bcc); }
            set { EmailAddressCollection.CopyInto(value?.List, msg.Bcc); }
        }

        public EmailAddressCollection ReplyTo
        {
            get { return new EmailAddressCollection(msg.ReplyTo); }
            set { EmailAddressCollection.CopyInto(value?.List, msg.ReplyTo); }
        }

        /// <summary>The plain text body; for an html-only message, the text the html holds.</summary>
        public string BodyPlainText
        {
            get
            {
                if (msg.TextBody != null)
                    return msg.TextBody;
                return msg.HtmlBody != null ? HtmlText(msg.HtmlBody) : "";
            }
            set
            {
                var part = msg.BodyParts.OfType<TextPart>().FirstOrDefault(p => p.IsPlain && !p.IsAttachment);
                if (part != null)
                    part.SetText(Encoding.UTF8, value ?? "");
                else if (msg.Body == null)
                    msg.Body = PlainPart(value);
                else if (msg.Body is TextPart)
                    msg.Body = new MultipartAlternative { PlainPart(value), msg.Body };
                else
                    msg.Body = new Multipart("mixed") { PlainPart(value), msg.Body };
            }
        }

        /// <summary>The text an html body holds: tags dropped, line breaks at br/p/div/tr/li.</summary>
        static string HtmlText(string html)
        {
            var text = new StringBuilder();
            var tokenizer = new HtmlTokenizer(new StringReader(html));
            HtmlToken token;
            bool inStyle = false;
            while (tokenizer.ReadNextToken(out token))
            {
                var tag = token as HtmlTagToken;
                if (tag != null && tag.Id == HtmlTagId.Style)
                    inStyle = !tag.IsEndTag;
                else if (tag != null && (tag.Id == HtmlTagId.Br || tag.Id == HtmlTagId.P || tag.Id == HtmlTagId.Div || tag.Id == HtmlTagId.TR || tag.Id == HtmlTagId.LI))
                    text.Append('\n');
                else if (token.Kind == HtmlTokenKind.Data && !inStyle)
                    text.Append(System.Text.RegularExpressions.Regex.Replace(((HtmlDataToken)token).Data, @"\s+", " "));
            }
            return string.Join("\n", text.ToString().Split('\n').Select(line => line.Trim())).Trim();
        }

        public DateTime Date
        {
            get { return msg.Date == DateTimeOffset.MinValue ? DateTime.MinValue : msg.Date.LocalDateTime; }
        }

        /// <summary>The date of the newest Received header, else the Date header.</summary>
        public DateTime DateReceived
        {
            get
            {
                string received = msg.Headers[HeaderId.Received];
                int semicolon = received == null ? -1 : received.LastIndexOf(';');
                DateTimeOffset when;
                if (semicolon >= 0 && DateUtils.TryParse(received.Substring(semicolon + 1).Trim(), out when))
                    return when.LocalDateTime;
                return Date;
            }
        }

        public string MessageID
        {
            get { return msg.MessageId ?? ""; }
        }

        public int IndexOnServer { get; set; }

        /// <summary>Null for a message that does not come from a server.</summary>
        public object UidOnServer { get; set; }

        /// <summary>True for a loaded or composed message; false after a failed load.</summary>
        public bool IsEntire { get; private set; }

        public HeaderCollection Headers
        {
            get { return new HeaderCollection(msg.Headers); }
        }

        public AttachmentCollection Attachments
        {
            get { return new AttachmentCollection(msg); }
        }
    }

    public class HeaderCollection
    {
        readonly HeaderList headers;

        internal HeaderCollection(HeaderList headers) { this.headers = headers; }

        /// <summary>The value of the first header with this name, or null.</summary>
        public string this[string name]
        {
            get { return headers[name]; }
        }

        public bool Add(string name, string value, bool replaceIfExists)
        {
            try
            {
                if (replaceIfExists)
                    headers.RemoveAll(name);
                headers.Add(name, value ?? "");
                return true;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }
    }

    public class Attachment
    {
        readonly MimeEntity entity;

        internal Attachment(MimeEntity entity) { this.entity = entity; }

        public string Filename
        {
            get { return entity.ContentDisposition?.FileName ?? entity.ContentType.Name ?? ""; }
        }

        public byte[] GetData()
        {
            var data = new MemoryStream();
            if (entity is MimePart part)
                part.Content?.DecodeTo(data);
            else if (entity is MessagePart message)
                message.Message?.WriteTo(data);
            return data.ToArray();
        }
    }

    public class AttachmentCollection : IEnumerable<Attachment>
    {
        readonly MimeMessage msg;

        internal AttachmentCollection(MimeMessage msg) { this.msg = msg; }

        List<Attachment> Items
        {
            get { return msg.Attachments.Select(e => new Attachment(e)).ToList(); }
        }

        public int Count
        {
            get { return msg.Attachments.Count(); }
        }

        public Attachment this[int index]
        {
            get { return Items[index]; }
        }

        public bool Add(byte[] data, string fileName)
        {
            var part = new MimePart(MimeTypes.GetMimeType(fileName ?? ""))
            {
                Content = new MimeContent(new MemoryStream(data ?? new byte[0])),
                ContentDisposition = new ContentDisposition(ContentDisposition.Attachment),
                ContentTransferEncoding = ContentEncoding.Base64
            };
            if (!string.IsNullOrEmpty(fileName))
                part.FileName = Path.GetFileName(fileName);

            if (msg.Body is Multipart mixed && mixed.ContentType.IsMimeType("multipart", "mixed"))
                mixed.Add(part);
            else if (msg.Body == null)
                msg.Body = new Multipart("mixed") { part };
            else
                msg.Body = new Multipart("mixed") { msg.Body, part };
            return true;
        }

        public IEnumerator<Attachment> GetEnumerator() { return Items.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>One address; the From of a message is a live view of that message's From header.</summary>
    public class EmailAddress
    {
        internal readonly InternetAddressList List;

        public EmailAddress() : this(new InternetAddressList()) { }

        internal EmailAddress(InternetAddressList list) { List = list; }

        MailboxAddress Mailbox
        {
            get { return List.Mailboxes.FirstOrDefault(); }
        }

        public string Email
        {
            get { return Mailbox?.Address ?? ""; }
        }

        public string DisplayName
        {
            get { return Mailbox?.Name ?? ""; }
        }

        public string AsString
        {
            get { return Mailbox?.ToString() ?? ""; }
            set { EmailAddressCollection.CopyInto(new InternetAddressList(EmailAddressCollection.ParseList(value).Mailboxes.Take(1)), List); }
        }

        /// <summary>Parses one address; an empty or unparsable string gives an empty address.</summary>
        public static EmailAddress Parse(string text)
        {
            return new EmailAddress { AsString = text };
        }

        public override string ToString() { return AsString; }
    }

    /// <summary>A list of addresses; the To/Cc/Bcc/ReplyTo of a message are live views of its headers.</summary>
    public class EmailAddressCollection : IEnumerable<EmailAddress>
    {
        internal readonly InternetAddressList List;

        public EmailAddressCollection() : this(new InternetAddressList()) { }

        internal EmailAddressCollection(InternetAddressList list) { List = list; }

        public int Count
        {
            get { return List.Mailboxes.Count(); }
        }

        public EmailAddress this[int index]
        {
            get { return new EmailAddress(new InternetAddressList { List.Mailboxes.ElementAt(index) }); }
        }

        /// <summary>The addresses separated by ", "; setting it parses a comma or semicolon separated list.</summary>
        public string AsString
        {
            get { return string.Join(", ", List.Mailboxes.Select(m => m.ToString())); }
            set { CopyInto(ParseList(value), List); }
        }

        public static EmailAddressCollection Parse(string text)
        {
            return new EmailAddressCollection(ParseList(text));
        }

        public IEnumerator<EmailAddress> GetEnumerator()
        {
            return List.Mailboxes.ToList().Select(m => new EmailAddress(new InternetAddressList { m })).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        public override string ToString() { return AsString; }

        internal static void CopyInto(InternetAddressList source, InternetAddressList target)
        {
            var mailboxes = source == null ? new List<MailboxAddress>() : source.Mailboxes.ToList();
            target.Clear();
            target.AddRange(mailboxes);
        }

        /// <summary>Splits on commas and semicolons outside quotes and angle brackets; unparsable parts are skipped.</summary>
        internal static InternetAddressList ParseList(string text)
        {
            var result = new InternetAddressList();
            if (string.IsNullOrWhiteSpace(text))
                return result;
            var piece = new StringBuilder();
            bool quoted = false;
            int angle = 0;
            foreach (char c in text + ",")
            {
                if (c == '"')
                    quoted = !quoted;
                else if (!quoted && c == '<')
                    angle++;
                else if (!quoted && c == '>' && angle > 0)
                    angle--;
                if (!quoted && angle == 0 && (c == ',' || c == ';'))
                {
                    MailboxAddress mailbox;
                    if (piece.ToString().Trim().Length > 0 && MailboxAddress.TryParse(piece.ToString().Trim(), out mailbox))
                        result.Add(mailbox);
                    piece.Clear();
                }
                else
                    piece.Append(c);
            }
            return result;
        }
    }
}
