namespace EmailMachine
{
    public class Model
    {
        /// <summary>
        /// Separators between the addresses of a To, Cc or Bcc list.
        /// </summary>
        public const string EMAIL_ADDRESS_SEPARATOR = ",;";

        /// <summary>
        /// The names of the fields that an email source writes for every email.
        /// </summary>
        public class EMAIL_FieldTags
        {
            public const string EmailToEmail = "to";
            public const string EmailFromName = "from";
            public const string EmailSubject = "subject";
            public const string EmailText = "body_plain_text";
            public const string EmailCcEmail = "cc";
            public const string EmailBccEmail = "bcc";
            public const string ActualDate = "date_received";
            public const string EmailDateTime = "date_received_original";
            public const string RemovalDateTime = "date_removed";
        }
    }
}
