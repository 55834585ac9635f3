/*
 * Defines the abstract base for the actions that form processing chains, with the `XmlInclude`
 * list letting XML serialization handle the listed subclasses through this base type. `Run` picks
 * the email to work on, calls the subclass's `RunSpecific`, saves any storage tied to that email,
 * and stores the email in `output_email`. It then runs the next actions that `State` returns for
 * the success or failure branch. Children receive the same `output_handler` and this action's
 * email, so a chain runs depth-first through nested `Run` calls.
 * `ReplacePlaceHoldersWithFieldValues` is a helper that subclasses use to fill `{{field}}`
 * templates.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using EmailMachine.EmailSources;
using MailBee.Mime;
using System.Data.Objects.DataClasses;

#endregion

namespace EmailMachine.Actions
{
    [XmlInclude(typeof(ActionSendEmail))]
    [XmlInclude(typeof(ActionEmailForward))]
    [XmlInclude(typeof(ActionEmailSaver))]
    [XmlInclude(typeof(ActionExcel))]
    [XmlInclude(typeof(ActionAccess))]
    [XmlInclude(typeof(ActionODBC))]
    [XmlInclude(typeof(ActionMsSQL))]
    [XmlInclude(typeof(ActionMySQL))]
    [XmlInclude(typeof(ActionTXT))]
    [XmlInclude(typeof(ActionAttachmentSaver))]
    [XmlInclude(typeof(ActionBifurcator))]
    [XmlInclude(typeof(ActionScript))]
    [XmlInclude(typeof(ActionRunExternalProgram))]
    [XmlInclude(typeof(ActionEmpty))]
    [XmlInclude(typeof(ActionIterator))]
    [XmlInclude(typeof(ActionEmailDeleter))]
    [XmlInclude(typeof(ActionRunShellCommand))]
    public abstract class ActionBase
    {
        #region RunCondition enum

        public enum RunCondition
        {
            WhenFieldsAndEmailsAreAvailableFromEmailParser = 0,
            WhenEmailsAreAvailableFromThisEmailSource = 1,
            AfterThisActionSuccessfullyRuns = 2,
            AfterThisActionFails = 3,
            WhenCalledByThisScriptAction = 4,
            BeforeAnyEmailIsProcessed = 5,
            AfterAllEmailsAreProcessed = 6,
            NotSet = 7
        }

        #endregion

        public bool enabled = true;
        public int id;
        public string name;
        public ActionBase.RunCondition run_condition;
        /// <summary>
        /// The sign matters: the absolute value is the id looked up in `GetFeedingEmail`, and for
        /// an `EmailFilter` a positive id takes the passed email while a negative id takes the
        /// rejected one.
        /// </summary>
        public int apply_to_output_from_id;
        [XmlIgnore]
        public OutputHandler output_handler;
        [XmlIgnore]
        public Email output_email;

        public ActionBase()
        {
            this.output_handler = new OutputHandler();
            this.run_condition = RunCondition.NotSet;
            this.apply_to_output_from_id = 0;
            this.output_email = null;
        }

        /// <summary>
        /// Returns false without running when disabled, or when no feeding email exists and the run
        /// condition is not one of the three that allow a generated email; otherwise returns what
        /// `RunSpecific` reported.
        /// </summary>
        public bool Run(Email testing_email = null)
        {
            if (!this.enabled) return false;
            Email email_being_processed;

            if (testing_email == null)
            {
                email_being_processed = this.GetFeedingEmail();
                if (email_being_processed == null)
                {
                    // For these conditions an action with no input still runs, on a blank message
                    // saved to EML bytes and marked with a `GENERATED_FROM_ACTION_IN_SCRIPT`
                    // field.
                    if (this.run_condition == RunCondition.NotSet ||
                        this.run_condition == RunCondition.AfterAllEmailsAreProcessed ||
                        this.run_condition == RunCondition.BeforeAnyEmailIsProcessed)
                    {
                        email_being_processed = new Email();
                        MailMessage m = new MailMessage();
                        MemoryStream ms = new MemoryStream();
                        m.SaveMessage(ms);
                        email_being_processed.EmlFile = ms.ToArray();
                        email_being_processed.FieldValuePairs.Add(new FieldValuePair()
                        {
                            FieldName = "GENERATED_FROM_ACTION_IN_SCRIPT",
                            FieldValue = "true",
                            Id = Guid.NewGuid().ToString()
                        });
                    }
                    else return false;
                }
            }
            else
                email_being_processed = testing_email;

            output_handler.notify_running_item(this.id);
            output_handler.notify_message("");
            output_handler.notify_message(" of action: " + this.name, OutputHandler.MessageType.title);

            bool success;
            try
            {
                success = this.RunSpecific(email_being_processed);
            }
            catch (Exception e)
            {
                // A failing action reports why and runs its failure chain.
                output_handler.notify_message(e.Message, OutputHandler.MessageType.error);
                success = false;
            }

            // Storage is saved whether the action succeeded or failed, so field changes made
            // before an exception are kept.
            var storage = State.GetStorageFromAGivenEmail(email_being_processed);
            if (storage != null) storage.SaveChanges();

            // Must be set before the children run; `ActionIterator` and `ActionBifurcator` are
            // skipped here and do not get their children run by this method.
            this.output_email = email_being_processed;

            //Run the child actions:
            if (!(this.GetType() == typeof(ActionIterator)))
                if (!(this.GetType() == typeof(ActionBifurcator)))
                    if (email_being_processed != null)
                        this.RunChildActions(success);
            return success;
        }

        /// <summary>
        /// The flag passed to `State.GetNextActionsInTheChain` is the inverse of success, so a
        /// failed run follows the other branch; each enabled child gets this handler and this
        /// output email as its input, bypassing its own `GetFeedingEmail`.
        /// </summary>
        protected void RunChildActions(bool calling_action_is_succesful)
        {
            List<ActionBase> child_actions;
            if (calling_action_is_succesful)
                child_actions = State.GetNextActionsInTheChain(this, false);
            else
                child_actions = State.GetNextActionsInTheChain(this, true);
            foreach (var child_action in child_actions)
                if (child_action.enabled)
                {
                    child_action.output_handler = this.output_handler;
                    child_action.Run(this.output_email);
                }
            output_handler.notify_message("");
        }

        /// <summary>
        /// Each `{{name}}` (no braces or pipe inside) becomes the last value stored under that
        /// name, e.g. "Hi {{Name}}" with Name = ["a","b"] gives "Hi b". A missing name makes
        /// `GetValues` return null, so `Last()` throws and the placeholder becomes empty.
        /// </summary>
        protected internal string ReplacePlaceHoldersWithFieldValues(string str_with_placeholders, NameValueCollection field_set)
        {
            string str_out = "";

            Regex place_holder_reg_ex = new Regex(@"\{\{([^\{\}\|]+)\}\}");
            MatchCollection matches = place_holder_reg_ex.Matches(str_with_placeholders);

            List<string> found_fields = new List<string>();
            List<string> inserted_values = new List<string>();

            for (int i = 0; i < matches.Count; i++)
            {
                // Strips the two braces on each side of the match to get the field name.
                string field_name = matches[i].Value.Substring(2, matches[i].Value.Length - 4);
                string field_value_to_insert;

                try
                {
                    var v = field_set.GetValues(field_name);
                    field_value_to_insert = v.Last();
                }
                catch
                {
                    field_value_to_insert = "";
                }

                if (field_value_to_insert != null)
                {
                    found_fields.Add(field_name);
                    inserted_values.Add(field_value_to_insert);
                }
            }

            str_out += str_with_placeholders;

            // `Replace` swaps every occurrence, so a placeholder repeated in the text is filled
            // everywhere, and a repeated entry in the list finds nothing left to replace.
            for (int i = 0; i < found_fields.Count; i++)
                str_out = str_out.Replace("{{" + found_fields[i] + "}}", inserted_values[i]);

            return str_out;
        }

        public bool CausesALoop(ActionBase calling_action)
        {
            return false;
        }

        public abstract bool RunSpecific(Email run_with_the_fields_from_this_email);
        public abstract List<string> ActionGetAddedFields();

        /// <summary>
        /// Returns null when no object has that id or its type matches none of the cases below.
        /// Sources, parsers and actions are matched by their direct base class only, and
        /// `EmailFilter` by exact type.
        /// </summary>
        public Email GetFeedingEmail()
        {
            Email feeding_email = null;
            object calling_obj = State.GetObjectFromId(Math.Abs(this.apply_to_output_from_id));
            if (calling_obj == null) return null;
            else if (calling_obj.GetType().BaseType == typeof(EmailSourceBase))
                feeding_email = (calling_obj as EmailSourceBase).output_email;
            else if (calling_obj.GetType() == typeof(EmailFilter) && this.apply_to_output_from_id > 0)
                feeding_email = (calling_obj as EmailFilter).output_email_that_passed_the_filter;
            else if (calling_obj.GetType() == typeof(EmailFilter) && this.apply_to_output_from_id < 0)
                feeding_email = (calling_obj as EmailFilter).output_email_that_have_not_passed_the_filter;
            else if (calling_obj.GetType().BaseType == typeof(EmailParsers.EmailParserBase))
                feeding_email = (calling_obj as EmailParsers.EmailParserBase).output_email;
            else if (calling_obj.GetType().BaseType == typeof(ActionBase))
                feeding_email = (calling_obj as ActionBase).output_email;
            return feeding_email;
        }
    }
}
