/*
 * Pulls named field values out of an email's plain-text body using per-field start and end
 * delimiter rules, and stores each value back on the email as a field/value pair. RunSpecific
 * walks field_rules in order. For each rule, g_get_value_strings_within_text_data uses
 * obtainDelimterLocation to find the start delimiter, then the end delimiter after it, and takes
 * the text between them. Each match is a DelimiterMatch whose EndIndex is where the delimiter
 * begins and whose StartIndex is just past it, so a value runs from the start match's StartIndex
 * to the end match's EndIndex. After all rules run, the changes are saved through the email's
 * storage container when one is found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using EmailMachine.EmailSources;

namespace EmailMachine.EmailParsers
{
    public class EmailParserSimple : EmailParserBase
    {
        /// <summary>
        /// Rules are applied in list order by RunSpecific, and their field_name values, duplicates
        /// included, are what ReturnedFields reports.
        /// </summary>
        public List<FieldRule> field_rules;

        public EmailParserSimple()
            : base()
        {
            field_rules = new List<FieldRule>();
        }

        /// <summary>
        /// One extraction rule: a start and an end delimiter, each with its own kind, text and
        /// line/char position, plus whether the field is collected repeatedly.
        /// </summary>
        public class FieldRule
        {
            public string field_name;

            public enum DelimiterType { regular_expression, wildcard_expression, text, any_of_these_chars, end_of_line, none, bydefault, specific_position }//bydefault is just for receiving value from userinterface
            public DelimiterType start_delimiter_type;
            public string start_delimiter;
            public bool this_field_may_appear_multiple_times_in_the_same_email;

            /// <summary>
            /// These are 1-based line and character numbers, used only when start_delimiter_type is
            /// specific_position; a value below 1 makes the match fail.
            /// </summary>
            public int start_line_pos;
            public int start_char_pos;
            public DelimiterType end_delimiter_type;
            public string end_delimiter;
            public int end_line_pos;
            public int end_char_pos;
            /// <summary>
            /// When true, extraction loops over the body and collects every start/end pair instead
            /// of stopping at the first.
            /// </summary>
            public bool can_appear_multiple_times;

            /// <summary>
            /// Both kinds default to none, so a fresh rule extracts nothing and describes itself as
            /// not fully specified until both are set.
            /// </summary>
            public FieldRule()
            {
                start_delimiter_type = FieldRule.DelimiterType.none;
                start_delimiter = "";
                start_line_pos = 1;
                start_char_pos = 1;

                end_delimiter_type = FieldRule.DelimiterType.none;
                end_delimiter = "";
                end_line_pos = 1;
                end_char_pos = 1;
            }

            /// <summary>
            /// Describes the rule for display; none and bydefault add nothing for their side, and
            /// if either side is none the whole text is replaced by the not-fully-specified
            /// message.
            /// </summary>
            public override string ToString()
            {
                string str = "";
                switch (start_delimiter_type)
                {
                    case FieldRule.DelimiterType.any_of_these_chars:
                        str += "Start Delimiter: '" + start_delimiter + "'";
                        break;
                    case FieldRule.DelimiterType.end_of_line:
                        str += "Start Delimiter: End-of-Line";
                        break;
                    case FieldRule.DelimiterType.regular_expression:
                        str += "Start Delimiter: [Reg. Expr.] '" + start_delimiter + "'";
                        break;
                    case FieldRule.DelimiterType.text:
                        str += "Start Delimiter: [Text] '" + start_delimiter + "'";
                        break;
                    case FieldRule.DelimiterType.wildcard_expression:
                        str += "Start Delimiter: [Wildcard Expr.] '" + start_delimiter + "'";
                        break;
                    case FieldRule.DelimiterType.specific_position:
                        str += "Start Pos. at Line " + start_line_pos + " Char " + start_char_pos;
                        break;
                }

                switch (end_delimiter_type)
                {
                    case FieldRule.DelimiterType.any_of_these_chars:
                        str += ", End Delimiter: '" + end_delimiter + "'";
                        break;
                    case FieldRule.DelimiterType.end_of_line:
                        str += ", End Delimiter: End-of-Line";
                        break;
                    case FieldRule.DelimiterType.regular_expression:
                        str += ", End Delimiter: [Reg. Expr.] '" + end_delimiter + "'";
                        break;
                    case FieldRule.DelimiterType.text:
                        str += ", End Delimiter: [Text] '" + end_delimiter + "'";
                        break;
                    case FieldRule.DelimiterType.wildcard_expression:
                        str += ", End Delimiter: [Wildcard Expr.] '" + end_delimiter + "'";
                        break;
                    case FieldRule.DelimiterType.specific_position:
                        str += ", End Pos. at Line " + end_line_pos + " Char " + end_char_pos;
                        break;
                }
                if (can_appear_multiple_times)
                {
                    str += ", Multiple Occur.";
                }
                if (end_delimiter_type == FieldRule.DelimiterType.none || start_delimiter_type == FieldRule.DelimiterType.none)
                {
                    str = "Delimiter Settings of this field are not fully specified";
                }


                return str;
            }

        }
        public override void RunSpecific(Email email_to_parse)
        {
            // With no rules only this message is sent, but the save step below still runs.
            if (field_rules.Count == 0)
            {
                output_handler.notify_message("Parser does not specify any extraction settings.", OutputHandler.MessageType.general, null, null);
            }

            foreach (FieldRule rule in field_rules)
            {
                List<string> str_values = g_get_value_strings_within_text_data(rule, email_to_parse);
                if (0 == str_values.Count)
                {
                    output_handler.notify_message("Field "+rule.field_name+" data not found.", OutputHandler.MessageType.general, null, null);
                }else if (1 == str_values.Count)
                {
                    output_handler.notify_message("Field " + rule.field_name + " data found.", OutputHandler.MessageType.general, null, null);
                }else
                {
                    output_handler.notify_message(str_values.Count+" occurrences of field " + rule.field_name + " data found.", OutputHandler.MessageType.general, null, null);
                }
                foreach (string str_value in str_values)
                {
                    // Each Id is the email Uid followed by a new Guid, so several occurrences of
                    // one field get distinct Ids.
                    email_to_parse.FieldValuePairs.Add(new FieldValuePair { FieldName = rule.field_name, FieldValue = str_value, Id = email_to_parse.Uid + Guid.NewGuid() });
                }
                
                // A rule that finds nothing still adds a pair with an empty value, so every rule
                // leaves at least one pair named after its field on the email.
                if (0 == str_values.Count)
                {
                    email_to_parse.FieldValuePairs.Add(new FieldValuePair { FieldName = rule.field_name, FieldValue = "", Id = email_to_parse.Uid + Guid.NewGuid() });
                }
            }


            // Saving happens once, after all rules, and is skipped when no storage container is
            // found for the email.
            EmailStorageContainer storage_container = State.GetStorageFromAGivenEmail(email_to_parse);
            if (storage_container != null)
            {
                storage_container.SaveChanges();
            }  
        }
        /// <summary>
        /// start_search_at = 0 to run it for the first time
        /// </summary>
        private List<string> g_get_value_strings_within_text_data(FieldRule rule,Email email_to_parse, int start_search_at = 0)
        {
            // Returns the text between the rule's delimiters in the body_plain_text pair, dropping
            // zero-length values. Example: body "Name: Bob\r\n" with start text "Name: " matches
            // at 0 with StartIndex 6; an end_of_line end delimiter searches from 7 and finds '\r'
            // at 9, so Substring(6, 3) gives "Bob".
            List<string> str_values = new List<string>();
            int start_search_at_local = start_search_at;
            // With either side unset there is no way to bound a value, so nothing is returned.
            if (rule.start_delimiter_type == FieldRule.DelimiterType.none || rule.end_delimiter_type == FieldRule.DelimiterType.none)
            {
                return str_values;
            }

            string email_body = "";

            // If the email has no such pair the body stays empty; if several share the name, the
            // first is used.
            FieldValuePair fvp = email_to_parse.FieldValuePairs.FirstOrDefault(p => p.FieldName == "body_plain_text");
            if (fvp != null)
                email_body = fvp.FieldValue;

            EmailParserSimple.DelimiterMatch delimiters_location;
            
            if (!rule.can_appear_multiple_times)
            {
                delimiters_location = obtainDelimterLocation(start_search_at_local, rule.start_delimiter, rule.start_line_pos, rule.start_char_pos, rule.start_delimiter_type, email_body);
                if (delimiters_location == null)
                {
                    return str_values;
                }
                // The end delimiter is searched from just past the start delimiter, so it can't
                // match before or inside it.
                EmailParserSimple.DelimiterMatch final_delimiters_location = obtainDelimterLocation(delimiters_location.StartIndex,rule.end_delimiter, rule.end_line_pos, rule.end_char_pos, rule.end_delimiter_type, email_body);
                if (final_delimiters_location == null)
                {
                    return str_values;
                }
                // The length is measured from the start match's StartIndex to the end match's
                // EndIndex. It is clamped to zero when the end lies before the start, giving an
                // empty value that is then dropped.
                int strl = final_delimiters_location.EndIndex - delimiters_location.StartIndex;
                if (strl < 0)
                {
                    strl = 0;
                }

                string str_value = email_body.Substring(delimiters_location.StartIndex, strl);
                if (str_value.Length > 0)
                {
                    str_values.Add(str_value);
                }
                return str_values;
            }
            else // The delimiters can appear multiple times.
            {
                // The start_search_at argument is not used on this path; the scan always begins at
                // the top of the body.
                start_search_at_local = 0;
                bool end_loop = false;
                do
                {
                    end_loop = false;
                    delimiters_location = obtainDelimterLocation(start_search_at_local, rule.start_delimiter, rule.start_line_pos, rule.start_char_pos, rule.start_delimiter_type, email_body);
                    if (delimiters_location == null)
                    {
                        end_loop = true;
                    }
                    EmailParserSimple.DelimiterMatch final_delimiters_location = null;
                    if (delimiters_location != null)
                    {
                        final_delimiters_location = obtainDelimterLocation(delimiters_location.StartIndex, rule.end_delimiter, rule.end_line_pos, rule.end_char_pos, rule.end_delimiter_type, email_body);
                    }
                    if (final_delimiters_location == null)
                    {
                        end_loop = true;
                    }
                    
                    if (!end_loop)
                    {
                        // If this end delimiter did not move past the previous search point, the
                        // scan is making no progress, so the loop stops after this pass.
                        if (final_delimiters_location.StartIndex <= start_search_at_local)
                        {
                            end_loop = true;
                        }
                        // The next start delimiter is searched from just past this end delimiter.
                        // Example: "A:1;A:2;" with text delimiters "A:" and ";" yields "1" (search
                        // moves to 4), then "2" (to 8), then finds no further "A:" and stops.
                        start_search_at_local = final_delimiters_location.StartIndex;

                        int strl = final_delimiters_location.EndIndex - delimiters_location.StartIndex;
                        if (strl < 0)
                        {
                            strl = 0;
                        }
                        string str_value = email_body.Substring(delimiters_location.StartIndex, strl);
                        // A start delimiter that does not move on (a specific position) finds the same value again: it is not added twice.
                        if (str_value.Length > 0 && !end_loop)
                        {
                            str_values.Add(str_value);
                        }
                        
                    }


                }
                while (!end_loop);
                return str_values;
            }
        }

        /// <summary>
        /// One name per rule, in rule order.
        /// </summary>
        public override List<string> ReturnedFields()
        {
            List<string> out_list = new List<string>();

            foreach (FieldRule f in field_rules)
            {
                out_list.Add(f.field_name);
            }

            return out_list;

        }

        /// <summary>
        /// EndIndex is where a delimiter begins and StartIndex the first index after it; a start
        /// delimiter's StartIndex and an end delimiter's EndIndex bound the value.
        /// </summary>
        private class DelimiterMatch
        {
            public int EndIndex;
            public int StartIndex;
        }

        /// <summary>
        /// Finds the first delimiter of the given kind at or after start_search_at. It returns null
        /// when nothing is found, when the kind is none or bydefault, or when a regular expression
        /// throws.
        /// </summary>
        private DelimiterMatch obtainDelimterLocation(int start_search_at, String delimiter, int line_pos, int char_pos, EmailParserSimple.FieldRule.DelimiterType delimiter_type, String whole_text)
        {
            int match_index;
            DelimiterMatch return_region_position = new DelimiterMatch();
            switch (delimiter_type)
            {
                // Matches the first occurrence of any single character of delimiter; that one
                // character is consumed, so StartIndex is one past it. An empty delimiter never
                // matches.
                case EmailParserSimple.FieldRule.DelimiterType.any_of_these_chars:
                    {
                        char[] chararray = new char[delimiter.Length];
                        int cur_index = 0;

                        foreach (char ch in delimiter)
                        {
                            chararray[cur_index++] = ch;
                        }
                        return_region_position.EndIndex = whole_text.IndexOfAny(chararray, start_search_at);
                        return_region_position.StartIndex = return_region_position.EndIndex + 1;
                        if (return_region_position.EndIndex < 0) return null;
                        return return_region_position;
                    }
                // Looks for the next '\r' or '\n' starting one character after start_search_at,
                // clamped to the text length. Having no line break counts as a match at the very
                // end of the text, so a field can run to the end of the body. The break itself is
                // not consumed: both indices sit on it.
                case EmailParserSimple.FieldRule.DelimiterType.end_of_line:
                    {
                        char[] chararray = new char[2];
                        chararray[0] = '\r';
                        chararray[1] = '\n';
                        return_region_position.EndIndex = whole_text.IndexOfAny(chararray, Math.Min(start_search_at + 1, whole_text.Length));
                        if (return_region_position.EndIndex < 0)
                        {
                            return_region_position.EndIndex = whole_text.Length;
                            return_region_position.StartIndex = whole_text.Length;
                            return return_region_position;
                        }
                        else return_region_position.StartIndex = return_region_position.EndIndex;
                        return return_region_position;
                    }
                // Multiline makes ^ and $ match at line starts and ends. Only the first match at
                // or after start_search_at is used, and its length sets how far StartIndex moves.
                // A pattern that fails is reported as an error and yields null.
                case EmailParserSimple.FieldRule.DelimiterType.regular_expression:
                    try
                    {
                        Regex reg = new Regex(delimiter, RegexOptions.Multiline);
                        MatchCollection matches = reg.Matches(whole_text, start_search_at);
                        if (matches.Count == 0) return null;
                        return_region_position.EndIndex = matches[0].Index;
                        return_region_position.StartIndex = return_region_position.EndIndex + matches[0].Length;
                        return return_region_position;
                    }
                    catch (Exception e)
                    {
                        output_handler.notify_message(e.Message, OutputHandler.MessageType.error, null, null);
                        break;
                    }
                case EmailParserSimple.FieldRule.DelimiterType.text:
                    return_region_position.EndIndex = whole_text.IndexOf(delimiter, start_search_at);
                    if (return_region_position.EndIndex < 0) return null;
                    return_region_position.StartIndex = return_region_position.EndIndex + delimiter.Length;
                    return return_region_position;
                // Turns a file-mask pattern into a regular expression in which * becomes .* and ?
                // becomes a dot, so "ID?:" becomes "ID.:". Without Singleline a dot does not match
                // '\n', so a * spans at most to the line end.
                case EmailParserSimple.FieldRule.DelimiterType.wildcard_expression:
                    //applies to file masks used for searching for files.
                    string pattern = Regex.Escape(delimiter);
                    pattern = pattern.Replace(@"\*", ".*");
                    pattern = pattern.Replace(@"\?", ".");
                    Regex regexp = new Regex(pattern, RegexOptions.Multiline);
                    MatchCollection result = regexp.Matches(whole_text, start_search_at);
                    if (result.Count == 0)
                    {
                        return null;
                    }
                    return_region_position.EndIndex = result[0].Index;
                    return_region_position.StartIndex = return_region_position.EndIndex + result[0].Length;
                    return return_region_position;
                case EmailParserSimple.FieldRule.DelimiterType.specific_position:
                    {
                        if (line_pos < 1 || char_pos < 1) return null;
                        match_index = 0;
                        int whole_text_len = whole_text.Length;

                        //set index match for line pos
                        for (int i = line_pos - 1; i != 0; )
                        {
                            if (match_index > whole_text_len - 1) return null;
                            if (whole_text[match_index++] == '\n')
                            {
                                i--;
                            }
                        }

                        //now find char position inside the line
                        if (char_pos == 1)
                        {
                            // Character 1 puts both indices at the line start, so as a start
                            // delimiter the value begins with that character.
                            return_region_position.EndIndex = match_index;
                            return_region_position.StartIndex = match_index;
                            return return_region_position;
                        }
                        match_index--;
                        int chars_in_curline = 0;
                        for (int i = match_index + 1; i <= whole_text_len - 1; i++)
                        {
                            if (whole_text[i] == '\r' || whole_text[i] == '\n') break;
                            chars_in_curline++;
                        }

                        //if char_pos>chars_in_curline we set it at end of this last line, otherwise
                        //we set it in the middle of line.

                        if (char_pos > chars_in_curline)
                        {
                            return_region_position.EndIndex = match_index + 1 + chars_in_curline;
                        }
                        else
                        {
                            return_region_position.EndIndex = match_index + char_pos;
                        }
                        return_region_position.StartIndex = return_region_position.EndIndex + 1;

                        return return_region_position;
                    }
                default:
                    break;
            }
            return null;
        }
    }
}
