// Stand-in for the commercial MailBee library (not served): the called members only, over MimeKit/MailKit.
// Smtp sends its Message through MailKit's SmtpClient (plain connection, STARTTLS when the server
// offers it); certificate checks are relaxed only for a localhost server. Errors throw.
using System;
using System.Collections.ObjectModel;
using System.Linq;
using MailBee.Mime;
using MailKit.Net.Smtp;
using MailKit.Security;
using MimeKit;

namespace MailBee.SmtpMail
{
    public class SmtpServer
    {
        public string Name { get; set; }
        public string AccountName { get; set; }
        public string Password { get; set; }
        public int Port { get; set; } = 25;
        public AuthenticationMethods AuthMethods { get; set; }
    }

    public class SmtpServerCollection : Collection<SmtpServer>
    {
        public SmtpServer Add(string host, string accountName, string password, AuthenticationMethods authMethods)
        {
            var server = new SmtpServer { Name = host, AccountName = accountName, Password = password, AuthMethods = authMethods };
            Add(server);
            return server;
        }
    }

    public class Smtp
    {
        SmtpClient client;

        /// <summary>Accepted and ignored: it is the key of the outside library.</summary>
        public static string LicenseKey { get; set; }

        public SmtpServerCollection SmtpServers { get; } = new SmtpServerCollection();

        public MailMessage Message { get; set; } = new MailMessage();

        public EmailAddress From
        {
            get { return Message.From; }
            set { Message.From = value; }
        }

        public EmailAddressCollection To
        {
            get { return Message.To; }
            set { Message.To = value; }
        }

        public EmailAddressCollection Cc
        {
            get { return Message.Cc; }
            set { Message.Cc = value; }
        }

        public EmailAddressCollection Bcc
        {
            get { return Message.Bcc; }
            set { Message.Bcc = value; }
        }

        public string Subject
        {
            get { return Message.Subject; }
            set { Message.Subject = value; }
        }

        public string BodyPlainText
        {
            get { return Message.BodyPlainText; }
            set { Message.BodyPlainText = value; }
        }

        SmtpServer Server
        {
            get
            {
                if (SmtpServers.Count == 0)
                    throw new InvalidOperationException("No SMTP server has been added.");
                return SmtpServers[0];
            }
        }

        /// <summary>Connects to the first server and greets it (MailKit sends EHLO on connect).</summary>
        public bool Connect()
        {
            Disconnect();
            client = new SmtpClient();
            string host = Server.Name;
            if (string.Equals(host, "localhost", StringComparison.OrdinalIgnoreCase) || host == "127.0.0.1" || host == "::1")
                client.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => true;
            client.Connect(host, Server.Port, SecureSocketOptions.StartTlsWhenAvailable);
            return true;
        }

        /// <summary>The greeting was made by Connect; true while connected.</summary>
        public bool Hello()
        {
            return client != null && client.IsConnected;
        }

        /// <summary>Authenticates when a user name is set and the server offers AUTH; true otherwise.</summary>
        public bool Login()
        {
            if (client == null || !client.IsConnected)
                throw new InvalidOperationException("Not connected to the SMTP server.");
            if (Server.AuthMethods != AuthenticationMethods.None && !string.IsNullOrEmpty(Server.AccountName)
                && client.Capabilities.HasFlag(SmtpCapabilities.Authentication))
                client.Authenticate(Server.AccountName, Server.Password ?? "");
            return true;
        }

        /// <summary>Sends Message from its From address to all its To, Cc and Bcc addresses.</summary>
        public bool Send()
        {
            if (client == null || !client.IsConnected)
            {
                Connect();
                Login();
            }
            MimeMessage mime = Message.Mime;
            var sender = mime.From.Mailboxes.FirstOrDefault();
            if (sender == null)
                throw new InvalidOperationException("The message has no From address.");
            var recipients = mime.To.Mailboxes.Concat(mime.Cc.Mailboxes).Concat(mime.Bcc.Mailboxes).ToList();
            client.Send(mime, sender, recipients);
            return true;
        }

        public void Disconnect()
        {
            if (client == null)
                return;
            if (client.IsConnected)
                client.Disconnect(true);
            client.Dispose();
            client = null;
        }
    }
}
