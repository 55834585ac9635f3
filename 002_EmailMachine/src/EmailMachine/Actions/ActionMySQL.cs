using System.Collections.Generic;
using MySqlConnector;
using EmailMachine.EmailSources;

namespace EmailMachine.Actions
{
    public class ActionMySQL : ActionBase
    {
        public string server = "localhost";
        public int port = 3306;
        public string database = "";
        public string user_name = "";
        public string password = "";
        public string sql_sentence = "";

        public override bool RunSpecific(Email run_with_the_fields_from_this_email)
        {
            MySqlConnectionStringBuilder connection_string = new MySqlConnectionStringBuilder
            {
                Server = server, Port = (uint)port, Database = database, UserID = user_name, Password = password
            };
            SqlSentenceRunner.Run(new MySqlConnection(connection_string.ConnectionString), sql_sentence,
                State.FieldValuePairsToNameValueCollection(run_with_the_fields_from_this_email.FieldValuePairs), false, this);
            return true;
        }

        public override List<string> ActionGetAddedFields()
        {
            return new List<string>();
        }
    }
}
