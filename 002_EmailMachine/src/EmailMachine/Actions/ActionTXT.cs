using System.Collections.Generic;
using System;
using System.IO;
using System.Text;
using EmailMachine.EmailSources;

namespace EmailMachine.Actions
{
    public class ActionTXT : ActionBase
    {
        public string TXT_file_path = "";
        public string text_template = "";
        public bool insert_line_break = true;
        public int text_file_encoding_index = 0;

        public override bool RunSpecific(Email run_with_the_fields_from_this_email)
        {
            // The template keeps its line breaks as the two characters \n (see ConfigActionTXT).
            string text = ReplacePlaceHoldersWithFieldValues(text_template.Replace(@"\n", Environment.NewLine),
                State.FieldValuePairsToNameValueCollection(run_with_the_fields_from_this_email.FieldValuePairs));
            if (insert_line_break)
                text += Environment.NewLine;
            // The order of the panel's list: ANSI, Unicode, UTF-8.
            Encoding[] encodings = { Encoding.Default, Encoding.Unicode, Encoding.UTF8 };
            File.AppendAllText(TXT_file_path, text, encodings[text_file_encoding_index]);
            output_handler.notify_message("Text appended to " + TXT_file_path, OutputHandler.MessageType.general);
            return true;
        }

        public override List<string> ActionGetAddedFields()
        {
            return new List<string>();
        }
    }
}
