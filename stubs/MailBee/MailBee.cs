// Stand-in for the commercial MailBee library (not served): the called members only, over MimeKit/MailKit.
namespace MailBee
{
    /// <summary>How Smtp.Login authenticates: Auto uses the server's offered SASL mechanisms, None skips login.</summary>
    public enum AuthenticationMethods { Auto, None }
}
