using System.Collections.Generic;
using EmailMachine.EmailSources;

namespace EmailMachine.EmailParsers
{
    /// <summary>
    /// The type of a new parser, before one is chosen: it extracts nothing.
    /// </summary>
    public class EmailParserEmpty : EmailParserBase
    {
        public override void RunSpecific(Email email_to_parse)
        {
        }

        public override List<string> ReturnedFields()
        {
            return new List<string>();
        }
    }
}
