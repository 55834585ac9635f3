using System.Collections.Specialized;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;

namespace EmailMachine.Actions
{
    /// <summary>
    /// Runs the SQL sentence of a database action. Each {{field}} placeholder (also when the user
    /// wrote it inside single quotes) becomes a parameter that carries the field's value, so the
    /// values are never pasted into the SQL text.
    /// </summary>
    internal static class SqlSentenceRunner
    {
        public static int Run(DbConnection connection, string sql_sentence, NameValueCollection fields, bool positional_parameters, OutputHandler output_handler)
        {
            using (connection)
            using (DbCommand command = connection.CreateCommand())
            {
                command.CommandText = Regex.Replace(sql_sentence, @"'\{\{([^\{\}\|]+)\}\}'|\{\{([^\{\}\|]+)\}\}", match =>
                {
                    string field_name = match.Groups[1].Success ? match.Groups[1].Value : match.Groups[2].Value;
                    string[] values = fields.GetValues(field_name);
                    DbParameter parameter = command.CreateParameter();
                    parameter.ParameterName = "@p" + command.Parameters.Count;
                    parameter.Value = values == null ? "" : values.Last();
                    command.Parameters.Add(parameter);
                    return positional_parameters ? "?" : parameter.ParameterName;
                });
                output_handler.notify_message("Running SQL: " + command.CommandText, OutputHandler.MessageType.general);
                connection.Open();
                int rows = command.ExecuteNonQuery();
                output_handler.notify_message(rows + " row(s) affected", OutputHandler.MessageType.general);
                return rows;
            }
        }
    }
}
