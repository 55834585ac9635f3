/*
 * An email source that produces no emails and does nothing on test or delete.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace EmailMachine.EmailSources
{
    public class EmailSourceEmpty : EmailSourceBase
    {
        public EmailSourceEmpty()
            : base()
        { }

        public override List<Email> RunSpecific()
        {
            return new List<Email>();
        }

        public override void Test()
        {
        }

        public override void DeleteEmailFromSource(Email email_to_be_deleted)
        {
        }
    }
}
