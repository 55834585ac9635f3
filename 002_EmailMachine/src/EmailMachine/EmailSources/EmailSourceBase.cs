using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace EmailMachine.EmailSources
{
    [XmlInclude(typeof(EmailSourceEmpty))]
    [XmlInclude(typeof(EmailSourceOutlookFolder))]
    public abstract class EmailSourceBase
    {
        /// <summary>
        /// The header that carries the id of an email in its source, for the filters.
        /// </summary>
        public static string email_filter_id_header = "X-EmailAndParser-Id";

        /// <summary>
        /// The largest storage file that new emails are still added to.
        /// </summary>
        public static long email_storage_size_limit = 3L * 1024 * 1024 * 1024;

        public int id;
        /// <summary>
        /// The name of the email source, as the left panel shows it.
        /// </summary>
        public string email_address;
        public bool enabled = true;
        public List<EmailFilter> email_filters = new List<EmailFilter>();

        [XmlIgnore]
        public Email output_email;
        [XmlIgnore]
        public OutputHandler output_handler = new OutputHandler();

        private EmailStorageContainer _email_storage;

        [XmlIgnore]
        public EmailStorageContainer email_storage
        {
            get
            {
                if (_email_storage == null)
                    _email_storage = new EmailStorageContainer(EmailStorageFilePath());
                return _email_storage;
            }
        }

        public string EmailStorageFilePath()
        {
            return Path.Combine(State.data_folder, "email_storage_" + id + ".xml");
        }

        public void CheckThatEmailStorageFileDoesNotExceedSizeLimit()
        {
            FileInfo storage_file = new FileInfo(EmailStorageFilePath());
            if (storage_file.Exists && storage_file.Length > email_storage_size_limit)
                throw new Exception("The email storage of " + email_address + " (" + storage_file.FullName + ") exceeds its size limit of " + email_storage_size_limit + " bytes.");
        }

        public void DeleteEmailStorage()
        {
            _email_storage = null;
            if (File.Exists(EmailStorageFilePath()))
                File.Delete(EmailStorageFilePath());
        }

        public abstract List<Email> RunSpecific();
        public abstract void Test();
        public abstract void DeleteEmailFromSource(Email email_to_be_deleted);
    }
}
