/*
 * Deletes the email being processed from the email source that feeds this action, reporting
 * through this action's output handler.
 */
using System.Collections.Generic;
using EmailMachine.EmailSources;

namespace EmailMachine.Actions
{
    public class ActionEmailDeleter : ActionBase
    {
        public ActionEmailDeleter()
        {
        }

        public override bool RunSpecific(Email run_with_the_fields_from_this_email)
        {
            EmailSourceBase es = State.GetFeedingEmailSourceForThisItem(this);
            // With no feeding source there is nothing to delete, and the action still counts as
            // successful.
            if (es == null) return true;
            es.output_handler = this.output_handler;
            es.DeleteEmailFromSource(run_with_the_fields_from_this_email);
            return true;
        }

        public override List<string> ActionGetAddedFields()
        {
            List<string> res_list = new List<string>();
            return res_list;
        }
    }

}
