/*
 * Extracts named field values from an email by running each configured expression, either a
 * regular expression or a wildcard pattern, over the email's stored plain-text body or subject.
 * RunSpecific walks the expressions in list order, has ApplyExpression produce the matched strings
 * and adds one field/value pair per match to the email, then saves the storage that holds the
 * email. ReturnedFields reports the field names those expressions produce.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using EmailMachine.EmailSources;

namespace EmailMachine.EmailParsers
{
    public class EmailParserExpMatch : EmailParserBase
    {
        /// <summary>
        /// List order sets the order in which pairs are added; two expressions with the same
        /// field_name both add pairs under that name.
        /// </summary>
        public List<FieldExpression> field_expressions;

        public EmailParserExpMatch()
            : base()
        {
            field_expressions = new List<FieldExpression>();
        }

        /// <summary>
        /// With no expressions it only posts a message, but the storage save at the end still runs.
        /// </summary>
        public override void RunSpecific(Email email_to_parse)
        {
            if (field_expressions.Count == 0)
            {
                output_handler.notify_message("Wprowadź co najmniej jedno wyrażenie do sparsowania.", OutputHandler.MessageType.general, null, null);
            }
            else
            {
                foreach (FieldExpression fe in field_expressions)
                {
                    List<string> fieldValues = ApplyExpression(fe, email_to_parse);
                    if (fieldValues.Count == 0)
                    {
                        output_handler.notify_message("Nie odnaleziono wartości pola '" + fe.field_name + "'.", OutputHandler.MessageType.general, null, null);
                    }
                    else if (fieldValues.Count == 1)
                    {
                        output_handler.notify_message("Odnaleziono jedną wartość pola '" + fe.field_name + "'.", OutputHandler.MessageType.general, null, null);
                    }
                    else
                    {
                        output_handler.notify_message(fieldValues.Count + " wartości pola '" + fe.field_name + "' odnaleziono.", OutputHandler.MessageType.general, null, null);
                    }

                    foreach (string fieldValue in fieldValues)
                    {
                        // The Id joins the email's Uid with a fresh Guid, so pairs for the same
                        // field and even the same value get distinct Ids.
                        email_to_parse.FieldValuePairs.Add(new EmailSources.FieldValuePair()
                    {
                        FieldName = fe.field_name,
                        FieldValue = fieldValue,
                        Id = email_to_parse.Uid + Guid.NewGuid()
                    });
                    }

                    // A field with no match still gets one pair with an empty value, so every
                    // expression leaves at least one pair on the email.
                    if (fieldValues.Count == 0)
                    {
                        email_to_parse.FieldValuePairs.Add(new EmailSources.FieldValuePair()
                        {
                            FieldName = fe.field_name,
                            FieldValue = "",
                            Id = email_to_parse.Uid + Guid.NewGuid()
                        });
                    }
                }
            }

            // Saving runs after all pairs are added; if no storage is found for this email,
            // nothing is saved.
            EmailStorageContainer storage = State.GetStorageFromAGivenEmail(email_to_parse);
            if (storage != null)
            {
                storage.SaveChanges();
            }
        }

        /// <summary>
        /// Returns an empty list for an expression whose type is not_set, so unconfigured
        /// expressions yield no values.
        /// </summary>
        private List<string> ApplyExpression(FieldExpression fe, Email email)
        {
            List<string> values = new List<string>();

            if (fe.expression_type == FieldExpression.ExpressionType.not_set)
            {
                return values;
            }

            // If the email has no matching source pair, the pattern runs against this empty
            // string.
            string textToRunExpressionOn = "";
            if (fe.get_value_from == FieldExpression.GetValueFrom.email_body)
            {
                // Only the first pair named body_plain_text is used when several exist.
                FieldValuePair fvp = email.FieldValuePairs.FirstOrDefault(pair => pair.FieldName == "body_plain_text");
                if (fvp != null)
                {
                    textToRunExpressionOn = fvp.FieldValue;
                }

            }
            else if (fe.get_value_from == FieldExpression.GetValueFrom.subject)
            {
                FieldValuePair fvp = email.FieldValuePairs.FirstOrDefault(pair => pair.FieldName == "subject");
                if (fvp != null)
                {
                    textToRunExpressionOn = fvp.FieldValue;
                }
            }

            string final_expression;
            if (fe.expression_type == FieldExpression.ExpressionType.regular_expression)
            {
                final_expression = fe.expression;
            }
            else
            {
                final_expression = TransformWildCardToRegularExpression(fe.expression);
            }

            // Multiline lets ^ and $ match at each line break in the body, not only at the ends of
            // the text.
            Regex rg = new Regex(final_expression, RegexOptions.IgnoreCase | RegexOptions.Multiline);
            // With multiple occurrences allowed, every non-overlapping match contributes values;
            // otherwise only the first match is used.
            if (fe.can_appear_multiple_times)
            {
                MatchCollection multipleMatchesExpression = rg.Matches(textToRunExpressionOn);
                foreach (Match singleMatchExpression in multipleMatchesExpression)
                {
                    values.AddRange(GetValueFromMatchCapture(singleMatchExpression, fe));
                }
            }
            else
            {
                Match singleMatchExpression = rg.Match(textToRunExpressionOn);
                values.AddRange(GetValueFromMatchCapture(singleMatchExpression, fe));
            }

            return values;
        }

        private string TransformWildCardToRegularExpression(string orgString)
        {
            // Escaping first makes every other character literal, then the escaped wildcards are
            // swapped back in. For example "a*b?" escapes to "a\*b\?" and becomes "a(.|\s)*?b.",
            // where * lazily spans any text including line breaks and ? matches one character
            // other than a newline.
            return Regex.Escape(orgString).Replace(@"\*", @"(.|\s)*?").Replace(@"\?", @".");
        }

        /// <summary>
        /// Prefers the captures of a group named after the field. For field price and pattern
        /// "Total: (?&lt;price&gt;\d+)" on "Total: 42" it returns "42". Without such a group, or
        /// when that group captured empty text, it returns the whole match "Total: 42".
        /// </summary>
        private List<string> GetValueFromMatchCapture(Match singleMatchExpression, FieldExpression fe)
        {
            List<String> values = new List<string>();
            try
            {
                if (singleMatchExpression.Success)
                {
                    // A missing group name yields an unsuccessful group of length zero, so control
                    // falls through to the whole-match branch below.
                    if (singleMatchExpression.Groups[fe.field_name] != null)
                    {
                        if (singleMatchExpression.Groups[fe.field_name].Length > 0)
                        {
                            // A repeated group such as (?<price>\d)+ records one capture per
                            // repetition, so a single match can return several values.
                            foreach (Capture c in singleMatchExpression.Groups[fe.field_name].Captures)
                            {
                                values.Add(c.Value);
                            }
                            return values;
                        }
                    }
                }
    
                if (singleMatchExpression.Success)
                {
                    // A match's Captures holds just the match itself, so this adds the full
                    // matched text once.
                    foreach (Capture c in singleMatchExpression.Captures)
                    {
                        values.Add(c.Value);
                    }
                }
            }
    
            catch
            {
            }

            return values;
        }

        /// <summary>
        /// Gives one name per expression in list order, keeping duplicates.
        /// </summary>
        public override List<string> ReturnedFields()
        {
            List<string> parseFields = new List<string>();
            foreach (FieldExpression fe in field_expressions)
            {
                parseFields.Add(fe.field_name);
            }

            return parseFields;
        }

        /// <summary>
        /// One field rule: which text to search, how to read the pattern, and whether to collect
        /// every match.
        /// </summary>
        public class FieldExpression
        {
            public enum ExpressionType { regular_expression, wildcard_expression, not_set };
            public enum GetValueFrom { email_body, subject };

            public string field_name;
            public string expression;
            public ExpressionType expression_type;
            public GetValueFrom get_value_from;
            public bool can_appear_multiple_times;

            /// <summary>
            /// New expressions start as not_set, so ApplyExpression skips them until a type is
            /// chosen.
            /// </summary>
            public FieldExpression()
            {
                expression_type = ExpressionType.not_set;
                expression = "";
                field_name = "";
                can_appear_multiple_times = false;
                get_value_from = GetValueFrom.email_body;
            }

            /// <summary>
            /// Builds a display label from the source, the pattern type and the pattern; a not_set
            /// expression returns only a prompt to fill in the required settings.
            /// </summary>
            public override string ToString()
            {
                string ret = "";

                if (expression_type == ExpressionType.not_set)
                {
                    ret = "Ustaw wszystkie wymagane parametry";
                    return ret;
                }

                switch (get_value_from)
                {
                    case GetValueFrom.email_body:
                        ret += "{Wiadomość} ";
                        break;
                    
                    case GetValueFrom.subject:
                        ret += "{Temat} ";
                        break;
                }

                switch (expression_type)
                {
                    case ExpressionType.regular_expression:
                        ret += "[Regex] " + expression + "";
                        break;
                    
                    case ExpressionType.wildcard_expression:
                        ret += "[Symbol] " + expression + "";
                        break;
                }

                if (can_appear_multiple_times)
                {
                    // Appended directly after the pattern with no separating space.
                    ret += "{Wielokrotne występowanie}";
                }

                return ret;
            }
        }
    }
}
