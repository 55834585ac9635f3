using System.Collections.Generic;
using System;
using System.Reflection;
using EmailAndParser.ScriptingInterface;
using EmailMachine.EmailParsers;
using EmailMachine.EmailSources;

namespace EmailMachine.Actions
{
    public class ActionScript : ActionBase
    {
        public string script = "";

        public override bool RunSpecific(Email run_with_the_fields_from_this_email)
        {
            Assembly script_assembly = EmailParserScript.CompileScript(script);
            // The actions that the script runs take the email from here.
            this.output_email = run_with_the_fields_from_this_email;
            foreach (Type t in script_assembly.GetExportedTypes())
            {
                if (t.BaseType != typeof(ScriptBasedAction)) continue;
                ConstructorInfo constructor = t.GetConstructor(Type.EmptyTypes);
                if (constructor == null) continue;
                ScriptBasedAction script_action = (ScriptBasedAction)constructor.Invoke(null);
                script_action.output_handler = output_handler;
                script_action.action = this;
                return script_action.RunAction(State.FieldValuePairsToNameValueCollection(run_with_the_fields_from_this_email.FieldValuePairs));
            }
            output_handler.notify_message("The script has no public class deriving from ScriptBasedAction.", OutputHandler.MessageType.error);
            return false;
        }

        public override List<string> ActionGetAddedFields()
        {
            return new List<string>();
        }
    }
}
