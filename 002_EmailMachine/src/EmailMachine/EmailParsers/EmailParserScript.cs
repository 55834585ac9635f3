/*
 * Compiles the C# source held in script each time it runs, then looks for an exported type that
 * derives directly from ScriptBasedParser and has a public parameterless constructor. It runs that
 * parser on the stored EML bytes after converting them to a System.Net.Mail message. Every value
 * the parser returns is appended to the email as a FieldValuePair. The email is then saved through
 * the storage that holds it.
 */
using System;
using System.Collections.Generic;
using EmailMachine.EmailSources;
using MailBee.Mime;
using System.Collections.Specialized;
using System.Reflection;
using Microsoft.CSharp;
using System.CodeDom.Compiler;

namespace EmailMachine.EmailParsers
{
    public class EmailParserScript : EmailParserBase
    {
        public string script;
        public List<string> referenced_assemblies = new List<string>();

        public EmailParserScript()
        {

        }

        public override void RunSpecific(Email email_to_parse)
        {
            // Compilation errors come back as an exception from CompileScript, not as a null
            // assembly.
            Assembly script_assembly = CompileScript(script, referenced_assemblies);
            
            if (script_assembly == null)
            {
                return;
            }

            MailMessage msg = new MailMessage();
            // MailBee parses the raw EML bytes, and the message is then converted because script
            // parsers take System.Net.Mail.MailMessage.
            msg.LoadMessage(email_to_parse.EmlFile);

            System.Net.Mail.MailMessage msg_converted = msg.ConvertToSystemNetMail();

            NameValueCollection new_fields = RunWithScriptParser(script_assembly, msg_converted);
            // The message is disposed as soon as the parser returns, so a script must not keep it
            // for later use.
            msg_converted.Dispose();

            // A NameValueCollection can hold several values under one key, and each value becomes
            // its own pair: key "tag" with values "a" and "b" gives two pairs both named "tag",
            // told apart by Uid plus a new Guid.
            foreach (string key in new_fields.Keys)
            {
                foreach (string value in new_fields.GetValues(key))
                {
                    email_to_parse.FieldValuePairs.Add(new FieldValuePair { FieldName = key, FieldValue = value, Id = email_to_parse.Uid + Guid.NewGuid() });
                }
            }

            //save email
            {
                // Saves only when a storage holding this email is found; otherwise the added pairs
                // are not saved at this point.
                var storage = State.GetStorageFromAGivenEmail(email_to_parse);
                if (storage != null)
                {
                    storage.SaveChanges();
                }
            }
        }

        /// <summary>
        /// No field names are declared in advance; the script decides the names when it runs.
        /// </summary>
        public override List<string> ReturnedFields()
        {
            List<string> fields = new List<string>();
            return fields;
        }

        /// <summary>
        /// The executing assembly is referenced so that scripts can derive from the scripting base
        /// types, and System and System.Web are added along with any names passed in. The assembly
        /// is built in memory, so no file is written.
        /// </summary>
        internal static Assembly CompileScript(string script, List<string> referenced_assemblies = null)
        {
            Microsoft.CSharp.CSharpCodeProvider c = new Microsoft.CSharp.CSharpCodeProvider();            

            CompilerParameters cp = new CompilerParameters();
            cp.GenerateExecutable = false;
            cp.GenerateInMemory = true;
            cp.ReferencedAssemblies.Add(System.Reflection.Assembly.GetExecutingAssembly().Location);
            cp.ReferencedAssemblies.Add("System.dll");
            cp.ReferencedAssemblies.Add("System.Web.dll");
            if (referenced_assemblies != null)
                cp.ReferencedAssemblies.AddRange(referenced_assemblies.ToArray());

            CompilerResults cr = c.CompileAssemblyFromSource(cp, script);
            if (cr.Errors.HasErrors)
            {
                string err_msg = "Compiler errors:";
                // Every entry in Errors, warnings included, is added as "line text" on its own
                // line, and all of them are raised as one exception.
                foreach (CompilerError e in cr.Errors)
                {
                    err_msg += Environment.NewLine + e.Line + " " + e.ErrorText;
                    
                }
                throw new Exception(err_msg);
            }

            return cr.CompiledAssembly;
        }

        private NameValueCollection RunWithScriptParser(Assembly a, System.Net.Mail.MailMessage email)
        {
            NameValueCollection new_fields = new NameValueCollection();

            foreach (Type t in a.GetExportedTypes())
            {
                // Matches only types whose immediate base is ScriptBasedParser, so a type that
                // derives through another class is skipped.
                if (t.BaseType == typeof(EmailAndParser.ScriptingInterface.ScriptBasedParser))
                {

                    //check for empty constructor
                    ConstructorInfo constructor = t.GetConstructor(Type.EmptyTypes);

                    // Types without a public parameterless constructor are skipped, and the search
                    // moves on to the next type.
                    if (constructor == null || !constructor.IsPublic) continue;

                    EmailAndParser.ScriptingInterface.ScriptBasedParser parser = constructor.Invoke(null) as EmailAndParser.ScriptingInterface.ScriptBasedParser;

                    if (parser == null) continue;

                    //parse
                    try
                    {

                        // The parser gets this step's output_handler, so Print inside the script
                        // reports through the same channel.
                        parser.output_handler = output_handler;
                        new_fields = parser.ParseEmail(email);
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    // The first usable parser decides the result, and any later parser types in
                    // the same script never run.
                    return new_fields;
                }
            }

            //no parser in the assembly found, do nothing
            return new_fields;
        }
    }
}
