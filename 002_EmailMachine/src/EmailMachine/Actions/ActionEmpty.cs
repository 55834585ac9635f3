using System.Collections.Generic;
using EmailMachine.EmailSources;

namespace EmailMachine.Actions
{
    public class ActionEmpty : ActionBase
    {
        public override bool RunSpecific(Email run_with_the_fields_from_this_email)
        {
            return true;
        }

        public override List<string> ActionGetAddedFields()
        {
            return new List<string>();
        }
    }
}
