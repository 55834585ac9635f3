using System.Collections.Generic;
using System.Linq;
using EmailMachine.EmailSources;

namespace EmailMachine.Actions
{
    public class ActionIterator : ActionBase
    {
        public List<string> iterate_on_these_fields = new List<string>();

        public override bool RunSpecific(Email run_with_the_fields_from_this_email)
        {
            Email email = run_with_the_fields_from_this_email;
            int count = 0;
            foreach (string field in iterate_on_these_fields)
                count = System.Math.Max(count, email.FieldValuePairs.Count(p => p.FieldName == field));

            // Round i gives the child actions the email with the i-th value of each chosen field.
            for (int i = 0; i < count; i++)
            {
                Email one_value_email = new Email { Uid = email.Uid, EmlFile = email.EmlFile, Processed = email.Processed };
                one_value_email.FieldValuePairs.AddRange(email.FieldValuePairs.Where(p => !iterate_on_these_fields.Contains(p.FieldName)));
                string values = "";
                foreach (string field in iterate_on_these_fields)
                {
                    FieldValuePair pair = email.FieldValuePairs.Where(p => p.FieldName == field).ElementAtOrDefault(i);
                    if (pair == null) continue;
                    one_value_email.FieldValuePairs.Add(pair);
                    values += " " + field + " = " + pair.FieldValue;
                }
                output_handler.notify_message("Iteration " + (i + 1) + " of " + count + ":" + values, OutputHandler.MessageType.general);
                this.output_email = one_value_email;
                RunChildActions(true);
            }
            this.output_email = email;
            return true;
        }

        public override List<string> ActionGetAddedFields()
        {
            return new List<string>();
        }
    }
}
