/*
 * Decides a yes/no branch by comparing two templated strings built from an email's fields, reports
 * which way it went, and hands that outcome to the child actions. Both sides are filled in from
 * the same field collection before any comparison, so placeholders can supply the numbers or text
 * being tested. The six ordering conditions compare the sides as floats, while the three
 * contains-style conditions work on the filled-in text. The incoming email is passed on unchanged
 * as output_email, and the boolean result is both given to RunChildActions and returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace EmailMachine
{
  namespace Actions
  {
    public class ActionBifurcator : ActionBase
    {
      public String left_side;
      public BifurcatorCondition condition;
      public String right_side;
      public enum BifurcatorCondition { IsEqual, IsDifferent, IsGreaterThan, IsLessThan, IsGreaterOrEqualThan, IsLessOrEquealThan, ContainsCaseSensitive, ContainsCaseInsensitive, ContainsAnything };

      public ActionBifurcator()
      {
      }

      public override bool RunSpecific(EmailSources.Email run_with_the_fields_from_this_email)
      {
        bool result;
        String final_left_side = ReplacePlaceHoldersWithFieldValues(left_side, State.FieldValuePairsToNameValueCollection(run_with_the_fields_from_this_email.FieldValuePairs.ToList()));
        String final_right_side = ReplacePlaceHoldersWithFieldValues(right_side, State.FieldValuePairsToNameValueCollection(run_with_the_fields_from_this_email.FieldValuePairs.ToList()));
        float final_left_side_f;
        float final_right_side_f;

        // Text that float.Parse rejects, such as "abc" or an empty string, falls back to 0, so
        // "abc" IsEqual "0" comes out true.
        try{
          final_left_side_f = float.Parse(final_left_side);
        }catch{
          final_left_side_f = 0;
        }
        try
        {

          final_right_side_f = float.Parse(final_right_side);
        }
        catch
        {
          final_right_side_f = 0;
        }


        // Example: left "10" and right "9" make IsGreaterThan true because 10 > 9 as floats, even
        // though "10" sorts before "9" as text.
        switch (condition)
        {
          case BifurcatorCondition.IsEqual : result = (final_left_side_f == final_right_side_f); break;
          case BifurcatorCondition.IsDifferent : result = !(final_left_side_f == final_right_side_f); break;
          case BifurcatorCondition.IsGreaterThan : result = (final_left_side_f > final_right_side_f); break;
          case BifurcatorCondition.IsLessThan : result = (final_left_side_f < final_right_side_f); break;
          case BifurcatorCondition.IsGreaterOrEqualThan : result = (final_left_side_f >= final_right_side_f); break;
          case BifurcatorCondition.IsLessOrEquealThan : result = (final_left_side_f <= final_right_side_f); break;
          // A right side that is empty after substitution is contained in any left side, so the
          // result is then true.
          case BifurcatorCondition.ContainsCaseSensitive : result = final_left_side.Contains(final_right_side); break;
          case BifurcatorCondition.ContainsCaseInsensitive : result = final_left_side.ToLower().Contains(final_right_side.ToLower()); break;
          // Ignores the right side and is true whenever the filled-in left side is non-empty.
          case BifurcatorCondition.ContainsAnything : result = (final_left_side.Length > 0); break;
          // Any value outside the declared conditions counts as true.
          default : result = true; break;
        }
        
        if (result)
          output_handler.notify_message(Licensing.StringTable.GetString(9084), OutputHandler.MessageType.general, null, null);
        else
          output_handler.notify_message(Licensing.StringTable.GetString(9137), OutputHandler.MessageType.general, null, null);

        output_email = run_with_the_fields_from_this_email;
        RunChildActions(result);
        
        return result;
      }      
      
      public override List<String> ActionGetAddedFields()
      {
        List<String> new_fields = new List<String>();
        return new_fields;
      }

    }
  }
}
