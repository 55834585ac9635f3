using System.Collections.Generic;
using System.Data.Odbc;
using EmailMachine.EmailSources;

namespace EmailMachine.Actions
{
    public class ActionAccess : ActionBase
    {
        public string database_file_path = "";
        public string sql_sentence = "";

        public override bool RunSpecific(Email run_with_the_fields_from_this_email)
        {
            // Through the Access ODBC driver, which only Windows has.
            OdbcConnection connection = new OdbcConnection("Driver={Microsoft Access Driver (*.mdb, *.accdb)};Dbq=" + database_file_path + ";");
            SqlSentenceRunner.Run(connection, sql_sentence,
                State.FieldValuePairsToNameValueCollection(run_with_the_fields_from_this_email.FieldValuePairs), true, this);
            return true;
        }

        public override List<string> ActionGetAddedFields()
        {
            return new List<string>();
        }
    }
}
