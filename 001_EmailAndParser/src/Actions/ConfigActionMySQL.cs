using EmailMachine.Actions;

namespace EmailAndParser.Actions
{
    /// <summary>
    /// Inserts the fields into a MySQL or MariaDB database.
    /// </summary>
    public class ConfigActionMySQL : ConfigActionDatabaseServer
    {
        public ConfigActionMySQL()
        {
            ActionMySQL defaults = new ActionMySQL();
            textServer.Text = defaults.server;
            LoadPort(defaults.port);
            labelHint.Text = "MySQL or MariaDB server.";
        }

        public void LoadAction(ActionMySQL action_to_be_loaded)
        {
            // A null action leaves the controls unchanged.
            if (action_to_be_loaded == null) return;

            textServer.Text = action_to_be_loaded.server;
            LoadPort(action_to_be_loaded.port);
            textDatabase.Text = action_to_be_loaded.database;
            textUserName.Text = action_to_be_loaded.user_name;
            textPassword.Text = action_to_be_loaded.password;
            textSQL.Text = action_to_be_loaded.sql_sentence;

            UpdateAvailableFieldList(action_to_be_loaded);
        }

        public ActionMySQL SaveAction()
        {
            ActionMySQL action = new ActionMySQL();
            action.server = textServer.Text;
            action.port = decimal.ToInt32(numericPort.Value);
            action.database = textDatabase.Text;
            action.user_name = textUserName.Text;
            action.password = textPassword.Text;
            action.sql_sentence = textSQL.Text;
            return action;
        }
    }
}
