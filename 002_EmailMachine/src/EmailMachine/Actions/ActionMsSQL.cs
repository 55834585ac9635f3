using System.Collections.Generic;
using System.Data.SqlClient;
using EmailMachine.EmailSources;

namespace EmailMachine.Actions
{
    public class ActionMsSQL : ActionBase
    {
        public string server = "localhost";
        public int port = 1433;
        public string database = "";
        public string user_name = "";
        public string password = "";
        public string sql_sentence = "";

        public override bool RunSpecific(Email run_with_the_fields_from_this_email)
        {
            SqlConnectionStringBuilder connection_string = new SqlConnectionStringBuilder { DataSource = server + "," + port, InitialCatalog = database };
            // Without a user name the Windows account logs in.
            if (string.IsNullOrEmpty(user_name))
                connection_string.IntegratedSecurity = true;
            else
            {
                connection_string.UserID = user_name;
                connection_string.Password = password;
            }
            SqlSentenceRunner.Run(new SqlConnection(connection_string.ConnectionString), sql_sentence,
                State.FieldValuePairsToNameValueCollection(run_with_the_fields_from_this_email.FieldValuePairs), false, this);
            return true;
        }

        public override List<string> ActionGetAddedFields()
        {
            return new List<string>();
        }
    }
}
