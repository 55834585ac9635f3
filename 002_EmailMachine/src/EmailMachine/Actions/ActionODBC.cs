using System.Collections.Generic;
using System.Data.Odbc;
using EmailMachine.EmailSources;

namespace EmailMachine.Actions
{
    public class ActionODBC : ActionBase
    {
        public string connection_string = "";
        public string sql_sentence = "";

        public override bool RunSpecific(Email run_with_the_fields_from_this_email)
        {
            SqlSentenceRunner.Run(new OdbcConnection(connection_string), sql_sentence,
                State.FieldValuePairsToNameValueCollection(run_with_the_fields_from_this_email.FieldValuePairs), true, this);
            return true;
        }

        public override List<string> ActionGetAddedFields()
        {
            return new List<string>();
        }
    }
}
