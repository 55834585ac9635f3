using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using MailBee.Mime;
using EmailMachine.EmailSources;

namespace EmailMachine.Actions
{
    public class ActionAttachmentSaver : ActionBase
    {
        public string save_email_attachments_to = "";
        public bool save_only_attachments_with_the_following_wildcard = false;
        public string attachment_filter = "";

        public override bool RunSpecific(Email run_with_the_fields_from_this_email)
        {
            string folder = ReplacePlaceHoldersWithFieldValues(save_email_attachments_to,
                State.FieldValuePairsToNameValueCollection(run_with_the_fields_from_this_email.FieldValuePairs));
            MailMessage msg = new MailMessage();
            msg.LoadMessage(run_with_the_fields_from_this_email.EmlFile);
            Directory.CreateDirectory(folder);
            foreach (Attachment attachment in msg.Attachments)
            {
                string file_name = attachment.Filename.Length > 0 ? attachment.Filename : "attachment";
                foreach (char c in Path.GetInvalidFileNameChars())
                    file_name = file_name.Replace(c, '_');
                if (save_only_attachments_with_the_following_wildcard && !MatchesWildcard(file_name))
                {
                    output_handler.notify_message("Attachment skipped: " + file_name, OutputHandler.MessageType.general);
                    continue;
                }
                File.WriteAllBytes(Path.Combine(folder, file_name), attachment.GetData());
                output_handler.notify_message("Attachment saved: " + Path.Combine(folder, file_name), OutputHandler.MessageType.general);
            }
            return true;
        }

        /// <summary>
        /// attachment_filter holds one or more wildcards (* and ?) separated by ; or , e.g. "*.pdf;invoice*".
        /// </summary>
        private bool MatchesWildcard(string file_name)
        {
            return (attachment_filter ?? "").Split(';', ',').Select(w => w.Trim()).Where(w => w.Length > 0).Any(w =>
                Regex.IsMatch(file_name, "^" + Regex.Escape(w).Replace(@"\*", ".*").Replace(@"\?", ".") + "$", RegexOptions.IgnoreCase));
        }

        public override List<string> ActionGetAddedFields()
        {
            return new List<string>();
        }
    }
}
