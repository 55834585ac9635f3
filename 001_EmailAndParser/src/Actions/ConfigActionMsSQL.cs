using EmailMachine.Actions;

namespace EmailAndParser.Actions
{
    /// <summary>
    /// Inserts the fields into a Microsoft SQL Server database.
    /// </summary>
    public class ConfigActionMsSQL : ConfigActionDatabaseServer
    {
        public ConfigActionMsSQL()
        {
            ActionMsSQL defaults = new ActionMsSQL();
            textServer.Text = defaults.server;
            LoadPort(defaults.port);
            labelHint.Text = "Microsoft SQL Server. With no user name the login is the Windows account (integrated security).";
        }

        public void LoadAction(ActionMsSQL action_to_be_loaded)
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

        public ActionMsSQL SaveAction()
        {
            ActionMsSQL action = new ActionMsSQL();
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
