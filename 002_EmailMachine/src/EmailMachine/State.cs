using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using EmailMachine.Actions;
using EmailMachine.EmailParsers;
using EmailMachine.EmailSources;

namespace EmailMachine
{
    /// <summary>
    /// The items of the email machine (sources with their filters, parsers and actions), the links
    /// between them, the runner and the saved configuration.
    /// </summary>
    public static partial class State
    {
        public static List<EmailSourceBase> email_sources = new List<EmailSourceBase>();
        public static List<EmailParserBase> email_parsers = new List<EmailParserBase>();
        public static List<ActionBase> actions = new List<ActionBase>();

        /// <summary>
        /// Where the configuration, the email storages and the licence files are kept.
        /// </summary>
        public static string data_folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "EmailAndParser");

        public static class testing_parameters
        {
            /// <summary>
            /// The sample email (EML) that the dialogs test parsers and actions with.
            /// </summary>
            public static byte[] email;
        }

        public static class saved_preferences
        {
            /// <summary>
            /// The least important message type that the output shows.
            /// </summary>
            public static OutputHandler.MessageType detail_level = OutputHandler.MessageType.debug;

            public static bool IsThisMessageBelowDetailLevel(OutputHandler.MessageType message_type)
            {
                return message_type >= detail_level;
            }
        }

        public class TuplaEnteros
        {
            public int a;
            public int b;

            public TuplaEnteros(int a, int b)
            {
                this.a = a;
                this.b = b;
            }
        }

        /// <summary>
        /// The names of the fields that one item adds to the emails that reach it.
        /// </summary>
        public class FieldNameList
        {
            public string item_name;
            public List<string> field_names = new List<string>();
        }

        public static IEnumerable<EmailFilter> AllEmailFilters()
        {
            return email_sources.SelectMany(es => es.email_filters);
        }

        /// <summary>
        /// An id above every id in use (and above those of the given source and its filters).
        /// </summary>
        public static int getNewId(object item_being_edited)
        {
            List<int> ids = new List<int> { 0 };
            ids.AddRange(email_sources.Select(i => i.id));
            ids.AddRange(AllEmailFilters().Select(i => i.id));
            ids.AddRange(email_parsers.Select(i => i.id));
            ids.AddRange(actions.Select(i => i.id));
            EmailSourceBase source = item_being_edited as EmailSourceBase;
            if (source != null)
            {
                ids.Add(source.id);
                ids.AddRange(source.email_filters.Select(i => i.id));
            }
            return ids.Max() + 1;
        }

        public static object GetObjectFromId(int id)
        {
            foreach (EmailSourceBase es in email_sources)
            {
                if (es.id == id) return es;
                foreach (EmailFilter ef in es.email_filters)
                    if (ef.id == id) return ef;
            }
            foreach (EmailParserBase ep in email_parsers)
                if (ep.id == id) return ep;
            foreach (ActionBase a in actions)
                if (a.id == id) return a;
            return null;
        }

        private static void Swap<T>(List<T> list, T item1, T item2)
        {
            int index1 = list.IndexOf(item1);
            int index2 = list.IndexOf(item2);
            if (index1 < 0 || index2 < 0) return;
            list[index1] = item2;
            list[index2] = item1;
        }

        public static void SwapEmailSources(EmailSourceBase es1, EmailSourceBase es2)
        {
            Swap(email_sources, es1, es2);
        }

        public static void SwapEmailFilters(EmailFilter ef1, EmailFilter ef2)
        {
            foreach (EmailSourceBase es in email_sources)
                Swap(es.email_filters, ef1, ef2);
        }

        public static void SwapEmailParsers(EmailParserBase ep1, EmailParserBase ep2)
        {
            Swap(email_parsers, ep1, ep2);
        }

        public static void SwapActions(ActionBase a1, ActionBase a2)
        {
            Swap(actions, a1, a2);
        }

        /// <summary>
        /// Unlinks the parsers and actions whose linked item no longer exists.
        /// </summary>
        public static void RemoveWrongLinksBetweenItems()
        {
            foreach (EmailParserBase ep in email_parsers)
                if (GetObjectFromId(Math.Abs(ep.applied_to_emails_from_emailsource_or_filter_id)) == null)
                    ep.applied_to_emails_from_emailsource_or_filter_id = 0;
            foreach (ActionBase a in actions)
                if (GetObjectFromId(Math.Abs(a.apply_to_output_from_id)) == null)
                    a.apply_to_output_from_id = 0;
        }

        /// <summary>
        /// The links between items as (linked item id, item id) pairs, with the sign they are
        /// stored with.
        /// </summary>
        public static List<TuplaEnteros> GetGrafoRelacionesElementos()
        {
            List<TuplaEnteros> pairs = new List<TuplaEnteros>();
            foreach (EmailParserBase ep in email_parsers)
                if (ep.applied_to_emails_from_emailsource_or_filter_id != 0)
                    pairs.Add(new TuplaEnteros(ep.applied_to_emails_from_emailsource_or_filter_id, ep.id));
            foreach (ActionBase a in actions)
                if (a.apply_to_output_from_id != 0)
                    pairs.Add(new TuplaEnteros(a.apply_to_output_from_id, a.id));
            return pairs;
        }

        public static EmailStorageContainer GetStorageFromAGivenEmail(Email email)
        {
            return email == null ? null : email.storage;
        }

        /// <summary>
        /// The actions that follow the given one when it succeeds, or when it fails.
        /// </summary>
        public static List<ActionBase> GetNextActionsInTheChain(ActionBase action, bool failed)
        {
            ActionBase.RunCondition condition = failed ? ActionBase.RunCondition.AfterThisActionFails : ActionBase.RunCondition.AfterThisActionSuccessfullyRuns;
            return actions.FindAll(a => a.run_condition == condition && a.apply_to_output_from_id == action.id);
        }

        /// <summary>
        /// The email source at the top of the chain of links that leads to the item.
        /// </summary>
        public static EmailSourceBase GetFeedingEmailSourceForThisItem(object item)
        {
            for (int steps = 0; item != null && steps <= actions.Count + email_parsers.Count + 1; steps++)
            {
                if (item is EmailSourceBase) return (EmailSourceBase)item;
                if (item is EmailFilter) item = GetObjectFromId(((EmailFilter)item).filters_email_from_the_email_source_id);
                else if (item is EmailParserBase) item = GetObjectFromId(Math.Abs(((EmailParserBase)item).applied_to_emails_from_emailsource_or_filter_id));
                else if (item is ActionBase) item = GetObjectFromId(Math.Abs(((ActionBase)item).apply_to_output_from_id));
                else return null;
            }
            return null;
        }

        public static NameValueCollection FieldValuePairsToNameValueCollection(IEnumerable<FieldValuePair> field_value_pairs)
        {
            NameValueCollection fields = new NameValueCollection();
            foreach (FieldValuePair fvp in field_value_pairs)
                fields.Add(fvp.FieldName, fvp.FieldValue);
            return fields;
        }

        /// <summary>
        /// The fields that the emails carry when they reach the item: those the source writes,
        /// then those the parsers and actions up the chain add.
        /// </summary>
        public static List<FieldNameList> GetFieldNamesThatAnActionExpects(object item)
        {
            List<FieldNameList> lists = new List<FieldNameList>();
            for (int steps = 0; item != null && steps <= actions.Count + email_parsers.Count + 1; steps++)
            {
                FieldNameList list = new FieldNameList();
                if (item is EmailSourceBase)
                {
                    list.item_name = ((EmailSourceBase)item).email_address;
                    list.field_names.AddRange(new string[] {
                        Model.EMAIL_FieldTags.EmailSubject, Model.EMAIL_FieldTags.EmailFromName, Model.EMAIL_FieldTags.EmailToEmail,
                        Model.EMAIL_FieldTags.EmailCcEmail, Model.EMAIL_FieldTags.EmailBccEmail, Model.EMAIL_FieldTags.EmailText,
                        Model.EMAIL_FieldTags.EmailDateTime, Model.EMAIL_FieldTags.ActualDate });
                    item = null;
                }
                else if (item is EmailFilter)
                {
                    item = GetObjectFromId(((EmailFilter)item).filters_email_from_the_email_source_id);
                    continue;
                }
                else if (item is EmailParserBase)
                {
                    EmailParserBase ep = (EmailParserBase)item;
                    list.item_name = ep.name;
                    list.field_names.AddRange(ep.ReturnedFields());
                    item = GetObjectFromId(Math.Abs(ep.applied_to_emails_from_emailsource_or_filter_id));
                }
                else if (item is ActionBase)
                {
                    ActionBase a = (ActionBase)item;
                    list.item_name = a.name;
                    list.field_names.AddRange(a.ActionGetAddedFields());
                    item = GetObjectFromId(Math.Abs(a.apply_to_output_from_id));
                }
                else break;
                if (list.field_names.Count > 0)
                    lists.Insert(0, list);
            }
            return lists;
        }

        /// <summary>
        /// The saved configuration: the three lists of items.
        /// </summary>
        public class Configuration
        {
            public List<EmailSourceBase> email_sources = new List<EmailSourceBase>();
            public List<EmailParserBase> email_parsers = new List<EmailParserBase>();
            public List<ActionBase> actions = new List<ActionBase>();
        }

        public static string ConfigurationFilePath()
        {
            return Path.Combine(data_folder, "configuration.xml");
        }

        public static void SaveConfiguration()
        {
            Directory.CreateDirectory(data_folder);
            Configuration configuration = new Configuration { email_sources = email_sources, email_parsers = email_parsers, actions = actions };
            using (FileStream fs = File.Create(ConfigurationFilePath()))
                new XmlSerializer(typeof(Configuration)).Serialize(fs, configuration);
        }

        /// <summary>
        /// Loads the saved configuration; with none saved, the lists are left empty.
        /// </summary>
        public static void LoadConfiguration()
        {
            Configuration configuration = new Configuration();
            if (File.Exists(ConfigurationFilePath()))
                using (FileStream fs = File.OpenRead(ConfigurationFilePath()))
                    configuration = (Configuration)new XmlSerializer(typeof(Configuration)).Deserialize(fs);
            email_sources = configuration.email_sources;
            email_parsers = configuration.email_parsers;
            actions = configuration.actions;
        }

        /// <summary>
        /// Runs the email machine once: the actions before any email, each new email of each
        /// enabled source through its actions, parsers and filters, then the actions after all.
        /// </summary>
        public static void RunEmailMachine(OutputHandler output_handler)
        {
            output_handler.notify_started();
            try
            {
                if (GetLicenseStatus() == LicenseStatusEnum.BadLicenseScenario)
                {
                    output_handler.notify_message("The trial period is over and no valid licence is registered: no email is processed.", OutputHandler.MessageType.error);
                    return;
                }
                output_handler.notify_message("Email machine started", OutputHandler.MessageType.start_and_finished);
                RunLinkedActions(ActionBase.RunCondition.BeforeAnyEmailIsProcessed, 0, output_handler);

                foreach (EmailSourceBase email_source in email_sources.ToList())
                {
                    if (!email_source.enabled) continue;
                    output_handler.notify_running_item(email_source.id);
                    output_handler.notify_message(" of email source: " + email_source.email_address, OutputHandler.MessageType.title);
                    email_source.output_handler = output_handler;
                    List<Email> emails;
                    try
                    {
                        emails = email_source.RunSpecific();
                    }
                    catch (Exception e)
                    {
                        output_handler.notify_message(e.Message, OutputHandler.MessageType.error);
                        continue;
                    }

                    for (int i = 0; i < emails.Count; i++)
                    {
                        Email email = emails[i];
                        output_handler.email_being_processed = email;
                        output_handler.notify_message("Email " + (i + 1) + " of " + emails.Count, OutputHandler.MessageType.email_x_of_y, null, email);
                        output_handler.notify_message("", OutputHandler.MessageType.email_body, null, email);
                        email_source.output_email = email;
                        RunParsersAndActionsLinkedTo(email_source.id, email, output_handler);

                        foreach (EmailFilter email_filter in email_source.email_filters.ToList())
                        {
                            if (!email_filter.enabled) continue;
                            email_filter.output_handler = output_handler;
                            bool passed;
                            try
                            {
                                passed = email_filter.Run(email);
                            }
                            catch (Exception e)
                            {
                                output_handler.notify_message(e.Message, OutputHandler.MessageType.error);
                                continue;
                            }
                            RunParsersAndActionsLinkedTo(passed ? email_filter.id : -email_filter.id, email, output_handler);
                        }

                        email.Processed = true;
                        output_handler.email_being_processed = null;
                        if (email.storage != null)
                            email.storage.SaveChanges();
                    }
                }

                RunLinkedActions(ActionBase.RunCondition.AfterAllEmailsAreProcessed, 0, output_handler);
                output_handler.notify_message("Email machine finished", OutputHandler.MessageType.start_and_finished);
            }
            finally
            {
                output_handler.email_being_processed = null;
                output_handler.notify_stopped();
            }
        }

        private static void RunParsersAndActionsLinkedTo(int item_id, Email email, OutputHandler output_handler)
        {
            RunLinkedActions(ActionBase.RunCondition.WhenEmailsAreAvailableFromThisEmailSource, item_id, output_handler);
            foreach (EmailParserBase email_parser in email_parsers.ToList())
            {
                if (!email_parser.enabled || email_parser.applied_to_emails_from_emailsource_or_filter_id != item_id) continue;
                email_parser.output_handler = output_handler;
                if (email_parser.Run(email))
                    RunLinkedActions(ActionBase.RunCondition.WhenFieldsAndEmailsAreAvailableFromEmailParser, email_parser.id, output_handler);
            }
        }

        private static void RunLinkedActions(ActionBase.RunCondition run_condition, int item_id, OutputHandler output_handler)
        {
            foreach (ActionBase action in actions.ToList())
            {
                if (!action.enabled || action.run_condition != run_condition || action.apply_to_output_from_id != item_id) continue;
                action.output_handler = output_handler;
                try
                {
                    action.Run();
                }
                catch (Exception e)
                {
                    output_handler.notify_message(e.Message, OutputHandler.MessageType.error);
                }
            }
        }
    }
}
