using System;
using System.Collections.Specialized;
using EmailMachine;
using EmailMachine.Actions;

namespace EmailAndParser.ScriptingInterface
{
    /// <summary>
    /// this is the generic script based action
    /// </summary>
    public abstract class ScriptBasedAction
    {
        public OutputHandler output_handler;
        internal ActionScript action;

        /// <summary>
        /// Runs with the email's fields; false: the action failed.
        /// </summary>
        public abstract bool RunAction(NameValueCollection fields);

        public void Print(string message)
        {
            output_handler.notify_message(message, OutputHandler.MessageType.general, null, null);
        }

        /// <summary>
        /// Runs the actions linked to this script action with "when called by this script action"
        /// (they keep its id negated); true when all of them succeed.
        /// </summary>
        public bool RunLinkedActions()
        {
            bool success = true;
            foreach (ActionBase linked_action in State.actions.FindAll(a => a.enabled && a.run_condition == ActionBase.RunCondition.WhenCalledByThisScriptAction && Math.Abs(a.apply_to_output_from_id) == action.id))
            {
                linked_action.output_handler = output_handler;
                success &= linked_action.Run(action.output_email);
            }
            return success;
        }
    }
}
