/*
 * Two actions work from an email's fields: one sends a plain-text message over SMTP, and the other
 * starts an external program and relays what it prints. Each first turns the email's field-value
 * pairs into a NameValueCollection and fills its templates through
 * ReplacePlaceHoldersWithFieldValues. The program runner wraps every field value in command-line
 * quotes before substitution, so a value containing spaces or quotes stays one argument. Neither
 * action catches errors, so a failure in the SMTP exchange or in starting the process leaves
 * RunSpecific as an exception; otherwise both return true, and neither adds fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections.Specialized;
using MailBee;
using MailBee.SmtpMail;
using Licensing;

namespace EmailMachine
{
    namespace Actions
    {
        // ***************
        public class ActionSendEmail : ActionBase
        {
          public string SMTP_server;
          public string SMTP_user_name;
          public string SMTP_password;
          public bool SMTP_use_secure_login;
          public bool SMTP_use_default_port;
          public int SMTP_server_port;
          public string email_From; 
          public string email_To; 
          public string email_Subject;
          public string email_CC;
          public string email_BCC;
          public string email_Body;

          public ActionSendEmail()
          {
            SMTP_server = "";
            SMTP_user_name = "";
            SMTP_password = "";
            SMTP_use_secure_login = false;
            SMTP_use_default_port = true;
            SMTP_server_port = 25;
            email_From = "";
            email_To = "";
            email_Subject = "";
            email_CC = "";
            email_BCC = "";
            email_Body = "";
          }

          /// <summary>
          /// Only the address, subject and body templates are filled in; the server and login
          /// settings are used exactly as stored.
          /// </summary>
          public override bool RunSpecific(EmailSources.Email run_with_the_fields_from_this_email)
          {
            NameValueCollection record_values = State.FieldValuePairsToNameValueCollection(run_with_the_fields_from_this_email.FieldValuePairs.ToList());
            String ew_from = ReplacePlaceHoldersWithFieldValues(email_From, record_values);
            String ew_to = ReplacePlaceHoldersWithFieldValues(email_To, record_values);
            String ew_subject = ReplacePlaceHoldersWithFieldValues(email_Subject, record_values);
            String ew_cc = ReplacePlaceHoldersWithFieldValues(email_CC, record_values);
            String ew_bcc = ReplacePlaceHoldersWithFieldValues(email_BCC, record_values);
            String ew_body = ReplacePlaceHoldersWithFieldValues(email_Body, record_values);

            Smtp.LicenseKey = StringTable.GetString(4119);
            Smtp mailer = new Smtp();            
            // Exactly one server is added here, so index 0 on the next line always refers to it.
            mailer.SmtpServers.Add(SMTP_server, SMTP_user_name, SMTP_password, AuthenticationMethods.Auto);
            mailer.SmtpServers[0].Port = SMTP_server_port;
            mailer.From.AsString = ew_from;
            mailer.To.AsString = ew_to;
            mailer.Cc.AsString = ew_cc;
            mailer.Bcc.AsString = ew_bcc;
            mailer.Subject = ew_subject;
            mailer.BodyPlainText = ew_body;            

            output_handler.notify_message(StringTable.GetString(4198), OutputHandler.MessageType.general, null, null);
            // The steps follow an SMTP session in order: connect, greet, authenticate, send,
            // disconnect, with a progress message between stages.
            mailer.Connect();
            mailer.Hello();
            output_handler.notify_message(StringTable.GetString(4257), OutputHandler.MessageType.general, null, null);
            mailer.Login();
            output_handler.notify_message(StringTable.GetString(4276), OutputHandler.MessageType.general, null, null);            
            mailer.Send();
            mailer.Disconnect();
            
            return true;
          }

          public override List<String> ActionGetAddedFields()
          {
            List<String> new_fields = new List<String>();
            return new_fields;
          }
          
        }


        // ***************
        public class ActionRunExternalProgram : ActionBase
        {
          public string program_path;
          public string parameters;

          public ActionRunExternalProgram()
          {
          }

          public override bool RunSpecific(EmailSources.Email run_with_the_fields_from_this_email)
          {
            NameValueCollection record_values = State.FieldValuePairsToNameValueCollection(run_with_the_fields_from_this_email.FieldValuePairs.ToList());
            NameValueCollection argument_values = new NameValueCollection();
            // Placeholders are filled from quoted copies of the field values, not from
            // record_values itself; for example, a field holding my file is substituted as "my
            // file".
            foreach (String key in record_values.AllKeys)
            {
              argument_values.Add(key, QuoteArgument(record_values[key]));
            }
            String run_parameters = ReplacePlaceHoldersWithFieldValues(parameters, argument_values);
            
            System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo(program_path, run_parameters);
            startInfo.RedirectStandardOutput = true;
            startInfo.RedirectStandardError = true;
            startInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;            
            // Redirecting standard output and standard error requires UseShellExecute to be false.
            startInfo.UseShellExecute = false;

            output_handler.notify_message(StringTable.GetString(9064) + program_path + StringTable.GetString(9081) + run_parameters, OutputHandler.MessageType.general, null, null);
            System.Diagnostics.Process process = System.Diagnostics.Process.Start(startInfo);
            System.IO.StreamReader outputReader = process.StandardOutput;
            System.IO.StreamReader errorReader = process.StandardError;
            do
            {
              // Standard error is read while standard output is, so a program that fills one pipe does not wait on the other.
              System.Threading.Tasks.Task<String> errors_read = errorReader.ReadToEndAsync();
              // ReadToEnd returns only when the program closes its output, so the first pass
              // usually collects everything, and later passes report empty strings while the loop
              // checks for exit every 200 ms.
              String output_string = outputReader.ReadToEnd();
              output_handler.notify_message(output_string, OutputHandler.MessageType.general, null, null);
              String output_errors = errors_read.Result;
              output_handler.notify_message(output_errors, OutputHandler.MessageType.general, null, null);
              process.WaitForExit(200);
            } while (process.HasExited == false);
            // Close releases the process handle; by this point the loop has already seen the
            // program exit.
            process.Close();
            
            return true;
          }

          /// <summary>
          /// Quotes a value for Windows command-line parsing, where backslashes are literal unless
          /// they come before a double quote; null is returned unchanged. Example: a\"b becomes
          /// "a\\\"b", and dir\ becomes "dir\\" so the closing quote is not escaped.
          /// </summary>
          private static String QuoteArgument(String value)
          {
            if (value == null)
              return value;
            StringBuilder quoted = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char c in value)
            {
              if (c == '\\')
              {
                // Backslashes are only counted here, because how many to write depends on the
                // character that follows them.
                backslashes++;
                continue;
              }
              if (c == '"')
              {
                // n backslashes before a quote become 2n+1, so each backslash and the quote itself
                // come through escaped.
                quoted.Append('\\', backslashes * 2 + 1);
                quoted.Append('"');
              }
              else
              {
                quoted.Append('\\', backslashes);
                quoted.Append(c);
              }
              backslashes = 0;
            }
            // Trailing backslashes are doubled because the closing quote added next would
            // otherwise be escaped by them.
            quoted.Append('\\', backslashes * 2);
            quoted.Append('"');
            return quoted.ToString();
          }
          

          public override List<String> ActionGetAddedFields()
          {
            List<String> new_fields = new List<String>();
            return new_fields;
          }
        
        }

    }
}
