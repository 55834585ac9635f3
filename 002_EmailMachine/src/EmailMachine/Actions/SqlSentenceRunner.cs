using System.Collections.Specialized;
using System.Data.Common;
using System.Text.RegularExpressions;

namespace EmailMachine.Actions
{
    /// <summary>
    /// Runs the SQL sentence of a database action. Each {{field}} placeholder becomes a parameter
    /// that carries the field's value; a quoted literal that holds placeholders becomes one
    /// parameter with the literal's text, placeholders replaced. The values are never pasted into
    /// the SQL text.
    /// </summary>
    internal static class SqlSentenceRunner
    {
        private const string PlaceHolder = @"\{\{[^\{\}\|]+\}\}";

        public static int Run(DbConnection connection, string sql_sentence, NameValueCollection fields, bool positional_parameters, ActionBase action)
        {
            using (connection)
            using (DbCommand command = connection.CreateCommand())
            {
                command.CommandText = Regex.Replace(sql_sentence, @"'(?:[^']|'')*'|" + PlaceHolder, match =>
                {
                    string text = match.Value.StartsWith("'") ? match.Value.Substring(1, match.Length - 2).Replace("''", "'") : match.Value;
                    if (!Regex.IsMatch(text, PlaceHolder))
                        return match.Value;
                    DbParameter parameter = command.CreateParameter();
                    parameter.ParameterName = "@p" + command.Parameters.Count;
                    parameter.Value = action.ReplacePlaceHoldersWithFieldValues(text, fields);
                    command.Parameters.Add(parameter);
                    return positional_parameters ? "?" : parameter.ParameterName;
                });
                action.output_handler.notify_message("Running SQL: " + command.CommandText, OutputHandler.MessageType.general);
                connection.Open();
                int rows = command.ExecuteNonQuery();
                action.output_handler.notify_message(rows + " row(s) affected", OutputHandler.MessageType.general);
                return rows;
            }
        }
    }
}
