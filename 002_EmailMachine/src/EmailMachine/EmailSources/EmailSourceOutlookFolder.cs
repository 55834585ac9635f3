/*
 * Reads one named folder of an Outlook PST file through MailBee's PstReader. It stores each
 * message whose PST id is not yet in email_storage as an Email holding EML bytes and basic header
 * fields, then returns every unprocessed email in storage. Test and GetFolders open the same file
 * only to check the folder name or list the root folders. The shared pst_handler field is replaced
 * each time a method opens the file, and it is closed on both the success and failure paths.
 * DeleteEmailFromSource leaves a placeholder record so a deleted id still counts as already
 * imported.
 */
using System;
using System.Collections.Generic;
using MailBee.Outlook;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.IO;
using System.Linq;
using System.Data.Objects;
using System.Data.Objects.DataClasses;

namespace EmailMachine.EmailSources
{
    public class EmailSourceOutlookFolder : EmailSourceBase
    {
        /// <summary>
        /// Path opened anew by each of RunSpecific, Test and GetFolders.
        /// </summary>
        public string PST_file_path;
        /// <summary>
        /// Compared by exact string equality with the Name of each folder returned by
        /// GetPstRootFolders(true).
        /// </summary>
        public string outlook_folder;

        /// <summary>
        /// Reader and folder are runtime state that each method sets; they are not part of the
        /// saved configuration.
        /// </summary>
        [XmlIgnore]
        private PstReader pst_handler;

        [XmlIgnore]
        PstFolder pst_folder;

        public EmailSourceOutlookFolder()
        {
            // The license key is set on the static PstReader property before any reader is
            // created.
            PstReader.LicenseKey = @"YOUR-MAILBEE-LICENSE-KEY";
        }

        public override List<Email> RunSpecific()
        {
            try
            {
                output_handler.notify_message("opening pst file from path: " + PST_file_path, OutputHandler.MessageType.general, null, null);
                // Reset so that a folder left over from an earlier call cannot pass the null check
                // below.
                pst_folder = null;
                pst_handler = new PstReader(PST_file_path);
               PstFolderCollection pst_folders = pst_handler.GetPstRootFolders(true);

                foreach (PstFolder f in pst_folders)
                {
                    // The first folder with a matching name is used.
                    if (f.Name == outlook_folder)
                    {
                        pst_folder = f;
                        
                        break;
                    }
                }

                if (pst_folder == null)
                {
                    throw new Exception("Error finding outlook folder with name: " + outlook_folder + " in pst file " + PST_file_path);
                }

                output_handler.notify_message("Folder found...", OutputHandler.MessageType.general, null, null);
                
                List<string> ids = new List<string>();
                Dictionary<string, PstMessage> messages = new Dictionary<string, PstMessage>();

                // The count is read once, and j runs from 0 to count minus 1. A failing item is
                // reported by its 1-based position and skipped, and the rest are still read.
                for (int i = pst_folder.Items.Count, j = 0; j < i; j++)
                {
                    try
                    {
                        PstItem item = pst_folder.Items[j];
                        if (item.PstType == PstItemType.Message)
                        {
                            // The id string is both the dictionary key and the future Email.Uid. A
                            // repeated id makes Add throw, and the catch below then reports that
                            // item as not read.
                            messages.Add(item.PstID.ToString(), item as PstMessage);
                            ids.Add(item.PstID.ToString());
                        }
                    }
                    catch (Exception e)
                    {
                        output_handler.notify_message("Item " + (j + 1) + " of folder " + outlook_folder + " not read: " + e.Message, OutputHandler.MessageType.error, null, null);
                    }
                }

                List<string> uidsToAdd = new List<string>();

                // Runs one storage query per id. An id counts as known if any Email has that Uid,
                // including a placeholder left by DeleteEmailFromSource.
                foreach (string id in ids)
                {
                    IQueryable<Email> emails = email_storage.Emails.Where(email => email.Uid == id);
                    if (emails.Count() == 0)
                    {
                        uidsToAdd.Add(id);
                    }
                }

                if (uidsToAdd.Count == 0)
                {
                    output_handler.notify_message("No additional emails found", OutputHandler.MessageType.general, null, null);
                }
                else
                {
                    string plural;
                    // With 1 new id the message reads "1 email found"; with 3 it reads "3 emails
                    // found".
                    if (uidsToAdd.Count > 1)
                    {
                        plural = "s";
                    }
                    else
                    {
                        plural = "";
                    }

                    output_handler.notify_message(uidsToAdd.Count + " email" + plural + " found in pst file ", OutputHandler.MessageType.general, null, null);

                    int current_email_index = 1;
                    foreach (string uid in uidsToAdd)
                    {
                        output_handler.notify_message("** Getting email " + current_email_index++ + " of " + uidsToAdd.Count, OutputHandler.MessageType.general, null, null);
                        PstMessage pst_message = messages[uid];
                        MailBee.Mime.MailMessage msg = pst_message.GetAsMailMessage();

                        // Messages that cannot be converted, or are not complete, are logged and
                        // skipped without a record, so they are found as new again on the next
                        // run.
                        if (msg == null || !msg.IsEntire)
                        {
                            output_handler.notify_message("email message null", OutputHandler.MessageType.general, null, null);
                            continue;
                        }

                        //set filtering targets for future use
                        msg.Headers.Add(EmailSourceBase.email_filter_id_header, uid, true);

                        Email email = new Email();

                        // The whole message, with the added header, is written out as EML bytes.
                        MemoryStream ms = new MemoryStream();
                        msg.SaveMessage(ms);
                        email.EmlFile = ms.ToArray();
                        email.Uid = uid;

                        //save attributes
                        email.FieldValuePairs.Add(new FieldValuePair { FieldName = "subject", FieldValue = msg.Subject, Id = email.Uid + Guid.NewGuid() });
                        email.FieldValuePairs.Add(new FieldValuePair { FieldName = "from", FieldValue = msg.From.Email, Id = email.Uid + Guid.NewGuid() });
                        email.FieldValuePairs.Add(new FieldValuePair { FieldName = "to", FieldValue = msg.To.AsString, Id = email.Uid + Guid.NewGuid() });
                        email.FieldValuePairs.Add(new FieldValuePair { FieldName = "body_plain_text", FieldValue = msg.BodyPlainText, Id = email.Uid + Guid.NewGuid() });
                        email.FieldValuePairs.Add(new FieldValuePair { FieldName = "cc", FieldValue = msg.Cc.AsString, Id = email.Uid + Guid.NewGuid() });
                        email.FieldValuePairs.Add(new FieldValuePair { FieldName = "bcc", FieldValue = msg.Bcc.AsString, Id = email.Uid + Guid.NewGuid() });
                        email.FieldValuePairs.Add(new FieldValuePair { FieldName = "date_received_original", FieldValue = msg.Date.ToString(), Id = email.Uid + Guid.NewGuid() });
                        // date_received is the local time of import, and date_received_original is
                        // the message's own Date.
                        email.FieldValuePairs.Add(new FieldValuePair { FieldName = "date_received", FieldValue = DateTime.Now.ToString(), Id = email.Uid + Guid.NewGuid() });

                        // The size check runs before each add, so a failure stops the import
                        // partway.
                        CheckThatEmailStorageFileDoesNotExceedSizeLimit();

                        email_storage.AddToEmails(email);
                        // Each email is saved on its own, so emails already imported stay stored
                        // if a later one fails.
                        email_storage.SaveChanges();
                    }
                }

                output_handler.notify_message("Reporting complete...", OutputHandler.MessageType.general, null, null);

                if (pst_handler != null)
                {
                    pst_handler.Close();
                }

                List<Email> required_emails;

                // Covers every unprocessed email in storage, including ones left from earlier
                // runs, not just those added now.
                required_emails = email_storage.Emails.Where(email => email.Processed == false).ToList<Email>();

                return required_emails;
            }
            catch
            {
                // Any failure closes the reader and then rethrows the original exception
                // unchanged.
                if (pst_handler != null)
                {
                    pst_handler.Close();
                }
                throw;
            }
        }

        public override void Test()
        {
            try
            {
                output_handler.notify_message("opening pst file from path: " + PST_file_path, OutputHandler.MessageType.general, null, null);
                pst_folder = null;
                pst_handler = new PstReader(PST_file_path);
                PstFolderCollection pst_folders = pst_handler.GetPstRootFolders(true);

                output_handler.notify_message("looking for " + outlook_folder,OutputHandler.MessageType.general, null, null);
                
                // This loop has no break, so the last matching folder is kept; the only result
                // that matters is whether one exists.
                foreach (PstFolder f in pst_folders)
                {
                    if (f.Name == outlook_folder)
                    {
                        pst_folder = f;
                    }
                }

                if (pst_folder == null)
                {
                    throw new Exception("Error finding outlook folder with name: " + outlook_folder + " in pst file " + PST_file_path);
                }

                output_handler.notify_message("Test ok...", OutputHandler.MessageType.general, null, null);
                pst_handler.Close();
            }
            catch
            {
                if (pst_handler != null)
                {
                    pst_handler.Close();
                }
                throw;
            }
        }

        public PstFolderCollection GetFolders()
        {
            try
            {
                output_handler.notify_message("opening pst file from path: " + PST_file_path, OutputHandler.MessageType.general, null, null);
                // Ignores outlook_folder and returns the whole root collection.
                pst_handler = new PstReader(PST_file_path);

                output_handler.notify_message("getting root folders", OutputHandler.MessageType.general, null, null);
                
                PstFolderCollection pst_root_folders = pst_handler.GetPstRootFolders(true);
                pst_handler.Close();
                
                return pst_root_folders;
            }
            catch
            {
                if (pst_handler != null)
                {
                    pst_handler.Close();
                }
                throw;
            }
        }

        public override void DeleteEmailFromSource(Email email_to_be_deleted)
        {
            // Removes only the stored record; nothing in the PST file is changed.
            email_storage.DeleteObject(email_to_be_deleted);
            // A record without message or fields stays as the memory of the id, so the next Run does not take the email in again.
            email_storage.AddToEmails(new Email { Uid = email_to_be_deleted.Uid, Processed = true });
            email_storage.SaveChanges();
            output_handler.notify_message("Email deleted from the storage of " + email_address, OutputHandler.MessageType.general, null, null);
        }

    }
}
