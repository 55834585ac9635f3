using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace EmailMachine.EmailSources
{
    /// <summary>
    /// The emails of one email source, kept as an XML file in the data folder.
    /// </summary>
    public class EmailStorageContainer
    {
        private static readonly XmlSerializer serializer = new XmlSerializer(typeof(List<Email>));
        private readonly List<Email> emails = new List<Email>();
        public readonly string file_path;

        public EmailStorageContainer(string file_path)
        {
            this.file_path = file_path;
            if (File.Exists(file_path))
                using (FileStream fs = File.OpenRead(file_path))
                    emails = (List<Email>)serializer.Deserialize(fs);
            foreach (Email email in emails)
                email.storage = this;
        }

        public IQueryable<Email> Emails
        {
            get { return emails.AsQueryable(); }
        }

        public void AddToEmails(Email email)
        {
            email.storage = this;
            emails.Add(email);
        }

        public void DeleteObject(Email email)
        {
            emails.Remove(email);
            email.storage = null;
        }

        public void SaveChanges()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file_path));
            string temporary_path = file_path + ".tmp";
            using (FileStream fs = File.Create(temporary_path))
                serializer.Serialize(fs, emails);
            if (File.Exists(file_path))
                File.Delete(file_path);
            File.Move(temporary_path, file_path);
        }
    }
}
