using System.Collections.Generic;
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Threading.Tasks;
using EmailMachine.EmailSources;

namespace EmailMachine.Actions
{
    public class ActionRunShellCommand : ActionBase
    {
        public string shell_command = "";

        public override bool RunSpecific(Email run_with_the_fields_from_this_email)
        {
            bool windows = Environment.OSVersion.Platform == PlatformID.Win32NT;
            NameValueCollection fields = State.FieldValuePairsToNameValueCollection(run_with_the_fields_from_this_email.FieldValuePairs);
            NameValueCollection quoted_fields = new NameValueCollection();
            foreach (string key in fields.AllKeys)
                foreach (string value in fields.GetValues(key))
                    quoted_fields.Add(key, QuoteForShell(value ?? "", windows));
            string command = ReplacePlaceHoldersWithFieldValues(shell_command, quoted_fields);

            // Mono splits Arguments like a POSIX shell does, so the command goes to sh as one quoted word.
            ProcessStartInfo start_info = windows
                ? new ProcessStartInfo("cmd.exe", "/c " + command)
                : new ProcessStartInfo("/bin/sh", "-c " + QuoteForShell(command, false));
            start_info.RedirectStandardOutput = true;
            start_info.RedirectStandardError = true;
            start_info.UseShellExecute = false;
            start_info.CreateNoWindow = true;

            output_handler.notify_message("Running: " + command, OutputHandler.MessageType.general);
            using (Process process = Process.Start(start_info))
            {
                Task<string> errors = process.StandardError.ReadToEndAsync();
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                output_handler.notify_message(output, OutputHandler.MessageType.general);
                if (errors.Result.Length > 0)
                    output_handler.notify_message(errors.Result, OutputHandler.MessageType.error);
                output_handler.notify_message("Exit code: " + process.ExitCode, OutputHandler.MessageType.general);
                return process.ExitCode == 0;
            }
        }

        private static string QuoteForShell(string value, bool windows)
        {
            if (windows)
                return "\"" + value.Replace("\"", "\"\"") + "\"";
            return "'" + value.Replace("'", "'\\''") + "'";
        }

        public override List<string> ActionGetAddedFields()
        {
            return new List<string>();
        }
    }
}
