using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace EmailMachine.EmailSources
{
    /// <summary>
    /// An email kept in the storage of its email source: the raw message, the fields extracted
    /// from it and the messages written while it was processed.
    /// </summary>
    public class Email
    {
        public string Uid;
        public byte[] EmlFile;
        public bool Processed;
        public string Events;
        public FieldValuePairCollection FieldValuePairs = new FieldValuePairCollection();

        [XmlIgnore]
        public EmailStorageContainer storage;
    }

    public class FieldValuePair
    {
        public string FieldName;
        public string FieldValue;
        public string Id;
    }

    /// <summary>
    /// The fields of an email. They are kept with the email, so Load has nothing left to read.
    /// </summary>
    public class FieldValuePairCollection : List<FieldValuePair>
    {
        public void Load()
        {
        }
    }
}
