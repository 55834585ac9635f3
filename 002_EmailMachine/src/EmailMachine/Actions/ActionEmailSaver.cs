using System.Collections.Generic;
using System;
using System.IO;
using EmailMachine.EmailSources;

namespace EmailMachine.Actions
{
    public class ActionEmailSaver : ActionBase
    {
        public string save_emails_to = "";

        public override bool RunSpecific(Email run_with_the_fields_from_this_email)
        {
            string folder = ReplacePlaceHoldersWithFieldValues(save_emails_to,
                State.FieldValuePairsToNameValueCollection(run_with_the_fields_from_this_email.FieldValuePairs));
            Directory.CreateDirectory(folder);
            string file_path = Path.Combine(folder, Guid.NewGuid() + ".eml");
            File.WriteAllBytes(file_path, run_with_the_fields_from_this_email.EmlFile);
            output_handler.notify_message("Email saved to " + file_path, OutputHandler.MessageType.general);
            return true;
        }

        public override List<string> ActionGetAddedFields()
        {
            return new List<string>();
        }
    }
}
